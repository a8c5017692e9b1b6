// Menu jobs 1-5, then the menu's rules: GMPL's first-run reset, the unlock keys buttonLevelStar reads, the layout.
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// First throws when no object has the name.
	/// </summary>
	static GameObject Obj(string name) { return Engine.Objects.First(o => o.name == name); }
	/// <summary>
	/// The world point on MenuCamera for a screen point, one unit deep.
	/// </summary>
	static Vector3 At(float sx, float sy) { return Play.Get<Camera>("MenuCamera").ScreenToWorldPoint(new Vector3(sx, sy, 1)); }

	// Stores the prefs, then opens the menu again, as a player coming back to it.
	static void Reopen(params (string key, int value)[] prefs)
	{
		foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
		// Loading the menu again makes its start-up code read the changed prefs.
		Play.Do("load menu", "wait 0.05");
	}

	[Fact]
	public void Job1_FirstRunLocksLevelsLaysOutPlaysMusicShowsAd()
	{
		Play.Menu();
		Assert.Equal(5, PlayerPrefs.GetInt("NumPlayerLife"));
		Assert.Equal(0, PlayerPrefs.GetInt("NumPlayerScores"));
		// Each level after the first reads 0 even with -1 as the default, so its key must be
		// stored as locked, not just absent.
		foreach (string level in Scenes.Levels.Skip(1)) Assert.Equal(0, PlayerPrefs.GetInt(level, -1));
		// Quit is placed from the screen size near the lower right, and settings near the upper
		// left.
		Assert.Equal(At(Screen.width / 1.05f, Screen.height / 12.095f), Obj("QuitButton").transform.position);
		Assert.Equal(At(Screen.width / 18, Screen.height / 1.095f), Obj("SettingsButton").transform.position);
		Assert.True(Play.Get<AudioSource>("_AudioManager").isPlaying);
		Assert.True(Play.Get<AdMobPlugin>("MAdMobPlugin").visible);
	}

	[Fact]
	public void Job2_StartShowsLevelPageBackShowsWorldPage()
	{
		Play.Menu();
		GameObject worlds = Obj("CameraWorld"), levels = Obj("CameraLevels"), back3D = Obj("Camera3D");
		Play.Do("click ButtonStart");
		Assert.Equal((false, true, false), (worlds.activeSelf, levels.activeSelf, back3D.activeSelf));
		Play.Do("click ButtonBackWorld");
		Assert.Equal((true, false, true), (worlds.activeSelf, levels.activeSelf, back3D.activeSelf));
	}

	[Fact]
	public void Job3_LockedLevelOnlySoundsButton1_1WipesAndLoads()
	{
		Play.Menu();
		// Level 1 - 3 is unlocked and a score is stored, so the checks below can see starting a
		// new game wipe both.
		Reopen(("WORLD 1 - 3", 1), ("NumPlayerScores", 700));
		Assert.True(Play.Get<UISprite>("Lock1_2").enabled);
		Assert.Equal(Color.grey, Play.Get<UILabel>("Label1_2").color);
		// A locked button only plays its sound: no loading bar appears and the menu stays.
		Play.Do("click Button1_2", "wait 0.1");
		Assert.True(Play.Get<AudioSource>("Button1_2").isPlaying);
		Assert.Null(GameObject.Find("LoadingBar"));
		Assert.Equal("menu", Application.loadedLevelName);
		Play.Do("click Button1_1");
		Assert.NotNull(GameObject.Find("LoadingBar"));
		Assert.NotNull(GameObject.Find("TextLoading"));
		// Starting 1 - 1 clears the unlocks and the score and sets 5 lives before the level loads
		// 0.2 s later.
		Assert.Equal((0, 0, 5), (PlayerPrefs.GetInt("WORLD 1 - 3"), PlayerPrefs.GetInt("NumPlayerScores"), PlayerPrefs.GetInt("NumPlayerLife")));
		Play.Do("wait 0.2");
		Assert.Equal("WORLD 1 - 1", Application.loadedLevelName);
	}

	[Fact]
	public void Job4_SettingsOpenCloseMusicOffSoundOff()
	{
		Play.Menu();
		Transform settings = Obj("SettingsButton").transform, music = Obj("MusicButton").transform, sound = Obj("SoundButton").transform;
		Play.Do("click SettingsButton");
		// Opened settings place music 0.25 and sound 0.5 below the settings button.
		Assert.Equal(settings.position - new Vector3(0, 0.25f, 0), music.position);
		Assert.Equal(settings.position - new Vector3(0, 0.5f, 0), sound.position);
		Play.Do("click MusicButton", "click SoundButton", "click Button1_2", "wait 0.05");
		// Both toggles store 1 for off, so the music stops and the level button's click stays
		// silent.
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("musicT"), PlayerPrefs.GetInt("soundT")));
		Assert.False(Play.Get<AudioSource>("_AudioManager").isPlaying);
		Assert.False(Play.Get<AudioSource>("Button1_2").isPlaying);
		Play.Do("click SettingsButton");
		// Closing settings stacks both buttons back on the settings button.
		Assert.Equal((settings.position, settings.position), (music.position, sound.position));
	}

	[Theory]
	[InlineData("click QuitButton")]
	[InlineData("down Escape")]
	public void Job5_QuitButtonOrEscapeQuits(string command)
	{
		Play.Menu();
		Play.Do(command, "wait 0.1");
		Assert.True(Engine.Quit);
	}

	// GMPL resets progress only when no lives are stored; otherwise the menu keeps lives, score and unlocks.
	[Theory]
	[InlineData(0, 5, 0, 0)]
	[InlineData(2, 2, 700, 1)]
	public void GMPL_ResetsOnlyWithoutLives(int stored, int lives, int score, int unlocked)
	{
		Play.Menu();
		// Stored lives of 0 reset to 5 lives, score 0 and 3 - 2 locked. Stored lives of 2 keep 2
		// lives, 700 points and the unlock.
		Reopen(("NumPlayerLife", stored), ("NumPlayerScores", 700), ("WORLD 3 - 2", 1));
		Assert.Equal((lives, score, unlocked), (PlayerPrefs.GetInt("NumPlayerLife"), PlayerPrefs.GetInt("NumPlayerScores"), PlayerPrefs.GetInt("WORLD 3 - 2")));
	}

	// Each level button reads its own key, and only the value 1 unlocks it.
	[Theory]
	[InlineData(2, 1, true)]
	[InlineData(3, 1, true)]
	[InlineData(4, 1, true)]
	[InlineData(2, 2, false)]
	public void ButtonLevelStar_ReadsItsOwnUnlockKey(int level, int value, bool opens)
	{
		Play.Menu();
		// Only the value 1 opens a level; the row with 2 leaves 1 - 2 to 1 - 4 all locked, and the
		// click keeps the menu.
		Reopen(("WORLD 1 - " + level, value));
		for (int i = 2; i <= 4; i++)
		{
			bool open = opens && i == level;
			// An open level hides its lock and has a white label; a locked one keeps its lock and
			// a grey label.
			Assert.Equal(!open, Play.Get<UISprite>("Lock1_" + i).enabled);
			Assert.Equal(open ? Color.white : Color.grey, Play.Get<UILabel>("Label1_" + i).color);
		}
		Play.Do("click Button1_" + level, "wait 0.2");
		Assert.Equal(opens ? "WORLD 1 - " + level : "menu", Application.loadedLevelName);
	}

	// A new resolution lays the menu out again and closes the settings, so the next click opens them.
	[Fact]
	public void MenuLayout_RedoneOnNewResolution()
	{
		Play.Menu();
		// Settings are open before the resolution changes.
		Play.Do("click SettingsButton");
		Screen.width = 1920;
		Screen.height = 1080;
		Play.Do("wait 0.05");
		Transform settings = Obj("SettingsButton").transform;
		Assert.Equal(At(Screen.width / 1.05f, Screen.height / 12.095f), Obj("QuitButton").transform.position);
		Assert.Equal(At(Screen.width / 18, Screen.height / 1.095f), settings.position);
		// After the change, music sits on the settings button again, so the relayout closed the
		// settings.
		Assert.Equal(settings.position, Obj("MusicButton").transform.position);
		Play.Do("click SettingsButton");
		Assert.Equal(settings.position - new Vector3(0, 0.25f, 0), Obj("MusicButton").transform.position);
	}
}
