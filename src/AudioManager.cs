/*
 * Keeps background music on this object's AudioSource and plays one-shot effects by name.
 * SoundVolume, which Awake runs, plays or stops the music from the "musicT" setting, where 0 means
 * on. CreateSound picks an inspector clip by name and, when "soundT" is 0, plays it on a temporary
 * object that is destroyed afterwards.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
	
	public AudioClip pickupCoin;
	public AudioClip fight;
	public AudioClip pickupFire;
	public AudioClip destroyBox;
	public AudioClip povrezdenie;
	public AudioClip jump;
	public AudioClip shoot;
	public AudioClip kaban;
	public AudioClip killSpider;
	public AudioClip checkpoint;
	public AudioClip heartPickup;
	public AudioClip FanFan;
	public AudioClip killRat;
	public AudioClip timeTick;
	public AudioClip timeEnd;
	public AudioClip pageRip;

	void Awake()
	{
		SoundVolume();
	}
	public void SoundVolume()
	{
		 if(PlayerPrefs.GetInt("musicT") == 0)
		{
			audio.Play();
		}
		else 
		{
			audio.Stop();
		}
		// While time is paused, the checkpoint clip is requested and the music is stopped whatever
		// musicT says.
		if(Time.timeScale == 0)
		{
			CreateSound("checkpoint");
			audio.Stop();
		}
	}
	
	public void CreateSound(string clipName)
	{
		AudioClip tmpClip = new AudioClip();
		
		// Names match the clip fields by exact, case-sensitive comparison.
		if(clipName.Equals("pickupCoin")) tmpClip = pickupCoin;
		else if(clipName.Equals("jump")) tmpClip = jump;
		else if(clipName.Equals("shoot")) tmpClip = shoot;
		else if(clipName.Equals("fight")) tmpClip = fight;
		else if(clipName.Equals("pickupFire")) tmpClip = pickupFire;
		else if(clipName.Equals("destroyBox")) tmpClip = destroyBox;
		else if(clipName.Equals("povrezdenie")) tmpClip = povrezdenie;
		else if(clipName.Equals("killSpider")) tmpClip = killSpider;
		else if(clipName.Equals("checkpoint")) tmpClip = checkpoint;
		else if(clipName.Equals("heartPickup")) tmpClip = heartPickup;
		else if(clipName.Equals("FanFan")) tmpClip = FanFan;
		else if(clipName.Equals("killRat")) tmpClip = killRat;
		else if(clipName.Equals("timeTick")) tmpClip = timeTick;
		else if(clipName.Equals("timeEnd")) tmpClip = timeEnd;
		else if(clipName.Equals("kaban")) tmpClip = kaban;
		else if(clipName.Equals("pageRip")) tmpClip = pageRip;
		
		if(PlayerPrefs.GetInt("soundT") == 0)
		{
		// Each call gets its own object named after the clip, so effects can overlap.
		GameObject sound = new GameObject(clipName);
		sound.AddComponent<AudioSource>();
		sound.audio.clip = tmpClip;

		sound.audio.Play();
		// The temporary object is removed once the clip's length has passed.
		Destroy(sound, sound.audio.clip.length);
		}
		
	}
}
