/*
 * Animates a water texture and kills a player that enters the water. A Player1 or GODEMODE
 * collider spawns a splash half a unit below the player and calls PlayerDeathW on the GameManager.
 * The trigger then switches off for one second, so one fall is reported only once.
 */
using UnityEngine;
using System.Collections;

public class WaterMove : MonoBehaviour {
	
	GameObject GM;
	
	public float speed = 0.7f;
	public Transform prefabBrizgi;
	
	void Start() {
		GM = GameObject.FindGameObjectWithTag ("GameManager");
	}
	
	void Update () {
		// PingPong over 10000 keeps rising for 10000 / speed seconds before it turns back. The y
		// offset moves four times as fast as the x offset.
		var offset = Mathf.PingPong(Time.time*speed,10000f) * 0.15f;
		gameObject.renderer.material.mainTextureOffset = new Vector2 (offset/4,offset);
	}
	
	
	void OnTriggerEnter (Collider other)
	{
		if (other.transform.tag.Equals ("Player1")|| other.transform.tag.Equals ("GODEMODE")) {
			transform.collider.enabled = false;
			StartCoroutine(EnableColliderAfter(1));
			
			Instantiate(prefabBrizgi,other.transform.position - new Vector3 (0,0.5f,0), prefabBrizgi.rotation);
			GM.GetComponent<GameManager> ().PlayerDeathW ();
		}

	}
	
	
	
	IEnumerator EnableColliderAfter(float waitingTime)
	{
		yield return new WaitForSeconds(waitingTime);
		transform.collider.enabled = true;
	}
}
