/*
 * Level-finish trigger that reacts to the player under either tag, or to an apple-tagged object.
 * It removes its own collider so it fires once and unlocks the next level in PlayerPrefs based on
 * the current scene name. It then plays a fanfare, stops the countdown, hides two GUI cameras, and
 * hands the player to FinishPlayerAnim. After one second it spawns the finish camera.
 */
using UnityEngine;
using System.Collections;

public class FinishTo : MonoBehaviour {
 
	public Camera GUI1;
    public Camera GUIJ;
    public GameObject Budilnik;
 
	public Transform finCamera;
	
	//-----------------
	//- AudioManager --  
    //-----------------
    GameObject _AudioManager;

	// Use this for initialization
	void Start () {
	_AudioManager = GameObject.Find("_AudioManager");
	}

	void OnTriggerEnter (Collider other){
		if (other.collider.tag.Equals("Player1") || other.collider.tag.Equals("GODEMODE") || other.collider.tag.Equals("apple")) {
            Destroy(collider);
            // Only these four scenes unlock a successor; any other scene unlocks nothing.
            if (Application.loadedLevelName.Equals("WORLD 1 - 1"))
            {
                PlayerPrefs.SetInt("WORLD 1 - 2", 1);
            }
            else if (Application.loadedLevelName.Equals("WORLD 1 - 2"))
            {
                PlayerPrefs.SetInt("WORLD 1 - 3", 1);
            }
            else if (Application.loadedLevelName.Equals("WORLD 1 - 3"))
            {
                PlayerPrefs.SetInt("WORLD 1 - 4", 1);
            }
            else if (Application.loadedLevelName.Equals("WORLD 1 - 4"))
            {
                PlayerPrefs.SetInt("WORLD 2 - 1", 1);
            }
            
            _AudioManager.GetComponent<AudioManager>().CreateSound("FanFan");
            Budilnik.GetComponent<Budilnik>().CancelInvoke("Countdown");
			GUI1.enabled = false;
			GUIJ.enabled = false;
			// The controller is disabled before FinishPlayerAnim is added, which leaves the
			// scripted sequence as the only thing moving the player.
			other.gameObject.GetComponent<HatGuyBasicPlatformController>().enabled = false;
			other.gameObject.AddComponent<FinishPlayerAnim>();
			StartCoroutine(FinCamera(1.0f));
		}
	}

	IEnumerator FinCamera(float waitingTime)
    {
        yield return new WaitForSeconds(waitingTime);
		Instantiate(finCamera, finCamera.position, finCamera.rotation); 
    }
}
