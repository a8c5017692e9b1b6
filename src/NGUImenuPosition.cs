/*
 * Places menu buttons and the logo at fixed fractions of the screen size, turning those screen
 * points into world points through the assigned camera. OnEnable does the placement. Update calls
 * OnEnable again when the quit button no longer sits where the current screen size puts it.
 * Several controls share one screen point: music and sound sit on the settings button, choose2
 * sits on choose1, and both back buttons share one spot.
 */
using UnityEngine;

public class NGUImenuPosition : MonoBehaviour {
	
	Transform target;
	
	public Camera cameraM;			// Camera
	
	public Transform SettingsButton;			// Settings button
	Vector3 SettingsButtonPosition;
	public Transform MusicButton;			// Music button
	public Transform SoundButton;			// Sound button
	
	public Transform choose1;		// Левая кнопка c 
	public Transform choose2;		// Левая кнопка
	public Transform choose3;		// Правая кнопка
	public Transform choose4;		// Правая кнопка c
	
	Vector3 choose1Position;
	Vector3 choose3Position;
	Vector3 choose4Position;
	
	public Transform QuitButton;		// Кнопка Выхода
	Vector3 QuitButtonPosition;
	
	public Transform backWorldButton;		// Кнопка Назад для Миров
	Vector3 backWorldButtonPosition;
	
	public Transform Logo;
	Vector3 LogoPosition;
	
	public Transform backLevelsButton;		// Кнопка Назад для Уровней
	
	
	void OnEnable()
	{
		
		
		// Clears the settingsWasClick flag on the settings button's settingsBtn component each
		// time the layout is applied, including when Update calls OnEnable again.
		SettingsButton.GetComponent<settingsBtn>().settingsWasClick = false;
		
		// Screen.width/18 is integer division. On a 1280x720 screen this gives x = 71 and y =
		// 720/1.095 ≈ 657.5, near the top-left. A z of 1 puts the point one unit in front of the
		// camera.
		SettingsButtonPosition = new Vector3(Screen.width/18,Screen.height/1.095f,1);
		SettingsButton.position = cameraM.ScreenToWorldPoint(SettingsButtonPosition);
		
		MusicButton.position = cameraM.ScreenToWorldPoint(SettingsButtonPosition);
		SoundButton.position = cameraM.ScreenToWorldPoint(SettingsButtonPosition);
		
		// On 1280x720, choose1 sits at x ≈ 47.4 on the left and choose3 and choose4 at x ≈ 1230.8
		// on the right. choose4 sits a little lower, at y = 300 against ≈ 327.3.
		choose1Position = new Vector3(Screen.width/27f,Screen.height/2.2f,1);
		choose3Position = new Vector3(Screen.width/1.04f,Screen.height/2.2f,1);
		choose4Position = new Vector3(Screen.width/1.04f,Screen.height/2.4f,1);
		
		choose1.position =  cameraM.ScreenToWorldPoint(choose1Position);
		choose2.position =  cameraM.ScreenToWorldPoint(choose1Position);
		
		choose3.position =  cameraM.ScreenToWorldPoint(choose3Position);
		choose4.position =  cameraM.ScreenToWorldPoint(choose4Position);
		
		QuitButtonPosition = new Vector3(Screen.width/1.05f,Screen.height/12.095f,1);
		QuitButton.position =  cameraM.ScreenToWorldPoint(QuitButtonPosition);
		
		
		backWorldButtonPosition = new Vector3(Screen.width/16.05f,Screen.height/12.095f,1);
		backWorldButton.position =  cameraM.ScreenToWorldPoint(backWorldButtonPosition);
		backLevelsButton.position =  cameraM.ScreenToWorldPoint(backWorldButtonPosition);
		
		LogoPosition = new Vector3(Screen.width/30,Screen.height/20,1);
		Logo.position = cameraM.ScreenToWorldPoint(LogoPosition);
		
	}
	
	void Update()
	{
		// The quit button's target world point is worked out again every frame. A screen size
		// change or a camera move makes it differ, and then the whole layout is redone.
		if(QuitButton.position != cameraM.ScreenToWorldPoint(QuitButtonPosition))
		{
			OnEnable();
		}

	}
	
}
