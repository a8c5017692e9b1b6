using UnityEngine;

public class BoxWater : MonoBehaviour {
	
	int a = 1;
	
	void Start () {
		
	}
	
	void FixedUpdate () {
		
		transform.Translate(Time.deltaTime*a,0,0);
		
	}
	void OnCollisionEnter(Collision hit)
	{
		if(hit.transform.tag.Equals("LimiterWater"))
		{
			a = -a;
			
		}
	}
	
}
