/*
 * Runs a per-second countdown shown on the TextTime label, starting from seconds and with the
 * attached animation slowed to 0.05 speed. At zero it plays timeEnd, calls PlayerDeathTime on the
 * GameManager object and stops repeating.
 */
using UnityEngine;

public class Budilnik : MonoBehaviour {
	
	public int seconds = 160;
	GameObject textTime;
	GameObject _AudioManager;
	GameObject GM;
	
	public void Start()
	{
		animation["budilnik"].speed = 0.050f;
		textTime = GameObject.Find("TextTime");
		_AudioManager = GameObject.Find("_AudioManager");
		textTime.GetComponent<UILabel>().text = seconds.ToString();
		textTime.GetComponent<UILabel>().color = Color.white;
		GM = GameObject.FindGameObjectWithTag("GameManager");
		// Cancelling first means that calling Start again restarts the countdown instead of
		// running two countdowns at once.
		CancelInvoke("Countdown");
		InvokeRepeating("Countdown", 1, 1);
	}

	void Update()
	{
		
	}
	
	void Countdown()
    {    
        if ((seconds -= 1) == 0)
        {
			_AudioManager.GetComponent<AudioManager>().CreateSound("timeEnd");
			GM.GetComponent<GameManager>().PlayerDeathTime();
			CancelInvoke("Countdown");
           
        }
		
		textTime.GetComponent<UILabel>().text = seconds.ToString();
		// 19 down to 11 shows yellow, and 10 or below shows red with a tick sound, including the
		// final zero. At 20 the label keeps its color.
		if(seconds < 20 && seconds > 10)
		{
			textTime.GetComponent<UILabel>().color = Color.yellow;
		}
		if(seconds < 11)
		{
			textTime.GetComponent<UILabel>().color = Color.red;
			_AudioManager.GetComponent<AudioManager>().CreateSound("timeTick");
		}
    }
}
