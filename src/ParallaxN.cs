/*
 * Scrolls this object's texture sideways with the MainCamera-tagged camera. The offset is x / 100
 * * scrollSpeed, so a camera at x = 40 gives 0.2 at the default speed.
 */
using UnityEngine;

public class ParallaxN : MonoBehaviour {
	public float scrollSpeed = 0.5f;
	private Transform mainCamera;
	
	void  Update(){
		// Searches again every frame until a camera is found. If no object has the tag, reading
		// .transform throws, and the catch ignores it.
		if (mainCamera == null) {
			try {
				var p = GameObject.FindGameObjectWithTag("MainCamera").transform;
				if (p != null)
					mainCamera = p;
			}
			catch{}
		} else {
			var offset = mainCamera.position.x /100 * scrollSpeed;
			renderer.material.SetTextureOffset("_MainTex", new Vector2(offset,0));
		}
	}
}
