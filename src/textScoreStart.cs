/*
 * Shows the stored score zero-padded to six digits on this object's UILabel, and returns to the
 * "menu" scene if the stored life count is below 1. Five seconds after start, a score of at least
 * 100000 starts a countdown. The countdown steps the displayed number down toward the score minus
 * 100000, then adds one life to both the stored value and the "TextLives" label. It also deducts
 * 100000 from the stored score.
 */
using UnityEngine;
using System.Collections;

public class textScoreStart : MonoBehaviour {
	
	public Transform Heart;

	void Start () 
	{
			if(PlayerPrefs.GetInt("NumPlayerLife")<1)
			{
				Application.LoadLevel("menu");
			}
			

	
		// The digit count sets how many zeros to prepend, so 42 (two digits) becomes "000042".
		// Scores of six or more digits are shown unchanged.
		int scoreLength = PlayerPrefs.GetInt("NumPlayerScores").ToString().Length;		
		if(scoreLength<2) 
		{transform.GetComponent<UILabel>().text ="00000"+PlayerPrefs.GetInt("NumPlayerScores");}
		else if(scoreLength<3) 
		{transform.GetComponent<UILabel>().text ="0000"+PlayerPrefs.GetInt("NumPlayerScores");}
		else if(scoreLength<4) 
		{transform.GetComponent<UILabel>().text ="000"+PlayerPrefs.GetInt("NumPlayerScores");}
		else if(scoreLength<5) 
		{transform.GetComponent<UILabel>().text ="00"+PlayerPrefs.GetInt("NumPlayerScores");}
		else if(scoreLength<6) 
		{transform.GetComponent<UILabel>().text ="0"+PlayerPrefs.GetInt("NumPlayerScores");}
		else
		{transform.GetComponent<UILabel>().text =PlayerPrefs.GetInt("NumPlayerScores").ToString();}

		StartCoroutine(ExtraLifeAfter(5f));
		
		
			

	}

	IEnumerator ExtraLifeAfter(float waitingTime)
	{
		yield return new WaitForSeconds(waitingTime);

				// The threshold is checked only once, because only Start schedules this.
				if(PlayerPrefs.GetInt("NumPlayerScores")>= 100000)
				{
					
					StartCoroutine(CountDownToExtraLife());
					
					if(PlayerPrefs.GetInt("soundT")==0)
					{
						audio.Play();
						
					}						
					

					
				}
		
	}

	IEnumerator CountDownToExtraLife()
	{
		// A zero wait still resumes on a later frame, so each countdown step is drawn separately.
		yield return new WaitForSeconds(0f);

			// The label is the countdown's only state, so each call reads back the value the
			// previous step wrote.
			int shown = int.Parse(transform.GetComponent<UILabel>().text);


			if(shown>1000)

			{
				shown-=1000;			
				audio.pitch = 1;
			}
			
		else if(shown>100)
			{
				shown-=10;
				audio.pitch = 1;
			}
			
		else
			{
				shown--;
				audio.pitch = 0.8f;
			
			}

			
			int shownLength = shown.ToString().Length;		
			if(shownLength<2) 
			{transform.GetComponent<UILabel>().text ="00000"+shown;}
			else if(shownLength<3) 
			{transform.GetComponent<UILabel>().text ="0000"+shown;}
			else if(shownLength<4) 
			{transform.GetComponent<UILabel>().text ="000"+shown;}
			else if(shownLength<5) 
			{transform.GetComponent<UILabel>().text ="00"+shown;}
			else if(shownLength<6) 
			{transform.GetComponent<UILabel>().text ="0"+shown;}
			else
			{transform.GetComponent<UILabel>().text =shown.ToString();}

	// With a score of 100250, the display drops by 1000 per step from 100250 to 250, where it
	// stops and the life is awarded.
	if(shown>PlayerPrefs.GetInt("NumPlayerScores")-100000)
	{
		StartCoroutine(CountDownToExtraLife());

	}
	else 
	{
		
		audio.Stop();
		GameObject.Find("_AudioManager").GetComponent<AudioManager>().CreateSound("checkpoint");			

		GameObject textLives =  GameObject.Find("TextLives");
		textLives.animation.Play();
		Instantiate(Heart,textLives.transform.position,textLives.transform.rotation);
		textLives.GetComponent<UILabel>().text = (PlayerPrefs.GetInt("NumPlayerLife")+1).ToString();

		PlayerPrefs.SetInt("NumPlayerLife",PlayerPrefs.GetInt("NumPlayerLife")+1);
		PlayerPrefs.SetInt("NumPlayerScores",PlayerPrefs.GetInt("NumPlayerScores")-100000);

		 
	}

			
		
	}


}
