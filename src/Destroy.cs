using UnityEngine;

public class Destroy : MonoBehaviour {

	public float destroyTime = 1f;

	// Use this for initialization
	void Start () {
		Destroy(gameObject, destroyTime);
	}
}
