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
			

	
		int tempScoreLength = PlayerPrefs.GetInt("NumPlayerScores").ToString().Length;		
		if(tempScoreLength<2) 
		{transform.GetComponent<UILabel>().text ="00000"+PlayerPrefs.GetInt("NumPlayerScores");}
		else if(tempScoreLength<3) 
		{transform.GetComponent<UILabel>().text ="0000"+PlayerPrefs.GetInt("NumPlayerScores");}
		else if(tempScoreLength<4) 
		{transform.GetComponent<UILabel>().text ="000"+PlayerPrefs.GetInt("NumPlayerScores");}
		else if(tempScoreLength<5) 
		{transform.GetComponent<UILabel>().text ="00"+PlayerPrefs.GetInt("NumPlayerScores");}
		else if(tempScoreLength<6) 
		{transform.GetComponent<UILabel>().text ="0"+PlayerPrefs.GetInt("NumPlayerScores");}
		else
		{transform.GetComponent<UILabel>().text =PlayerPrefs.GetInt("NumPlayerScores").ToString();}

		StartCoroutine(Start2(5f));
		
		
			

	}

	IEnumerator Start2(float wt)
	{
		yield return new WaitForSeconds(wt);

				if(PlayerPrefs.GetInt("NumPlayerScores")>= 100000)
				{
					
					StartCoroutine(FinalScore2());
					
					if(PlayerPrefs.GetInt("soundT")==0)
					{
						audio.Play();
						
					}						
					

					
				}
		
	}

	IEnumerator FinalScore2()
	{
		yield return new WaitForSeconds(0f);

			int jj = int.Parse(transform.GetComponent<UILabel>().text);


			if(jj>1000)

			{
				jj-=1000;			
				audio.pitch = 1;
			}
			
		else if(jj>100)
			{
				jj-=10;
				audio.pitch = 1;
			}
			
		else
			{
				jj--;
				audio.pitch = 0.8f;
			
			}

			
			int tempScore2Length = jj.ToString().Length;		
			if(tempScore2Length<2) 
			{transform.GetComponent<UILabel>().text ="00000"+jj;}
			else if(tempScore2Length<3) 
			{transform.GetComponent<UILabel>().text ="0000"+jj;}
			else if(tempScore2Length<4) 
			{transform.GetComponent<UILabel>().text ="000"+jj;}
			else if(tempScore2Length<5) 
			{transform.GetComponent<UILabel>().text ="00"+jj;}
			else if(tempScore2Length<6) 
			{transform.GetComponent<UILabel>().text ="0"+jj;}
			else
			{transform.GetComponent<UILabel>().text =jj.ToString();}

	if(jj>PlayerPrefs.GetInt("NumPlayerScores")-100000)
	{
		StartCoroutine(FinalScore2());

	}
	else 
	{
		
		audio.Stop();
		GameObject.Find("_AudioManager").GetComponent<AudioManager>().CreateSound("checkpoint");			

		GameObject TextL =  GameObject.Find("TextLives");
		TextL.animation.Play();
		Instantiate(Heart,TextL.transform.position,TextL.transform.rotation);
		TextL.GetComponent<UILabel>().text = (PlayerPrefs.GetInt("NumPlayerLife")+1).ToString();

		PlayerPrefs.SetInt("NumPlayerLife",PlayerPrefs.GetInt("NumPlayerLife")+1);
		PlayerPrefs.SetInt("NumPlayerScores",PlayerPrefs.GetInt("NumPlayerScores")-100000);

		 
	}

			
		
	}


}
