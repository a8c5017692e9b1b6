/*
 * Slides the object along its local X at one unit per second and reverses direction whenever it
 * collides with a LimiterWater-tagged object.
 */
using UnityEngine;

public class BoxWater : MonoBehaviour {
	
	int direction = 1;
	
	void Start () {
		
	}
	
	void FixedUpdate () {
		
		transform.Translate(Time.deltaTime*direction,0,0);
		
	}
	void OnCollisionEnter(Collision hit)
	{
		if(hit.transform.tag.Equals("LimiterWater"))
		{
			direction = -direction;
			
		}
	}
	
}
