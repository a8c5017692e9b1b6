/*
 * Shows the saved life count in this object's UILabel at Awake.
 */
using UnityEngine;

public class TextLivess : MonoBehaviour {

void Awake ()
	{
		transform.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("NumPlayerLife").ToString ();
	}
}
