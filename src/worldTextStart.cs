using UnityEngine;

public class worldTextStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Sets the label to the scene name, e.g. WORLD 2 - 3.
		transform.GetComponent<UILabel>().text = Application.loadedLevelName;
		gameObject.AddComponent<TypewriterEffect>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
