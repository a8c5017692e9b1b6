/*
 * On any collision spawns an effect, plays the killSpider sound, destroys itself and calls
 * Povrezdenie on the GameManager only when the hit object is tagged Player1; Destroy is deferred,
 * so that check still runs.
 */
using UnityEngine;

public class stalaktit : MonoBehaviour {

	public Transform FXprefab;
	private GameObject _AudioManager;

	private GameObject GM;

	void Start () {
		GM = GameObject.FindGameObjectWithTag("GameManager");
		_AudioManager = GameObject.Find("_AudioManager");
	}
	
	void OnCollisionEnter (Collision collision) {
		Instantiate(FXprefab, transform.position, transform.rotation);
		_AudioManager.GetComponent<AudioManager>().CreateSound("killSpider");
		Destroy(gameObject);
		if (collision.transform.tag.Equals("Player1")){
			GM.GetComponent<GameManager>().Povrezdenie();
		}
	}
}
