/*
 * When an object tagged Player1 or GODEMODE enters this trigger, it calls PlayerDeath on the
 * object tagged GameManager. It then disables its own collider for one second so that a single
 * contact counts only once.
 */
using UnityEngine;
using System.Collections;

public class Kolia : MonoBehaviour {
	
	GameObject GM;
	
	// Use this for initialization
	void Start () {
		GM = GameObject.FindGameObjectWithTag("GameManager");
	}
	
	void OnTriggerEnter(Collider hit)
	
	{
		
		if (hit.transform.tag.Equals("Player1") || hit.transform.tag.Equals("GODEMODE"))
		{
			transform.collider.enabled = false;
			StartCoroutine(EnableColliderAfter(1f));
			GM.GetComponent<GameManager>().PlayerDeath();
		}
		
	}
	
	IEnumerator EnableColliderAfter(float waitingTime)
	{
		yield return new WaitForSeconds(waitingTime);
		transform.collider.enabled = true;
		
	}
	
}
