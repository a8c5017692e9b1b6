/*
 * Destroys any game object that physically collides with this one, whatever its tag.
 */
using UnityEngine;

public class deathCube : MonoBehaviour {
	void OnCollisionEnter (Collision collision) {
		Destroy(collision.gameObject);
	}
}
