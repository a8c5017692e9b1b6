/*
 * Raven hit trigger: a player-tagged collider entering while the raven has lives damages it and is
 * marked airborne.
 */
using UnityEngine;

public class EnemyCollider2Raven : MonoBehaviour {

	void OnTriggerEnter (Collider other){
		if (other.gameObject.tag.Equals("Player1") || other.gameObject.tag.Equals("GODEMODE")) {
            if (transform.parent.GetComponent<Raven>().kolvoLive > 0)
            {
                transform.parent.GetComponent<Raven>().GetHit();

                // The bounce depends on this trigger's name. An "up" trigger sends the player
                // upward and a "down" one pushes it downward. A name with neither leaves the
                // velocity unchanged.
                if (transform.name.Contains("up")){
                    other.gameObject.rigidbody.velocity = new Vector3(0, 8, 0);
                }
                if (transform.name.Contains("down"))
                {
                    other.gameObject.rigidbody.velocity = new Vector3(0, -2, 0);
                }
				other.gameObject.GetComponent<HatGuyBasicPlatformController>().inAir = true;
		    }
        }
	}
}
