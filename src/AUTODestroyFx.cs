/*
 * Destroys its own object one second after it starts.
 */
using UnityEngine;

public class AUTODestroyFx : MonoBehaviour {
	
	
	
	void Start () {
		Destroy(gameObject,1f);
	
	}
	
	
	void Update () {
	
	}
}
