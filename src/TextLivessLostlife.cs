/*
 * Spends one saved life when this screen awakes and shows the result. The end text says "You lost
 * a life !" if more than one life was left before spending, and "GAME OVER" otherwise. This label
 * shows the old count and TextLives shows the new one. After one second the coroutine blanks this
 * label, and after another it shows the new count.
 */
using UnityEngine;
using System.Collections;

public class TextLivessLostlife : MonoBehaviour {
	
	public Transform TextEnd;
	private int tempLives;
	
	void Awake ()
	{
		GameObject count = GameObject.Find("TextLives");
		
		if (PlayerPrefs.GetInt ("NumPlayerLife") > 1) 
			TextEnd.GetComponent<UILabel> ().text = "You lost a life !";
		else 
			TextEnd.GetComponent<UILabel> ().text = "GAME OVER";
		
		
		transform.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("NumPlayerLife").ToString ();
		count.GetComponent<UILabel> ().text = (PlayerPrefs.GetInt ("NumPlayerLife")-1).ToString();
		
		// With one life left this writes 0, which GMPL.Start treats as a reset the next time it
		// runs.
		PlayerPrefs.SetInt ("NumPlayerLife", PlayerPrefs.GetInt ("NumPlayerLife")-1);
		
		StartCoroutine(StartAnim(1));
		
		
	}
	
	IEnumerator StartAnim(float waitingTime)
	{
		yield return new WaitForSeconds(waitingTime);
		transform.GetComponent<UILabel> ().text = string.Empty;
		yield return new WaitForSeconds(waitingTime);
		transform.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("NumPlayerLife").ToString ();
	}
}
