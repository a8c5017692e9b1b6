/*
 * Spawns FX here whenever enabled, except during the first 0.5 seconds after a level loads.
 */
using UnityEngine;

public class onEnablerButtons : MonoBehaviour {

	public Transform FX;
	
	void OnEnable () {
		if (Time.timeSinceLevelLoad>0.5f){
			Instantiate( FX, transform.position, transform.rotation );
		}
	}
}
