using UnityEngine;

public class DestroyBox1_2 : MonoBehaviour {

	private Transform _transform;

	// Use this for initialization
	void Start () {
        _transform = transform;
        // Launches the piece upward at 5 to 8 with a random sideways drift of up to 2 either way.
        rigidbody.velocity = new Vector3(Random.Range(-2f, 2f), Random.Range(5f, 8f), 0);	
	}
	
	// Update is called once per frame
	void Update () {
        _transform.Rotate(Time.deltaTime * 50, Time.deltaTime * 50, Time.deltaTime * 50);
	}
}
