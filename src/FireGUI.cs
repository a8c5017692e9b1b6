/*
 * Spinning pickup counter. When an object named applePickup enters, the pickup is destroyed after
 * 0.1 s, kolvoFire is incremented and shown on the label, and the joystick UI rechecks its
 * buttons.
 */
using UnityEngine;

public class FireGUI : MonoBehaviour {
	
	public GameObject textMoneta;
	// apple Points
	public int kolvoFire;

	// Use this for initialization
	void Start () {
		textMoneta.GetComponent<UILabel>().text = kolvoFire.ToString();
	}
	
	// Update is called once per frame
	void Update () {
 	transform.Rotate(Vector3.down * Time.deltaTime*30);  
	}

	void OnTriggerEnter (Collider other){
		if (other.collider.name.Equals("applePickup")) {
			Destroy(other.gameObject, 0.1f);
			kolvoFire++;
            
		    textMoneta.GetComponent<UILabel>().text = kolvoFire.ToString();
			GameObject.Find("CameraJoyst").GetComponent<NGUIjoystick>().CheckButtons();
		}
	}
}
