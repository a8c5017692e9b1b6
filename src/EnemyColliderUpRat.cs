/*
 * Rat stomp trigger: a player-tagged collider entering while the parent rat has lives is marked
 * airborne, bounced up at 8, and the rat takes a hit.
 */
using UnityEngine;

public class EnemyColliderUpRat : MonoBehaviour {
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player1") || other.gameObject.tag.Equals("GODEMODE"))
        {
            if (transform.parent.GetComponent<AIenemyRat1>().kolvoLive > 0)
		    {
                other.gameObject.GetComponent<HatGuyBasicPlatformController>().inAir = true;
                other.gameObject.rigidbody.velocity = new Vector3(0, 8, 0);

                transform.parent.GetComponent<AIenemyRat1>().GetHit();
		    }
        }
    }
}
