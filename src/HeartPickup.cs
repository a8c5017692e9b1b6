/*
 * A spinning pickup. When an object tagged Player1, GODEMODE or apple enters its trigger, it adds
 * one to the lives number shown in a text mesh, plays a sound, spawns FindHeartPrefab and removes
 * itself.
 */
using UnityEngine;

public class HeartPickup : MonoBehaviour {
	
	private GameObject _AudioManager;
	public Transform FindHeartPrefab;
	
	void Start () {
		_AudioManager = GameObject.Find("_AudioManager");
	}
	
	void Update(){
		transform.Rotate(0, 10 * Time.deltaTime, 0);
	}
	
	void OnTriggerEnter(Collider other)
	{
			if (other.collider.tag.Equals("Player1") || other.collider.tag.Equals("GODEMODE") || other.collider.tag.Equals("apple"))
			{
			GameObject textLives = GameObject.Find("textLives");
			TextMesh livesText = textLives.GetComponent(typeof(TextMesh)) as TextMesh;
			// The lives count exists only as label text, so it is parsed, incremented and written
			// back; text that is not an integer makes int.Parse throw.
			int lives = int.Parse(livesText.text);
			lives++;
			
			livesText.text = lives.ToString();
			
			_AudioManager.GetComponent<AudioManager>().CreateSound ("heartPickup");
			
			Instantiate(FindHeartPrefab, transform.position, transform.rotation);
			// Removing the collider at once prevents repeat triggers during the 0.3 s before the
			// object is destroyed.
			Destroy(collider);
            Destroy(gameObject, 0.3f);
			
			}
	}
	
}
