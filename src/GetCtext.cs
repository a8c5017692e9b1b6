/*
 * Drives the end-of-level tally labels, choosing a mode in Start from the object's name. The
 * apple, coin and time copies read their in-level label and count down to zero over about 2 s,
 * starting 1, 2 and 3 s later. The score copy adds 10 points per apple, coin and second to the
 * base score, saves the total, and counts up toward it with a ticking sound. Each step runs as a
 * fresh coroutine started after waiting stepTime.
 */
using UnityEngine;
using System.Collections;

public class GetCtext : MonoBehaviour {
	int count;
	float stepTime;
	
	// Use this for initialization
	void Start () {
	if (gameObject.name.Equals("TextAppleC")){
		transform.GetComponent<UILabel>().text = GameObject.Find("TextApple").GetComponent<UILabel>().text;
		count = int.Parse(transform.GetComponent<UILabel>().text);
		// stepTime spreads the countdown over 2 s; for example, 8 apples gives 0.25 s per step. A
		// count of 0 makes the float division infinite, but then no countdown starts.
		stepTime = 2f/count;
		if(count > 0)
		{
			StartCoroutine(CountDownAfter(1.0f));
		}
		}
		else if (gameObject.name.Equals("TextMonetaC")){
		transform.GetComponent<UILabel>().text = GameObject.Find("TextMoneta").GetComponent<UILabel>().text;
		count = int.Parse(transform.GetComponent<UILabel>().text);
		stepTime = 2f/count;
		if(count > 0)
		{
			StartCoroutine(CountDownAfter(2.0f));
		}
		}
		else if (gameObject.name.Equals("TextTimeC")){
		transform.GetComponent<UILabel>().text = GameObject.Find("TextTime").GetComponent<UILabel>().text;
		count = int.Parse(transform.GetComponent<UILabel>().text);
		stepTime = 2f/count;
			StartCoroutine(CountDownAfter(3.0f));
		}
		else if (gameObject.name.Equals("LabelS2C")){
            string scoreText  = GameObject.Find("TextScore").GetComponent<UILabel>().text;
            transform.GetComponent<UILabel>().text = scoreText;
            string applesText = GameObject.Find("TextApple").GetComponent<UILabel>().text;
            string coinsText = GameObject.Find("TextMoneta").GetComponent<UILabel>().text;
            string secondsText = GameObject.Find("TextTime").GetComponent<UILabel>().text;
            
            

            int score =  int.Parse(scoreText);
            int applePoints = int.Parse(applesText)*10;
            int coinPoints = int.Parse(coinsText)*10;
            int secondPoints = int.Parse(secondsText)*10;
            // For example, a score of 500 with 3 apples, 4 coins and 20 seconds gives 500 + 30 +
            // 40 + 200 = 770.
            count = applePoints + coinPoints + secondPoints + score;
            PlayerPrefs.SetInt("NumPlayerScores", count);//--Обновление таблицы с результатами
            // stepTime divides 4.1 s by the full total. CountUp, however, starts from the base
            // score already on the label and moves by tens while far off. With 770 that is 17
            // steps of ten to 670, then 100 steps of one, far fewer than 770 steps.
            stepTime = 4.1f / count;
            if (count > 0)
            {
                StartCoroutine(FinalScore(1.0f));
            }
        }
	}
	
	IEnumerator FinalScore(float waitingTime)
    {
        yield return new WaitForSeconds(waitingTime);
		StartCoroutine(CountUp());
		StartCoroutine(FinalScoreAudio());
    }
	
		IEnumerator FinalScoreAudio()
    {
        yield return new WaitForSeconds(0);
			// The tick sound plays only when the saved soundT setting is 0.
			if (PlayerPrefs.GetInt("soundT") == 0)
			{
				audio.Play();
			}
    }
	
	
	IEnumerator CountDownAfter(float waitingTime)
    {
        yield return new WaitForSeconds(waitingTime);
		StartCoroutine(CountDown());
    }
	
	IEnumerator CountDown()
    {
        yield return new WaitForSeconds(stepTime);
		// Each step lowers the label by one and schedules the next step until zero is shown.
		count = count - 1;
		transform.GetComponent<UILabel>().text = count.ToString();
		if (count > 0)
		{
			StartCoroutine(CountDown());
		}
    }
	
	IEnumerator CountUp()
    {
        yield return new WaitForSeconds(stepTime);
		// The current value is read back from the label, so the zero-padded text from the previous
		// step must parse as an int; int.Parse accepts leading zeros.
		int shown = int.Parse(transform.GetComponent<UILabel>().text);
		// Steps by 10 at normal pitch while more than 100 short, then by 1 at lower pitch. The
		// 10-step is never taken within 100, so shown never passes count.
		if (count -shown > 100)
		{
			shown = shown + 10;
			audio.pitch = 1f;
		}
		else if (shown < count)
		{
			shown = shown + 1;
			audio.pitch = 0.8f;
		}
        int shownLength = shown.ToString().Length;
        // Pads shorter numbers to six characters: 42 becomes 000042 and 12345 becomes 012345.
        if (shownLength < 2) {transform.GetComponent<UILabel>().text = "00000"+ shown.ToString();}
        else if (shownLength < 3) {transform.GetComponent<UILabel>().text = "0000"+ shown.ToString();}
        else if (shownLength < 4) {transform.GetComponent<UILabel>().text = "000"+ shown.ToString();}
        else if (shownLength < 5) {transform.GetComponent<UILabel>().text = "00"+ shown.ToString();}
        else if (shownLength < 6) {transform.GetComponent<UILabel>().text = "0"+ shown.ToString();}
        else{transform.GetComponent<UILabel>().text = shown.ToString();}
        
		if (shown < count)
		{
			StartCoroutine(CountUp());
		}
		else
		{
			// The tick stops once the label reaches the target total.
			audio.Pause();
		}
    }
}
