/*
 * Moves the object to a point near the top-left of camerap's view each time it is enabled.
 */
using UnityEngine;

public class GUIposition : MonoBehaviour {
	
	public Camera camerap;
	
	void OnEnable () {
	Vector3 P = new Vector3((Screen.width/220),( Screen.height)/1.01f,0);
    transform.position = camerap.ScreenToWorldPoint(P);
	}
}
