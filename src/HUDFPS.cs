using UnityEngine;
 
public class HUDFPS : MonoBehaviour
{
    public float updateInterval = 0.5F;
    
    private float accum   = 0; // FPS accumulated over the interval
    private int   frames  = 0; // Frames drawn over the interval
    private float timeleft = 0; // Left time for current interval

    
    void Start()
    {
        // Without a GUIText component, the script turns itself off.
        if( !guiText )
        {
            enabled = false;
            return;
        }
        timeleft = updateInterval;
    }
   
    void Update()
    {
        timeleft -= Time.deltaTime;
        // Adds up each frame's rate scaled by time scale, and the display shows their mean: frames
        // at 50 and 70 show 60.
        accum += Time.timeScale/Time.deltaTime;
        ++frames;
        
        // Interval ended - update GUI text and start new interval
        if( timeleft <= 0.0 )
        {
            // display two fractional digits (f2 format)
            float fps = accum/frames;
            string format = System.String.Format("{0:F2} FPS",fps);
           guiText.text = format + "   " + Screen.width.ToString() +  "  " +  Screen.height.ToString();
            
            // Red below 10, yellow below 30, black otherwise.
            if(fps < 10)
                guiText.material.color = Color.red;
            else 
            if(fps < 30)
               guiText.material.color = Color.yellow;
            else 
                guiText.material.color = Color.black;
            timeleft = updateInterval;
            accum = 0.0F;
           frames = 0;
     }
     }
}
