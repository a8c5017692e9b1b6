/*
 * Moves a platform back and forth 5 units along X around its start position, and carries tagged
 * riders by parenting them to it while they stay inside its trigger.
 */
using UnityEngine;

public class caveMovePlwidth : MonoBehaviour {
	private Vector3 upPosition;
	private Vector3 downPosition;
	private Transform _transform; 
	public float speed = 1.0f;
	private bool Switch = true;
	private void Start (){
		_transform = transform;
		// CaveMoveW first heads toward +X and CaveMoveWR first toward −X, because Switch starts
		// true and true means heading to upPosition.
		if (transform.name.Equals("CaveMoveW")){
			upPosition = _transform.position + new Vector3(5,0,0);
			downPosition = _transform.position - new Vector3(5,0,0);
		}else if (transform.name.Equals("CaveMoveWR")){
			upPosition = _transform.position - new Vector3(5,0,0);
			downPosition = _transform.position + new Vector3(5,0,0);
		}
	}
	private void Update () {
		// Exact equality works here because MoveTowards returns the target itself once the
		// remaining distance fits within one step.
		if (_transform.position == upPosition){ Switch = false; }
		if (_transform.position == downPosition) { Switch = true; }
		if (Switch) {
			_transform.position = Vector3.MoveTowards(_transform.position, upPosition, speed * Time.deltaTime);
		}else{
			_transform.position = Vector3.MoveTowards(_transform.position, downPosition, speed * Time.deltaTime);
		}
	}
	private void OnTriggerEnter (Collider other) {
		if (other.tag.Equals("Player1") || other.tag.Equals("GODEMODE") || other.tag.Equals("Enemy")){
				other.transform.parent = gameObject.transform;
		}
	}	 
	
	private void OnTriggerExit (Collider other){
		if (other.tag.Equals("Player1") || other.tag.Equals("GODEMODE") || other.tag.Equals("Enemy")){
				other.transform.parent = null;
		}
	}
}
