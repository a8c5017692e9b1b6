using UnityEngine;

/// <summary>
/// On SettingsButton, MusicButton and SoundButton; the object's name decides what a click does.
/// </summary>
public class settingsBtn : MonoBehaviour {
	
	public bool settingsWasClick;		// NGUImenuPosition sets it back to false when it lays the buttons out
	public Transform MusicButton;		// Music button
	public Transform SoundButton;		// Sound button
	public float step = 0.25f;			// Distance between the buttons, in world units
	
	void OnClick()		// При клике на кнопку
	{
		if (gameObject.name.Equals ("SettingsButton")) {
			// Opens the music and sound buttons below this one, or closes them back onto its spot.
			if (!settingsWasClick) {
				MusicButton.position = transform.position - new Vector3(0, step, 0);
				SoundButton.position = transform.position - new Vector3(0, step * 2, 0);
				settingsWasClick = true;
			} else {
				MusicButton.position = transform.position;
				SoundButton.position = transform.position;
				settingsWasClick = false;
			}
			
		}else  if (gameObject.name.Equals ("MusicButton")) {
			// musicT: 0 music on, 1 off; AudioManager starts or stops the music from it.
			PlayerPrefs.SetInt ("musicT", PlayerPrefs.GetInt ("musicT") == 0 ? 1 : 0);
			GameObject.Find ("_AudioManager").GetComponent<AudioManager>().SoundVolume();
			
		}else  if (gameObject.name.Equals ("SoundButton")) {
			// soundT: 0 sound on, 1 off; AudioManager.CreateSound and the others read it.
			PlayerPrefs.SetInt ("soundT", PlayerPrefs.GetInt ("soundT") == 0 ? 1 : 0);
		}
	}
}
