/*
 * Acts as the lost-life screen. When it appears it starts the AdMobPlugin's FromLoseCamera
 * coroutine, disables the joystick and upper GUI cameras and stops the music, and OnDestroy undoes
 * each of these. A click reads the count from the TextLives label and either respawns the player
 * or resets saved progress and restarts from the first level.
 */
using UnityEngine;

public class ButtonRestartLostLife : MonoBehaviour {
	
	public GameObject lostLifeCamera;
	GameObject Admob;
	
	void Awake()
	{
		Admob = GameObject.Find("_MAdMobPluginW");
		
		Admob.GetComponent<AdMobPlugin>().StartCoroutine("FromLoseCamera");
		GameObject.Find("CameraJoyst").camera.enabled = false;
		GameObject.Find("CameraGUIup").camera.enabled = false;
		GameObject.Find("_AudioManager").audio.Stop();
	}
	
	void OnDestroy()
	{
		if(PlayerPrefs.GetInt("musicT") == 0 && GameObject.Find("_AudioManager"))
		{
			GameObject.Find("_AudioManager").audio.Play();
		}
		if(Admob)
		{
			Admob.GetComponent<AdMobPlugin>().Hide();
		}
		GameObject.Find("CameraJoyst").camera.enabled = true;
		GameObject.Find("CameraGUIup").camera.enabled = true;
		
		
	}
	
	void OnClick()
	{
		GameObject textClone = GameObject.Find("TextLives");
		string textNum = textClone.GetComponent<UILabel>().text;
		int textInt = int.Parse(textNum);
		// With lives left, GameManager.InstNewLife respawns the player and this screen's camera
		// object is destroyed 0.1 s later, which triggers OnDestroy.
		if(textInt > 0)
		{
			GameObject GM = GameObject.FindGameObjectWithTag("GameManager");
			GM.GetComponent<GameManager>().InstNewLife();
			Destroy(lostLifeCamera,0.1f);
		}
		else 
		{
			// Out of lives, the code zeroes the "WORLD w - l" keys for 8 worlds by 4 levels,
			// skipping 1 - 1, which makes 31 keys. It then resets lives to 5 and score to 0.
			for(int world = 1; world <= 8; world++)
			{
				for(int level = 1; level <= 4; level++)
				{
					if(world == 1 && level == 1) continue;
					PlayerPrefs.SetInt("WORLD " + world + " - " + level, 0);
				}
			}
			PlayerPrefs.SetInt("NumPlayerLife", 5);
			PlayerPrefs.SetInt("NumPlayerScores", 0);
			Application.LoadLevel("WORLD 1 - 1");
		}
	}
	
}
