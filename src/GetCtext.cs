using UnityEngine;
using System.Collections;

public class GetCtext : MonoBehaviour {
	int ii;
	float ttt;
	
	// Use this for initialization
	void Start () {
	// The object's name decides which label is copied and counted down.
	if (gameObject.name.Equals("TextAppleC")){
		transform.GetComponent<UILabel>().text = GameObject.Find("TextApple").GetComponent<UILabel>().text;
		ii = int.Parse(transform.GetComponent<UILabel>().text);
		// Spreads the countdown over about 2 s: a count of 40 gives 0.05 s per step.
		ttt = (float)2/ii;
		if(ii > 0)
		{
			// The start delays of 1, 2 and 3 s make the tallies run one after another.
			StartCoroutine(TimeD0(1.0f));
		}
		}
		else if (gameObject.name.Equals("TextMonetaC")){
		transform.GetComponent<UILabel>().text = GameObject.Find("TextMoneta").GetComponent<UILabel>().text;
		ii = int.Parse(transform.GetComponent<UILabel>().text);
		ttt = (float)2/ii;
		if(ii > 0)
		{
			StartCoroutine(TimeD0(2.0f));
		}
		}
		else if (gameObject.name.Equals("TextTimeC")){
		transform.GetComponent<UILabel>().text = GameObject.Find("TextTime").GetComponent<UILabel>().text;
		ii = int.Parse(transform.GetComponent<UILabel>().text);
		ttt = (float)2/ii;
			StartCoroutine(TimeD0(3.0f));
		}
		else if (gameObject.name.Equals("LabelS2C")){
            string tempScore0  = GameObject.Find("TextScore").GetComponent<UILabel>().text;
            transform.GetComponent<UILabel>().text = tempScore0;
            string tempScore1 = GameObject.Find("TextApple").GetComponent<UILabel>().text;
            string tempScore2 = GameObject.Find("TextMoneta").GetComponent<UILabel>().text;
            string tempScore3 = GameObject.Find("TextTime").GetComponent<UILabel>().text;
            
            

            int tempScoreint0 =  int.Parse(tempScore0);
            int tempScoreint1 = int.Parse(tempScore1)*10;
            int tempScoreint2 = int.Parse(tempScore2)*10;
            int tempScoreint3 = int.Parse(tempScore3)*10;
            // Each apple, coin and remaining second is worth 10: a score of 500 with 3 apples, 5
            // coins and 20 s gives 780.
            ii = tempScoreint1 + tempScoreint2 + tempScoreint3 + tempScoreint0;
            PlayerPrefs.SetInt("NumPlayerScores", ii);//--Обновление таблицы с результатами
            // The count-up is paced over about 4.1 s of steps, shortened by the 10-point jumps.
            ttt = (float)4.1 / ii;
            if (ii > 0)
            {
                StartCoroutine(FinalScore(1.0f));
            }
        }
	}
	
	IEnumerator FinalScore(float waitingTime)
    {
        yield return new WaitForSeconds(waitingTime);
		StartCoroutine(FinalScore2());
		StartCoroutine(FinalScoreAudio());
    }
	
		IEnumerator FinalScoreAudio()
    {
        yield return new WaitForSeconds(0);
			// The tally sound plays only when soundT is 0.
			if (PlayerPrefs.GetInt("soundT") == 0)
			{
				audio.Play();
			}
    }
	
	
	IEnumerator TimeD0(float waitingTime)
    {
        yield return new WaitForSeconds(waitingTime);
		StartCoroutine(TimeD());
    }
	
	IEnumerator TimeD()
    {
        yield return new WaitForSeconds(ttt);
		ii = ii - 1;
		transform.GetComponent<UILabel>().text = ii.ToString();
		if (ii > 0)
		{
			StartCoroutine(TimeD());
		}
    }
	
	IEnumerator FinalScore2()
    {
        yield return new WaitForSeconds(ttt);
		int jj = int.Parse(transform.GetComponent<UILabel>().text);
		// Steps by 10 at normal pitch while more than 100 short, then by 1 at lower pitch. The
		// 10-step is never taken within 100, so jj never passes ii.
		if (ii -jj > 100)
		{
			jj = jj + 10;
			audio.pitch = 1f;
		}
		else if (jj < ii)
		{
			jj = jj + 1;
			audio.pitch = 0.8f;
		}
        int tempScore2Length = jj.ToString().Length;
        // Pads shorter numbers to six characters: 42 becomes 000042 and 12345 becomes 012345.
        if (tempScore2Length < 2) {transform.GetComponent<UILabel>().text = "00000"+ jj.ToString();}
        else if (tempScore2Length < 3) {transform.GetComponent<UILabel>().text = "0000"+ jj.ToString();}
        else if (tempScore2Length < 4) {transform.GetComponent<UILabel>().text = "000"+ jj.ToString();}
        else if (tempScore2Length < 5) {transform.GetComponent<UILabel>().text = "00"+ jj.ToString();}
        else if (tempScore2Length < 6) {transform.GetComponent<UILabel>().text = "0"+ jj.ToString();}
        else{transform.GetComponent<UILabel>().text = jj.ToString();}
        
		if (jj < ii)
		{
			StartCoroutine(FinalScore2());
		}
		else
		{
			audio.Pause();
		}
    }
}
