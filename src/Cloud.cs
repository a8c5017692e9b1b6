/*
 * Moves a cloud left at speed only after canMove is set and destroys it once its X drops below
 * minX. CloudGenerator sets all three values when it spawns the cloud.
 */
using UnityEngine;

public class Cloud : MonoBehaviour
{
    [HideInInspector]
    public bool canMove;
	
	[HideInInspector]
	public float minX;
	
	public float speed = 1f;
	
	Transform _transform;
	
	void Start ()
	{
		_transform = transform;
	}
	
	void Update ()
	{
		if (!canMove)
		{
			return;
		}
		
		_transform.Translate(Vector3.left * Time.deltaTime * speed);
		
		if (_transform.position.x < minX)
		{
			Destroy(gameObject);
		}
	}
}
