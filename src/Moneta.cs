/*
 * A spinning coin. When an object tagged Player1, GODEMODE or apple enters its trigger, it plays a
 * pickup sound and from then on slides each frame toward the monetaGUI object.
 */
using UnityEngine;


public class Moneta : MonoBehaviour {
	
	GameObject monetaGui;
	public bool Zahvat;
	GameObject _AudioManager;
	private Transform _transform;
	
	// Use this for initialization
	void Start () {
		_transform = transform;
		monetaGui = GameObject.Find("monetaGUI");
		_AudioManager = GameObject.Find("_AudioManager");
	}
	
	// Update is called once per frame
	void Update () {
		_transform.Rotate(Vector3.down * Time.deltaTime * 30);
		
		if (Zahvat == true)
		{
			// The fraction is 15 × deltaTime: at 60 fps t is 0.25, so the coin covers a quarter of
			// the remaining distance each frame.
			_transform.position = Vector3.Slerp(_transform.position, monetaGui.transform.position, 15*Time.deltaTime);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		
			if (other.collider.tag.Equals("Player1") || other.collider.tag.Equals("GODEMODE") || other.collider.tag.Equals("apple"))
			{
			Zahvat = true;
			playSound();
			
			}
		
		
	}
	
	public void playSound()
	{
		_AudioManager.GetComponent<AudioManager>().CreateSound ("pickupCoin");
	}
	
}
