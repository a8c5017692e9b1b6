/*
 * Toggles pause: while time runs at scale 1 it disables the parent UI camera, spawns the pause
 * screen and stops time; otherwise it destroys that screen and restores both.
 */
using UnityEngine;

public class pauseBclick : MonoBehaviour {
	public Transform pauseCamera;
	public Camera cameraP;
	private Transform pauseScreen;

	void Awake () {
	// Places the button near the top right; at 1920 by 1080 the screen point is about 1811, 982.
	transform.position = cameraP.ScreenToWorldPoint(new Vector3( ( Screen.width / 1.06f), ( Screen.height / 1.1f), 0 ) );
	}
	
	void OnClick () {
		if (Time.timeScale==1){  
			transform.parent.camera.enabled = false;
			transform.parent.GetComponent<UICamera>().enabled = false;
			pauseScreen = Instantiate(pauseCamera, pauseCamera.position, pauseCamera.rotation) as Transform;
			Time.timeScale = 0f;
			GameObject.Find("_AudioManager").GetComponent<AudioManager>().SoundVolume();
		} else{
			Destroy(pauseScreen.gameObject);
			transform.parent.camera.enabled = true;
			transform.parent.GetComponent<UICamera>().enabled = true;
			Time.timeScale = 1f;
			GameObject.Find("_AudioManager").GetComponent<AudioManager>().SoundVolume();
		}
	}
}
