/*
 * Drifts this object's texture sideways at a steady rate from its starting offset. Each second
 * adds scrollSpeed * 0.01, which is 0.005 at the default speed.
 */
using UnityEngine;

public class Parallaxmenu : MonoBehaviour {
	public float scrollSpeed = 0.5f;
	private GameObject _gameObject;
	float offset;
	
	void  Start (){
		_gameObject = gameObject;
		offset = _gameObject.renderer.material.mainTextureOffset.x;
	}
	
	void  Update (){
		offset += Time.deltaTime * scrollSpeed * 0.01f;
		_gameObject.renderer.material.mainTextureOffset = new Vector2(offset,0);
	}
}
