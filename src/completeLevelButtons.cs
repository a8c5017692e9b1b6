/*
 * Drives the buttons of the level-complete screen, telling each button apart by its object name:
 * clicking returns to the menu, reloads the current level or loads the next one. On wake each
 * button starts the ad plugin's FromCompleteCamera coroutine, and when the menu button is
 * destroyed it hides the ad and resumes music if allowed.
 */
using UnityEngine;

public class completeLevelButtons : MonoBehaviour {
	private GameObject Admob;
	
	void Awake () {
		// Looked up by name in every button's Awake, so the _MAdMobPluginW object must already
		// exist in the scene when this screen appears.
		Admob = GameObject.Find("_MAdMobPluginW");
		// The coroutine is started by name on the plugin component, not on this button, so it
		// keeps running after this button is destroyed.
		Admob.GetComponent<AdMobPlugin>().StartCoroutine("FromCompleteCamera");
	}
	void OnDestroy () {
		if (transform.name.Equals("ButtonMenuC")){
			Admob.GetComponent<AdMobPlugin>().Hide();
			// Music restarts only when the musicT preference is 0 and an _AudioManager object
			// exists; the audio source on that object is the one played.
			if (PlayerPrefs.GetInt("musicT")==0 && GameObject.Find("_AudioManager")){
				GameObject.Find("_AudioManager").gameObject.audio.Play();
			}
		}
	}	 
	void OnClick () {
		if (transform.name.Equals("ButtonMenuC")){
			// Loading a new scene destroys this button, which runs the OnDestroy cleanup above.
			Application.LoadLevel("menu");
		}
		else if (transform.name.Equals("ButtonRestartC")){
			// Reloads the scene currently loaded, by its build index.
			Application.LoadLevel(Application.loadedLevel);
		}
		else if (transform.name.Equals("ButtonPlayC")){
			// Levels come in worlds of four stages, and stage 4 of a world leads to stage 1 of the
			// next, so WORLD 2 - 4 loads WORLD 3 - 1; WORLD 8 - 4 and any unlisted name match no
			// branch, so nothing loads.
			if (Application.loadedLevelName.Equals("WORLD 1 - 1")){ Application.LoadLevel("WORLD 1 - 2"); }
			else if (Application.loadedLevelName.Equals("WORLD 1 - 2")){ Application.LoadLevel("WORLD 1 - 3");}
			else if (Application.loadedLevelName.Equals("WORLD 1 - 3")){ Application.LoadLevel("WORLD 1 - 4"); }
			else if (Application.loadedLevelName.Equals("WORLD 1 - 4")){ Application.LoadLevel("WORLD 2 - 1"); }
			else if (Application.loadedLevelName.Equals("WORLD 2 - 1")){ Application.LoadLevel("WORLD 2 - 2"); }
			else if (Application.loadedLevelName.Equals("WORLD 2 - 2")){ Application.LoadLevel("WORLD 2 - 3"); }
			else if (Application.loadedLevelName.Equals("WORLD 2 - 3")){ Application.LoadLevel("WORLD 2 - 4"); }
			else if (Application.loadedLevelName.Equals("WORLD 2 - 4")){ Application.LoadLevel("WORLD 3 - 1"); }
			else if (Application.loadedLevelName.Equals("WORLD 3 - 1")){ Application.LoadLevel("WORLD 3 - 2"); }
			else if (Application.loadedLevelName.Equals("WORLD 3 - 2")){ Application.LoadLevel("WORLD 3 - 3"); }
			else if (Application.loadedLevelName.Equals("WORLD 3 - 3")){ Application.LoadLevel("WORLD 3 - 4"); }
			else if (Application.loadedLevelName.Equals("WORLD 3 - 4")){ Application.LoadLevel("WORLD 4 - 1"); }
			else if (Application.loadedLevelName.Equals("WORLD 4 - 1")){ Application.LoadLevel("WORLD 4 - 2"); }
			else if (Application.loadedLevelName.Equals("WORLD 4 - 2")){ Application.LoadLevel("WORLD 4 - 3"); }
			else if (Application.loadedLevelName.Equals("WORLD 4 - 3")){ Application.LoadLevel("WORLD 4 - 4"); }
			else if (Application.loadedLevelName.Equals("WORLD 4 - 4")){ Application.LoadLevel("WORLD 5 - 1"); }
			else if (Application.loadedLevelName.Equals("WORLD 5 - 1")){ Application.LoadLevel("WORLD 5 - 2"); }
			else if (Application.loadedLevelName.Equals("WORLD 5 - 2")){ Application.LoadLevel("WORLD 5 - 3"); }
			else if (Application.loadedLevelName.Equals("WORLD 5 - 3")){ Application.LoadLevel("WORLD 5 - 4"); }
			else if (Application.loadedLevelName.Equals("WORLD 5 - 4")){ Application.LoadLevel("WORLD 6 - 1"); }
			else if (Application.loadedLevelName.Equals("WORLD 6 - 1")){ Application.LoadLevel("WORLD 6 - 2"); }
			else if (Application.loadedLevelName.Equals("WORLD 6 - 2")){ Application.LoadLevel("WORLD 6 - 3"); }
			else if (Application.loadedLevelName.Equals("WORLD 6 - 3")){ Application.LoadLevel("WORLD 6 - 4"); }
			else if (Application.loadedLevelName.Equals("WORLD 6 - 4")){ Application.LoadLevel("WORLD 7 - 1"); }
			else if (Application.loadedLevelName.Equals("WORLD 7 - 1")){ Application.LoadLevel("WORLD 7 - 2"); }
			else if (Application.loadedLevelName.Equals("WORLD 7 - 2")){ Application.LoadLevel("WORLD 7 - 3"); }
			else if (Application.loadedLevelName.Equals("WORLD 7 - 3")){ Application.LoadLevel("WORLD 7 - 4"); }
			else if (Application.loadedLevelName.Equals("WORLD 7 - 4")){ Application.LoadLevel("WORLD 8 - 1"); }
			else if (Application.loadedLevelName.Equals("WORLD 8 - 1")){ Application.LoadLevel("WORLD 8 - 2"); }
			else if (Application.loadedLevelName.Equals("WORLD 8 - 2")){ Application.LoadLevel("WORLD 8 - 3"); }
			else if (Application.loadedLevelName.Equals("WORLD 8 - 3")){ Application.LoadLevel("WORLD 8 - 4"); }
		}
	}
}
