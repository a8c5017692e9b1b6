// Jobs 14-20 (damage, hazards, platforms, checkpoint, timer, lost life, pause) and the rules they rest on.
using System;
using UnityEngine;
using Xunit;
using L = Scenes.Layout;

public class RulesTests
{
	/// <summary>
	/// Looked up by tag on every read, so after frames pass or a scene reloads it finds whatever
	/// object carries that tag at that moment.
	/// </summary>
	static GameObject HeldClub { get { return GameObject.FindGameObjectWithTag("dubinka2"); } }
	/// <summary>
	/// The lost-life screen counts as shown exactly while an object named TextEnd exists.
	/// </summary>
	static bool LostLifeScreen { get { return GameObject.Find("TextEnd") != null; } }

	// Walks into the club pickup, then goes to x.
	static void TakeClubAndGoTo(float x, float y = 0.05f)
	{
		// Starting one unit left of the pickup lets half a second of RightArrow walk the player
		// into it; PlaceAt then moves the player to x, y with zero velocity.
		Play.PlaceAt(L.Club - 1);
		Play.Do("down RightArrow", "wait 0.5", "up RightArrow");
		Play.PlaceAt(x, y);
	}

	[Fact]
	public void Job14_ClubTakesAStalactiteHitThenThePlayerDies()
	{
		Play.Level();
		TakeClubAndGoTo(L.Stalactites);
		// Steps at most 180 frames and stops on the first frame the tag is no longer "Player1", so
		// the checks below see the state right after the hit.
		for (int i = 0; i < 180 && Play.Player.tag == "Player1"; i++) Engine.Step();
		Assert.Equal("GODEMODE", Play.Player.tag);
		Assert.False(HeldClub.GetComponent<MeshRenderer>().enabled);
		Assert.NotNull(GameObject.Find("dubinka(Clone)"));
		Renderer body = GameObject.FindGameObjectWithTag("Player").renderer;
		bool blinked = false;
		// Six frames are sampled and one disabled frame is enough, so the check does not depend on
		// where the blinking starts.
		for (int i = 0; i < 6; i++) { Engine.Step(); blinked |= !body.enabled; }
		Assert.True(blinked);
		Assert.False(LostLifeScreen);
		// The lost-life text must be absent right after the hit and present 5.5 seconds later.
		Play.Do("wait 5.5");
		Assert.Equal("You lost a life !", Play.Label("TextEnd"));
	}

	// The club is lost either way; it saves the life from a bite, not from spikes.
	[Theory]
	[InlineData(L.RatFrom + 1, L.PlatformHeight + 0.05f, false)]
	[InlineData(L.Spikes, 0.05f, true)]
	public void ClubTakesABiteButNotSpikes(float x, float y, bool dies)
	{
		Play.Level();
		TakeClubAndGoTo(x, y);
		// On the rat row the player stands at platform height one unit past RatFrom; on the spikes
		// row the player is on the ground.
		Play.Do("wait 1.2");
		Assert.False(HeldClub.GetComponent<MeshRenderer>().enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("dubinka"));
		Assert.NotNull(GameObject.Find("dubinka(Clone)"));
		Assert.Equal(dies, LostLifeScreen);
		// Play.Level stores 5 lives by default, so a death leaves 4 and a saved life leaves 5.
		Assert.Equal(dies ? 4 : 5, PlayerPrefs.GetInt("NumPlayerLife"));
	}

	// The deathCube past the finish: FinishTests.Job15_DeathCubeTakesTheHeroWhoWalksOffAfterTheFinish.
	[Theory]
	[InlineData(L.Spikes, "wait 1.2")]
	[InlineData((L.WaterFrom + L.WaterTo) / 2, "wait 1.6")]
	[InlineData(L.Stalactites, "wait 3.2")]
	public void Job15_HazardsKillThePlayer(float x, string wait)
	{
		Play.Level();
		Play.PlaceAt(x);
		// The player is captured before the wait because it may be destroyed. A destroyed Unity
		// object compares equal to null, so either destruction or a disabled controller passes.
		GameObject player = Play.Player;
		Play.Do(wait);
		Assert.True(player == null || !player.GetComponent<HatGuyBasicPlatformController>().enabled);
		Assert.Equal("4", Play.Label("TextLives"));
	}

	[Fact]
	public void Job16_BridgeFromBelowMovingPlatformAndFloatingBox()
	{
		Play.Level();
		Play.PlaceAt(L.Bridge);
		// Holding Z for 2 seconds beneath the bridge must leave the player at y 1.25, to two
		// decimals.
		Play.Do("down Z", "wait 2", "up Z");
		Assert.Equal(1.25f, Play.Player.transform.position.y, 2);

		Transform platform = GameObject.Find("CaveMoveW").transform;
		// Drops the player just above the moving platform. The starting x is kept so the distance
		// travelled can be checked.
		Play.PlaceAt(platform.position.x, 2.45f);
		float x = Play.Player.transform.position.x;
		Play.Do("wait 1");
		Assert.Same(platform, Play.Player.transform.parent);
		Assert.Equal(platform.position.x, Play.Player.transform.position.x, 1);
		// After one second the player must be a child of the platform, follow its x to one
		// decimal, and have moved more than 0.9 units.
		Assert.True(Math.Abs(Play.Player.transform.position.x - x) > 0.9f);
		// An enemy that rides it is let go when it leaves.
		Transform rat = GameObject.Find("rat").transform;
		rat.position = platform.position;
		Play.Do("wait 0.1");
		Assert.Same(platform, rat.parent);
		// Moving the rat back to its own spot at platform height must clear its parent.
		rat.position = new Vector3(L.Rat, L.PlatformHeight, 0);
		Play.Do("wait 0.1");
		Assert.Null(rat.parent);

		Transform box = GameObject.Find("BoxWater").transform;
		float min = box.position.x, max = min;
		// Over 330 frames the test records the smallest and largest x of the box. Each side of
		// L.BoxWater must be reached at a distance between 1 and 1.5 units.
		for (int i = 0; i < 330; i++) { Engine.Step(); min = Math.Min(min, box.position.x); max = Math.Max(max, box.position.x); }
		Assert.InRange(min, L.BoxWater - 1.5f, L.BoxWater - 1f);
		Assert.InRange(max, L.BoxWater + 1f, L.BoxWater + 1.5f);
	}

	[Fact]
	public void Job17_CheckpointIsTheRestartPointAndHalvesTheTime()
	{
		Play.Level();
		Play.PlaceAt(L.CheckPoint - 1);
		Play.Do("down RightArrow", "wait 0.5", "up RightArrow");
		Play.PlaceAt(L.Spikes);
		// Walks into the checkpoint the same way as the club pickup, then dies on the spikes and
		// restarts.
		Play.Do("wait 1.2", "click ButtonRestartLostLife", "wait 0.2");
		Assert.Equal(L.CheckPoint, Play.Player.transform.position.x, 1);
		// 50 is half of the 100 a fresh level shows (see Job20). Two seconds later the label must
		// read 48.
		Assert.Equal("50", Play.Label("TextTime"));
		Play.Do("wait 2");
		Assert.Equal("48", Play.Label("TextTime"));
	}

	[Fact]
	public void Job18_AtZeroSecondsThePlayerDies()
	{
		Play.Level();
		// Setting seconds to 3 makes the 3.1 second wait run past zero.
		Play.Get<Budilnik>("Budilnik").seconds = 3;
		Play.Do("wait 3.1");
		Assert.Equal("0", Play.Label("TextTime"));
		Assert.False(Play.Player.GetComponent<HatGuyBasicPlatformController>().enabled);
		Play.Do("wait 2.1");
		Assert.Equal("You lost a life !", Play.Label("TextEnd"));
	}

	[Theory]
	[InlineData(21, "white", false)]
	[InlineData(20, "yellow", false)]
	[InlineData(12, "yellow", false)]
	[InlineData(11, "red", true)]
	public void TimerTurnsYellowUnder20AndRedWithTicksUnder11(int seconds, string colour, bool ticks)
	{
		Play.Level();
		Play.Get<Budilnik>("Budilnik").seconds = seconds;
		// Stops after at most 70 frames, once the label shows seconds minus one. So the rows read
		// 20 as white, 19 and 11 as yellow, and 10 as red with timeTick present.
		for (int i = 0; i < 70 && Play.Label("TextTime") != (seconds - 1).ToString(); i++) Engine.Step();
		Color expected = colour == "red" ? Color.red : colour == "yellow" ? Color.yellow : Color.white;
		Assert.Equal(expected, Play.Get<UILabel>("TextTime").color);
		Assert.Equal(ticks, GameObject.Find("timeTick") != null);
	}

	// One life left is game over: the button then wipes progress and starts again at 1-1.
	[Theory]
	[InlineData(2, "You lost a life !", "WORLD 1 - 3")]
	[InlineData(1, "GAME OVER", "WORLD 1 - 1")]
	public void Job19_LostLifeOrGameOver(int lives, string text, string scene)
	{
		// Starts on WORLD 1 - 3 with a score of 500, with the level's own key set to 1 to show
		// whether progress is wiped.
		Play.Level("WORLD 1 - 3", lives, 500);
		PlayerPrefs.SetInt("WORLD 1 - 3", 1);
		Play.PlaceAt(L.Spikes);
		Play.Do("wait 1.2");
		Assert.Equal(text, Play.Label("TextEnd"));
		Assert.Equal((lives - 1).ToString(), Play.Label("TextLives"));
		Assert.True(Play.Get<AdMobPlugin>("_MAdMobPluginW").visible);
		Play.Do("click ButtonRestartLostLife", "wait 0.2");
		bool over = lives == 1;
		Assert.Equal(scene, Application.loadedLevelName);
		// With lives 2, lives become 1 and the score and key are kept on 1-3. With lives 1, lives
		// reset to 5 and the score and key to 0 on 1-1.
		Assert.Equal(over ? 5 : 1, PlayerPrefs.GetInt("NumPlayerLife"));
		Assert.Equal(over ? 0 : 500, PlayerPrefs.GetInt("NumPlayerScores"));
		Assert.Equal(over ? 0 : 1, PlayerPrefs.GetInt("WORLD 1 - 3"));
		Assert.Equal(L.Start, Play.Player.transform.position.x, 1);
		Assert.Equal("Player1", Play.Player.tag);
		Assert.False(LostLifeScreen);
		Assert.True(Play.Get<Camera>("CameraJoyst").enabled && Play.Get<Camera>("CameraGUIup").enabled);
		Assert.False(Play.Get<AdMobPlugin>("_MAdMobPluginW").visible);
	}

	[Theory]
	[InlineData("down P")]
	[InlineData("down Escape")]
	[InlineData("touch 1200 700 Began")]
	[InlineData("click ButtonPause")]
	public void Job20_PauseStopsTimeAndPlayResumes(string input)
	{
		Play.Level();
		Play.Do(input, "wait 1.5");
		Assert.Equal(0f, Time.timeScale);
		// With timeScale at 0 the 1.5 seconds never reach the timer, so it still reads 100.
		Assert.Equal("100", Play.Label("TextTime"));
		Assert.NotNull(GameObject.Find("TextPause"));
		Play.Do("click ButtonPlay", "wait 1.2");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameObject.Find("TextPause"));
		Assert.Equal("99", Play.Label("TextTime"));
		Assert.True(Play.Get<UICamera>("CameraJoyst").enabled);
	}

	[Theory]
	[InlineData("ButtonMenu", 3, 2)]
	[InlineData("ButtonMenu", 1, 1)]
	[InlineData("ButtonRestart", 3, 2)]
	[InlineData("ButtonRestart", 1, 1)]
	public void MenuAndRestartCostALifeButNeverTheLast(string button, int lives, int left)
	{
		Play.Level("WORLD 1 - 1", lives);
		// Standing short of the checkpoint makes a restart return to L.Start.
		Play.PlaceAt(L.CheckPoint - 2);
		Play.Do("down P", "wait 0.1", "click " + button, "wait 0.1");
		// Each button costs a life unless only one is left: 3 becomes 2, and 1 stays 1.
		Assert.Equal(left, PlayerPrefs.GetInt("NumPlayerLife"));
		Assert.Equal(1f, Time.timeScale);
		if (button == "ButtonMenu") Assert.Equal("menu", Application.loadedLevelName);
		else Assert.Equal(L.Start, Play.Player.transform.position.x, 1);
	}
}
