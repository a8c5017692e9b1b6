/*
 * Boar stomp trigger: a player-tagged collider entering while the parent boar has lives is marked
 * airborne, bounced straight up at 8, and the boar is hit.
 */
using UnityEngine;

public class EnemyColliderUpKaban : MonoBehaviour {
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player1") || other.gameObject.tag.Equals("GODEMODE"))
        {
            if (transform.parent.GetComponent<AIenemyKaban>().kolvoLive > 0)
		    {
                other.gameObject.GetComponent<HatGuyBasicPlatformController>().inAir = true;
                other.gameObject.rigidbody.velocity = new Vector3(0, 8, 0);
    		   transform.parent.GetComponent<AIenemyKaban>().GetHit();
		    }
        }
    }
}
