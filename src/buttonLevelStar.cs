/*
 * A level-select button whose behaviour depends on its GameObject name. At Awake, Button1_2 to
 * Button1_4 show a white label and no lock if their WORLD 1 - n key is 1, and a grey label with
 * the lock otherwise. Clicking an unlocked button, or Button1_1 at any time, shows the loading
 * overlay and loads the scene asynchronously while Update fills the overlay sprite. Clicking a
 * locked one plays this object's audio instead. Button1_1 first resets saved progress in the same
 * way GMPL.Start does.
 */
using UnityEngine;
using System.Collections;

public class buttonLevelStar : MonoBehaviour {
	

	
	public GameObject camera1;
	
	public GameObject foreground; // ссылка на объект заставку
	public GameObject textloading; // ссылка на объект заставку
	private bool startLoad; // начать загрузку
	
	string levelName; // название сцены
	AsyncOperation async; // Async загрузка
	
	public Transform label; // надпись (для получения доступа к цвету надписи)
	public Transform zamok; // замочек  (для отображения на заблокированных уровнях)
	
	void Awake () {
			
		
			// Any other name, Button1_1 included, leaves the label and lock as they were set in
			// the scene.
			if (gameObject.name.Equals("Button1_2")){
				if (PlayerPrefs.GetInt ("WORLD 1 - 2") == 1)
				{
					label.GetComponent<UILabel>().color = Color.white;
					zamok.GetComponent<UISprite>().enabled = false;
				}
				else 
				{
					label.GetComponent<UILabel>().color = Color.grey;
					zamok.GetComponent<UISprite>().enabled = true;
				}
			}else if (gameObject.name.Equals("Button1_3")){
				if (PlayerPrefs.GetInt ("WORLD 1 - 3") == 1)
				{
					label.GetComponent<UILabel>().color = Color.white;
					zamok.GetComponent<UISprite>().enabled = false;
				}
				else 
				{
					label.GetComponent<UILabel>().color = Color.grey;
					zamok.GetComponent<UISprite>().enabled = true;
				}
			}else if (gameObject.name.Equals("Button1_4")){
				if (PlayerPrefs.GetInt ("WORLD 1 - 4") == 1)
				{
					label.GetComponent<UILabel>().color = Color.white;
					zamok.GetComponent<UISprite>().enabled = false;
				}
				else 
				{
					label.GetComponent<UILabel>().color = Color.grey;
					zamok.GetComponent<UISprite>().enabled = true;
				}
			}


		}

	
	
	void OnClick()		// При клике на кнопку
	{
		// Starting level 1 - 1 is a new game: all later level keys go back to 0, with five lives
		// and a score of 0, before loading.
		if (gameObject.name.Equals("Button1_1"))
		{
		PlayerPrefs.SetInt ("WORLD 1 - 2",0);
		PlayerPrefs.SetInt ("WORLD 1 - 3",0);
		PlayerPrefs.SetInt ("WORLD 1 - 4",0);
		PlayerPrefs.SetInt ("WORLD 2 - 1",0);
		PlayerPrefs.SetInt ("WORLD 2 - 2",0);
		PlayerPrefs.SetInt ("WORLD 2 - 3",0);
		PlayerPrefs.SetInt ("WORLD 2 - 4",0);
		PlayerPrefs.SetInt ("WORLD 3 - 1",0);
		PlayerPrefs.SetInt ("WORLD 3 - 2",0);
		PlayerPrefs.SetInt ("WORLD 3 - 3",0);
		PlayerPrefs.SetInt ("WORLD 3 - 4",0);
		PlayerPrefs.SetInt ("WORLD 4 - 1",0);
		PlayerPrefs.SetInt ("WORLD 4 - 2",0);
		PlayerPrefs.SetInt ("WORLD 4 - 3",0);
		PlayerPrefs.SetInt ("WORLD 4 - 4",0);
		PlayerPrefs.SetInt ("WORLD 5 - 1",0);
		PlayerPrefs.SetInt ("WORLD 5 - 2",0);
		PlayerPrefs.SetInt ("WORLD 5 - 3",0);
		PlayerPrefs.SetInt ("WORLD 5 - 4",0);
		PlayerPrefs.SetInt ("WORLD 6 - 1",0);
		PlayerPrefs.SetInt ("WORLD 6 - 2",0);
		PlayerPrefs.SetInt ("WORLD 6 - 3",0);
		PlayerPrefs.SetInt ("WORLD 6 - 4",0);
		PlayerPrefs.SetInt ("WORLD 7 - 1",0);
		PlayerPrefs.SetInt ("WORLD 7 - 2",0);
		PlayerPrefs.SetInt ("WORLD 7 - 3",0);
		PlayerPrefs.SetInt ("WORLD 7 - 4",0);
		PlayerPrefs.SetInt ("WORLD 8 - 1",0);
		PlayerPrefs.SetInt ("WORLD 8 - 2",0);
		PlayerPrefs.SetInt ("WORLD 8 - 3",0);
		PlayerPrefs.SetInt ("WORLD 8 - 4",0);
		PlayerPrefs.SetInt ("NumPlayerLife",5);
		PlayerPrefs.SetInt ("NumPlayerScores",0);

			levelName = "WORLD 1 - 1";
			foreground.SetActive(true);
			textloading.SetActive(true);
			// StartCoroutine runs _Start up to its first yield before it returns, so async is
			// already set when Update first reads it.
			startLoad = true;
			StartCoroutine("_Start"); // запуск загрузки
		}
		else if (gameObject.name.Equals("Button1_2"))
		{
			if (PlayerPrefs.GetInt ("WORLD 1 - 2") == 1)
			{
				levelName = "WORLD 1 - 2";
				foreground.SetActive(true);
				textloading.SetActive(true);
				startLoad = true;
				StartCoroutine("_Start"); // запуск загрузки
			}
			else if (audio.enabled && 0 == PlayerPrefs.GetInt ("soundT"))
				audio.Play();

		}else if (gameObject.name.Equals("Button1_3"))
		{
			if (PlayerPrefs.GetInt ("WORLD 1 - 3") == 1)
			{
				levelName = "WORLD 1 - 3";
				foreground.SetActive(true);
				textloading.SetActive(true);
				startLoad = true;
				StartCoroutine("_Start"); // запуск загрузки
			}
			else if (audio.enabled && 0 == PlayerPrefs.GetInt ("soundT"))
				audio.Play();
		}else if (gameObject.name.Equals("Button1_4"))
		{
			if (PlayerPrefs.GetInt ("WORLD 1 - 4") == 1)
			{
				levelName = "WORLD 1 - 4";
				foreground.SetActive(true);
				textloading.SetActive(true);
				startLoad = true;
				StartCoroutine("_Start"); // запуск загрузки
			}
			else if (audio.enabled && 0 == PlayerPrefs.GetInt ("soundT"))
				audio.Play();
		}
	}
	
	
	IEnumerator _Start()
	{
		// When the load finishes, the new scene replaces this one. The camera's LevelAnim2
		// animation plays while it loads.
		async = Application.LoadLevelAsync(levelName);
		camera1.animation.Play("LevelAnim2");
		// Polls each frame until the load is done. Clearing startLoad afterwards stops Update from
		// reading the progress.
		while (!async.isDone)
		{
			yield return null;
		}
		
		startLoad = false;
		yield return async;
	}
	
	void Update () 
	{
		// Если началась загрузка увеличиваем спрайт с 0 до 1 пропорционально прогрессу загрузки
		if (startLoad)
			foreground.GetComponent<UISprite>().fillAmount = async.progress;		
	}

	
}
