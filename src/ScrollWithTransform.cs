/*
 * Each frame, passes how far the tracked transform moved in x and y since the last frame to the
 * Thinkscroller parallax. oldPosition starts at zero, so the first delta is measured from the
 * origin.
 */
using UnityEngine;

[AddComponentMenu("Thinkscroller Example Project/Scroll With Transform")]
public class ScrollWithTransform : MonoBehaviour {
	public	Transform	myTransform;
	private Vector3		oldPosition;
	private Vector3		scrollVector;
	
	void Update () {
		scrollVector = myTransform.position - oldPosition;
		ThinksquirrelSoftware.Thinkscroller.Parallax.Scroll( scrollVector.x, scrollVector.y );
		oldPosition = myTransform.position;
	}
}
