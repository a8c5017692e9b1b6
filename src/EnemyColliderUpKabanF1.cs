/*
 * Stomp trigger for the F1 boar: while it has lives, a player-tagged collider entering is marked
 * airborne, launched up and back along -X, and the boar is hit.
 */
using UnityEngine;

public class EnemyColliderUpKabanF1 : MonoBehaviour {
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player1") || other.gameObject.tag.Equals("GODEMODE"))
        {
            if (transform.parent.GetComponent<AIenemyKabanF1>().kolvoLive > 0)
		    {
                other.gameObject.GetComponent<HatGuyBasicPlatformController>().inAir = true;
                other.gameObject.rigidbody.velocity = new Vector3(-6, 12, 0);
    		   transform.parent.GetComponent<AIenemyKabanF1>().GetHit();
		    }
        }
    }
}
