/*
 * Makes a platform solid only while the Player1 object is above its collider's top and a trigger
 * otherwise. While no player is found, it searches again each frame.
 */
using UnityEngine;

public class Bridge1 : MonoBehaviour {
	
	GameObject player;
	
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player1");
	}
	
	void Update () {
		
		if(player == null)
		{
			// проверка объекта по тегу
			Start();
		}
		if(player != null)
		{
			if(player.transform.position.y > GetComponent<Collider>().bounds.max.y)
			{
				GetComponent<Collider>().isTrigger = false;
			}
			else 
			{
				GetComponent<Collider>().isTrigger = true;
			}
		}
	}
}
