/*
 * One click handler for three pause-menu buttons, told apart by GameObject name. Each sends
 * OnClick, with true, to the ButtonPause object before doing its own work. Menu and Restart both
 * take one saved life unless only one is left, and set the dubinka key to 0. Menu then loads the
 * menu scene, while Restart destroys Player1 and calls InstNewLife on the GameManager.
 */
using UnityEngine;

public class buttonPause : MonoBehaviour {

	public GameObject camera1;
	
	
	void OnClick()		// При клике на кнопку
	{
		if (gameObject.name.Equals ("ButtonPlay")) {
			GameObject.Find ("ButtonPause").SendMessage("OnClick",true,SendMessageOptions.DontRequireReceiver);
			
		}else  if (gameObject.name.Equals ("ButtonMenu")) {
			// Because of the > 1 check, these buttons never lower the saved life count below 1.
			if (PlayerPrefs.GetInt ("NumPlayerLife") > 1) {
				PlayerPrefs.SetInt ("NumPlayerLife", PlayerPrefs.GetInt ("NumPlayerLife")-1);

			}
			GameObject.Find ("ButtonPause").SendMessage("OnClick",true,SendMessageOptions.DontRequireReceiver);
			PlayerPrefs.SetInt("dubinka", 0);
			Application.LoadLevel("menu");
			
		}else  if (gameObject.name.Equals ("ButtonRestart")) {
			GameObject.Find ("ButtonPause").SendMessage("OnClick",true,SendMessageOptions.DontRequireReceiver);
			Destroy(GameObject.Find("Player1"));
			
			
			if (PlayerPrefs.GetInt ("NumPlayerLife") > 1) {
				PlayerPrefs.SetInt ("NumPlayerLife", PlayerPrefs.GetInt ("NumPlayerLife")-1);
			}
			
			PlayerPrefs.SetInt("dubinka", 0);
			GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().InstNewLife();
		}
	}
}
