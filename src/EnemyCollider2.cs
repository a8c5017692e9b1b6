/*
 * Spider stomp trigger: while the parent spider still has lives, a player-tagged collider entering
 * is bounced up, marked airborne, and the spider takes a hit.
 */
using UnityEngine;

public class EnemyCollider2 : MonoBehaviour {

	void OnTriggerEnter (Collider other){
		if (other.gameObject.tag.Equals("Player1") || other.gameObject.tag.Equals("GODEMODE")) {
            if (transform.parent.GetComponent<AIenemySpider1>().kolvoLive > 0)
            {
                other.gameObject.rigidbody.velocity = new Vector3(0, 8, 0);
                other.gameObject.GetComponent<HatGuyBasicPlatformController>().inAir = true;
                transform.parent.GetComponent<AIenemySpider1>().GetHit();
	 	     }
	    }
	}
}
