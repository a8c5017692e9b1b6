/*
 * Shows the saved life count in this object's UILabel when it awakes.
 */
using UnityEngine;

public class NumLifesText : MonoBehaviour {

	public void Awake ()
	{
		transform.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("NumPlayerLife").ToString ();
	}
}
