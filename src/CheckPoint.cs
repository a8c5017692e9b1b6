/*
 * Acts as a one-shot checkpoint: when Player1 or GODEMODE enters, it registers this transform with
 * the GameManager through setInsTarget and plays its animation and sound.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {
	GameObject _AudioManager;
	void Start(){
	_AudioManager = GameObject.Find("_AudioManager");
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag.Equals("Player1") || other.gameObject.tag.Equals("GODEMODE"))
		{
			// Removing the collider first means the trigger cannot fire again.
			Destroy(collider);
			GameObject GM = GameObject.FindGameObjectWithTag("GameManager");
			GM.GetComponent<GameManager>().setInsTarget(gameObject.transform);
			animation.Play();
			_AudioManager.GetComponent<AudioManager>().CreateSound("checkpoint");
		}
	}
}
