using UnityEngine;

public class ParallaxN : MonoBehaviour {
	public float scrollSpeed = 0.5f;
	private Transform player;
	
	void  Update(){
		// Searches every frame until an object tagged MainCamera exists.
		if (player == null) {
			try {
				var p = GameObject.FindGameObjectWithTag("MainCamera").transform;
				if (p != null)
					player = p;
			}
			catch{}
		} else {
			// Offset follows camera x: with scrollSpeed 0.5, camera x 200 gives offset 1.
			var offset = player.position.x /100 * scrollSpeed;
			renderer.material.SetTextureOffset("_MainTex", new Vector2(offset,0));
		}
	}
}
