using UnityEngine;

public class HatGuyCameraFollow : MonoBehaviour {
	public float smoothTime = 0.5f;
	public float distance = 5.0f;
	public float distanceHeight = 5.0f;
	public float distanceWidth = 5.0f;
	private Transform target;
		public Transform nPos;
	public Transform Player1;
	private Transform _transform;
		
		private Vector3 Nposition;
	
	public Vector3 _smoothVelocity = Vector3.zero;
	public Transform colliderCam;
	
	
	// Initialization
	void Start () {
		
		_transform = transform;
		Nposition = nPos.position;
		Vector3 topLeft = new Vector3(0,Screen.height,6.44f);
		Transform colliderClone =  (Transform)Instantiate(colliderCam, _transform.position, _transform.rotation);
		colliderClone.position = camera.ScreenToWorldPoint(topLeft);
		colliderClone.position = new Vector3(colliderClone.position.x - (_transform.position.x - minPosX), colliderClone.position.y,colliderClone.position.z);
	}
	
	// Main update loop
	void Update () {
		
		
		// If there's a target, follow the player
		
		if(target != null)
		{
			Vector3 pos = target.position;
		
			// Keep a distance behind the player
			pos.z -= distance;
		
			// A minor height limit - don't zoom out to much but a little bit
			pos.y += distanceHeight + (Nposition.y-target.position.y)/1.5f;
		
			// If the player is walking forward, put the camera a little further ahead
			// Or if the player is turning around, switch the camera in that direction
			if(target.eulerAngles.y < 180) 
				pos.x += distanceWidth;
			else 
				pos.x -= distanceWidth;
		
			// Test if we're in the air, if so - zoom a bit
			if (target.GetComponent<HatGuyBasicPlatformController>() && target.GetComponent<HatGuyBasicPlatformController>().inAir)
				pos.z -= distance/8;
			
			_transform.position = Vector3.SmoothDamp(_transform.position, pos, ref _smoothVelocity, smoothTime);
			
		}
		//if nothing
		else
		{
			try{
				Transform target2 = GameObject.FindGameObjectWithTag("Player1").transform;
			
			if(target2 != null)
			{
				target = target2;
				
			}
			}
			catch{}
		}
		
		_transform.position = new Vector3(Mathf.Clamp(_transform.position.x, minPosX, maxPosX), _transform.position.y, _transform.position.z);
	}
	public float minPosX, maxPosX;
}
