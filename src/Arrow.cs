/*
 * Moves the object's world X back and forth between 0 and 3, keeping Y and Z.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {

	void Start () {
	
	}
	

	void Update () {
	transform.position = new Vector3(Mathf.PingPong(Time.time,3.0f),transform.position.y,transform.position.z);
	}
}
