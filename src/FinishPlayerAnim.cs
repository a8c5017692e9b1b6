/*
 * Scripted end-of-level sequence attached to the player. The player first idles and turns toward a
 * Y rotation of 180. Once there, a jump is armed and FixedUpdate fires it once. When the player is
 * falling again and ground lies within 0.4 units below, it turns toward 90 and walks along world X
 * at 2 units per second.
 */
using UnityEngine;

public class FinishPlayerAnim : MonoBehaviour {
	
	//----------------
	//--Audiomanager--  
    //----------------
    GameObject _AudioManager;

	// Use this for initialization
	void Start () {
        // Untagging means the shown triggers that test for Player1 or GODEMODE no longer react to
        // this object.
        this.gameObject.tag = "Untagged";
        _AudioManager = GameObject.Find("_AudioManager");
        animation.Play("hatguy_idle");
	}
    
	bool _readyToJump;
	bool _gotovo;
	bool _end;
	Transform _transform;
	float _rotationAmount;
	bool _turning = true;

	// Update is called once per frame
	void Update () {
        if (_gotovo == false)
        {
            if (_turning)
            {
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 180f, 0), Time.deltaTime * 4f);
            }

            // The jump is armed only once the slerp reaches the target rotation, and _gotovo then
            // switches Update over to the landing check.
            if (transform.rotation == Quaternion.Euler(0, 180f, 0))
            {
                _turning = false;
                _readyToJump = true;
                _gotovo = true;
            }
        }
        else if (rigidbody.velocity.y < 0 && Physics.Raycast(transform.position, -Vector3.up, 0.4f))
        {
            // Landing is only checked while falling, so the rising part of the jump cannot end the
            // sequence.
            _end = true;
        }

		if (_end == true) {

			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 90f, 0), Time.deltaTime * 4f);
            animation.Play("hatguy_walk");

			transform.Translate(Time.deltaTime * 2,0,0, Space.World);

		}
	}

    // Fixed Update is called every physics tick
    void FixedUpdate()
    {
        // The impulse of 5 is applied in the physics step, and clearing the flag makes it happen
        // only once.
        if (_readyToJump)
        {
            _AudioManager.GetComponent<AudioManager>().CreateSound("jump");
            rigidbody.AddForce(0f, 5, 0f, ForceMode.Impulse);
            animation.Play("jump");
            _readyToJump = false;
        }
    }
}
