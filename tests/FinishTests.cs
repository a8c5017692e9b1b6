// Jobs 21-27 (finish, finish screen, extra life, scenery, real-time animation, equipment, sounds) and their rules.
using System;
using UnityEngine;
using Xunit;
using L = Scenes.Layout;

public class FinishTests
{
	// Opens the level and walks into the finish; returns once it has taken the player.
	static GameObject Finish(string level = "WORLD 1 - 1", int score = 0)
	{
		// Five lives are passed in, and Job15 checks that they are still stored after the hero
		// walks off.
		Play.Level(level, 5, score);
		// Starting two units before the finish lets the held right arrow reach it within the step
		// cap below.
		Play.PlaceAt(L.Finish - 2);
		Play.Do("down RightArrow");
		// The finish shows as the hero's tag leaving "Player1". The 120 steps cap the wait, so a
		// missed finish ends the loop instead of running on.
		for (int i = 0; i < 120 && Play.Player.tag == "Player1"; i++) Engine.Step();
		// The key is let go after the finish, so what the hero does next is not driven by a held
		// arrow.
		Play.Do("up RightArrow");
		return Play.Player;
	}

	static bool Exists(string name) { return GameObject.Find(name) != null; }

	[Fact]
	public void Job21_FinishUnlocksStopsTheClockAndTheHeroTurnsJumpsAndWalksOff()
	{
		GameObject hero = Finish();
		// The clock as it reads right after the finish; the last check compares against it to show
		// the clock stopped.
		string time = Play.Label("TextTime");
		// The value 1 under the next level's name is the unlock, as the theory below checks for
		// every level.
		Assert.Equal(1, PlayerPrefs.GetInt("WORLD 1 - 2"));
		// With the controller switched off, the turning, jumping and walking checked below are not
		// caused by input.
		Assert.False(hero.GetComponent<HatGuyBasicPlatformController>().enabled);
		// The finish camera must not appear before 0.9 s and must be there by 1.1 s, which
		// brackets its delay.
		Play.Do("wait 0.9");
		Assert.False(Exists("FinishCamera(Clone)"));
		Play.Do("wait 0.2");
		Assert.True(Exists("FinishCamera(Clone)"));
		float x = hero.transform.position.x, top = 0;
		bool turned = false, jumpAtTop = false;
		for (int i = 0; i < 150; i++)
		{
			Engine.Step();
			// jumpAtTop is rewritten each time a new height is reached, so after the loop it tells
			// whether "jump" was playing at the step of the peak.
			if (hero.transform.position.y > top) jumpAtTop = hero.animation.IsPlaying("jump");
			top = Math.Max(top, hero.transform.position.y);
			// The hero counts as turned if its y rotation is within 5 degrees of 180 at any step.
			turned |= Math.Abs(hero.transform.eulerAngles.y - 180) < 5;
		}
		Assert.True(turned);
		Assert.True(top > 1 && jumpAtTop);
		// Walking off means ending more than one unit to the right of where the loop began.
		Assert.True(hero.transform.position.x > x + 1);
		Assert.Equal(time, Play.Label("TextTime"));
	}

	// The hero walks off the ground's end onto the deathCube and is gone; no life is lost, the finish screen goes on.
	[Fact]
	public void Job15_DeathCubeTakesTheHeroWhoWalksOffAfterTheFinish()
	{
		GameObject hero = Finish();
		Vector3 last = hero.transform.position;
		// last keeps the position from before each step, because the step that takes the hero
		// leaves nothing to read. The loop ends once hero compares equal to null.
		for (int i = 0; i < 600 && hero != null; i++) { last = hero.transform.position; Engine.Step(); }
		Assert.True(hero == null);
		// The hero passed the ground's end (L.End) and dropped below -1 before it was taken.
		Assert.True(last.x > L.End && last.y < -1);
		Assert.Null(Play.Player);
		Assert.Equal(5, PlayerPrefs.GetInt("NumPlayerLife"));
		// TextEnd is absent and the finish screen's LabelS2C is present.
		Assert.False(Exists("TextEnd"));
		Assert.True(Exists("LabelS2C"));
	}

	[Theory]
	[InlineData("WORLD 1 - 2", "WORLD 1 - 3")]
	[InlineData("WORLD 1 - 4", "WORLD 2 - 1")]
	[InlineData("WORLD 2 - 1", null)]
	public void FinishUnlocksOnlyTheNextLevelInWorld1(string level, string next)
	{
		Finish(level);
		// Every level key reads 0 except the next one. So 1 - 4 opens 2 - 1, finishing 2 - 1 opens
		// nothing, and the level just played does not mark itself.
		foreach (string name in Scenes.Levels) Assert.Equal(name == next ? 1 : 0, PlayerPrefs.GetInt(name));
	}

	[Fact]
	public void Job22_FinishScreenCountsDownStoresTheScoreAndGoesToTheMenu()
	{
		// A score of 500 is carried in, so the stored total must exceed it once the tallies are
		// added.
		Finish("WORLD 1 - 1", 500);
		Play.Do("wait 1.1");
		// At 1.1 s the time tally still shows 100 and the ad is up; four seconds later the tally
		// is counting down, somewhere between 1 and 99.
		Assert.Equal("100", Play.Label("TextTimeC"));
		Assert.True(Play.Get<AdMobPlugin>("_MAdMobPluginW").visible);
		Play.Do("wait 4");
		Assert.InRange(int.Parse(Play.Label("TextTimeC")), 1, 99);
		Play.Do("wait 3");
		// By 8.1 s after the finish, every tally has been emptied into the score.
		foreach (string tally in new[] { "TextAppleC", "TextMonetaC", "TextTimeC" }) Assert.Equal("0", Play.Label(tally));
		int final = PlayerPrefs.GetInt("NumPlayerScores");
		Assert.True(final > 1500);
		// The "000000" format pads to six digits but never cuts, so 1790 shows as "001790".
		Assert.Equal(final.ToString("000000"), Play.Label("LabelS2C"));
		Play.Do("click ButtonMenuC", "wait 0.1");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	// What the HUD shows when the finish screen opens: score + 10 x each apple, coin and second, counted up.
	[Theory]
	[InlineData(500, 3, 5, 20, "000780")]
	[InlineData(999990, 0, 1, 1, "1000010")]
	public void FinalScoreIsScorePlusTenPerAppleCoinAndSecond(int score, int apples, int coins, int seconds, string shown)
	{
		// First row: 500 + 10 × (3 + 5 + 20) = 780, shown as "000780". Second row: 999990 + 10 ×
		// (0 + 1 + 1) = 1000010, seven digits because the padding does not cut.
		Finish("WORLD 1 - 1", score);
		// The HUD labels are overwritten right after the finish, before the finish screen reads
		// them about a second later.
		Play.Get<UILabel>("TextApple").text = apples.ToString();
		Play.Get<UILabel>("TextMoneta").text = coins.ToString();
		Play.Get<UILabel>("TextTime").text = seconds.ToString();
		Play.Do("wait 2.1");
		// At 2.1 s the count-up has not reached the total and still shows six digits, even in the
		// row whose end value has seven.
		Assert.NotEqual(shown, Play.Label("LabelS2C"));
		Assert.Equal(6, Play.Label("LabelS2C").Length);
		Play.Do("wait 2");
		Assert.Equal(shown, Play.Label("LabelS2C"));
		Assert.Equal(int.Parse(shown), PlayerPrefs.GetInt("NumPlayerScores"));
	}

	// Next loads the next level, across a world's end; the last level has none. Restart reloads.
	[Theory]
	[InlineData("WORLD 1 - 4", "ButtonPlayC", "WORLD 2 - 1", true)]
	[InlineData("WORLD 7 - 4", "ButtonPlayC", "WORLD 8 - 1", true)]
	[InlineData("WORLD 8 - 4", "ButtonPlayC", "WORLD 8 - 4", false)]
	[InlineData("WORLD 2 - 3", "ButtonRestartC", "WORLD 2 - 3", true)]
	public void FinishButtonsLoadTheNextLevelOrTheSameAgain(string level, string button, string scene, bool loads)
	{
		Finish(level);
		// The 1.1 s wait lets the finish screen and its buttons appear before the click.
		Play.Do("wait 1.1", "click " + button, "wait 0.1");
		Assert.Equal(scene, Application.loadedLevelName);
		// A loaded level brings a hero tagged "Player1". After 8 - 4 there is no next level, so
		// the scene stays and the finished hero keeps its changed tag.
		Assert.Equal(loads, Play.Player.tag == "Player1");
	}

	[Theory]
	[InlineData(99999, 3, "099999")]
	[InlineData(100000, 4, "000000")]
	[InlineData(250000, 4, "150000")]
	public void Job23_HundredThousandPointsBecomeOneMoreLife(int score, int lives, string shown)
	{
		Play.Level("WORLD 1 - 1", 3, score);
		Play.Do("wait 10.5");
		// 99999 stays below the mark. 100000 becomes one more life and 0 points. 250000 becomes
		// one life and 150000 points, not two lives, within this wait.
		Assert.Equal(lives.ToString(), Play.Label("TextLives"));
		Assert.Equal(lives, PlayerPrefs.GetInt("NumPlayerLife"));
		Assert.Equal(shown, Play.Label("TextScore"));
		Assert.Equal(int.Parse(shown), PlayerPrefs.GetInt("NumPlayerScores"));
	}

	[Fact]
	public void Job24_SceneryMovesAndEffectsComeAndGo()
	{
		Play.Menu();
		Play.Do("wait 1.5");
		Transform cloud = GameObject.Find("Cloud(Clone)").transform;
		float cloudX = cloud.position.x;
		Play.Do("wait 0.5");
		// The cloud drifts left during the half second.
		Assert.True(cloud.position.x < cloudX);
		// After 2 s in the menu the background's texture offset is 0.01, checked to three
		// decimals.
		Assert.Equal(0.01f, GameObject.Find("background").renderer.material.mainTextureOffset.x, 3);
		Assert.Equal(2f, GameObject.Find("Arrow").transform.position.x, 1);
		// The label reads 60 frames and the 1280 × 720 screen that the pixel checks at the end
		// also assume.
		Assert.Equal("60.00 FPS   1280  720", GameObject.Find("HUDFPS").guiText.text);
		Play.Do("click ButtonStart", "wait 0.1");
		// The button effect appears on the start click and is gone 4.5 s later, as are the clouds.
		Assert.True(Exists("ButtonFX(Clone)"));
		Play.Do("wait 4.5");
		Assert.False(Exists("ButtonFX(Clone)"));
		Assert.False(Exists("Cloud(Clone)"));

		Play.Level();
		// The parallax offset, the camera and the water are read before walking, so the checks
		// below compare how far each has moved.
		Vector2 scrolled = ThinksquirrelSoftware.Thinkscroller.Parallax.offset;
		Transform view = GameObject.Find("Main Camera").transform;
		float viewX = view.position.x;
		Vector2 water = GameObject.Find("WaterMove").renderer.material.mainTextureOffset;
		Play.Do("down RightArrow", "wait 2");
		Assert.True(Exists("PlusScore1000(Clone)"));
		Play.Do("wait 1.2");
		Assert.False(Exists("PlusScore1000(Clone)"));
		Assert.True(view.position.x > viewX + 1);
		// The parallax offset moves exactly as far as the camera, to two decimals.
		Assert.Equal(view.position.x - viewX, ThinksquirrelSoftware.Thinkscroller.Parallax.offset.x - scrolled.x, 2);
		// ParallaxN's texture offset is the camera's x divided by 200; a camera at x 40 gives 0.2.
		Assert.Equal(view.position.x / 200, GameObject.Find("ParallaxN").renderer.material.mainTextureOffset.x, 3);
		Assert.NotEqual(water, GameObject.Find("WaterMove").renderer.material.mainTextureOffset);
		Camera joystick = Play.Get<Camera>("CameraJoyst"), hud = Play.Get<Camera>("CameraGUIup");
		Vector3 pause = joystick.WorldToScreenPoint(GameObject.Find("ButtonPause").transform.position);
		Vector3 corner = hud.WorldToScreenPoint(GameObject.Find("GUIposition").transform.position);
		// In screen pixels the pause button sits at the top right and GUIposition at the top-left
		// edge.
		Assert.True(pause.x > 1150 && pause.y > 600);
		Assert.True(corner.x < 20 && corner.y > 700);
	}

	[Fact]
	public void Job25_AnimationPlaysInRealTimeWhilePaused()
	{
		Play.Level();
		// P pauses, which the next checks show as Time.timeScale 0.
		Play.Do("down P", "wait 0.1");
		GameObject pause = GameObject.Find("PauseCamera(Clone)");
		pause.GetComponent<EQEQAnimationManager>().PlayAnimation("PauseShow");
		Play.Do("wait 0.25");
		AnimationState state = pause.animation["PauseShow"];
		Assert.Equal(0f, Time.timeScale);
		// 0.25 s later the clip is about halfway, so it advanced with real time while game time
		// stood still; by 0.55 s it has ended.
		Assert.InRange(state.normalizedTime, 0.4f, 0.6f);
		Assert.True(state.enabled);
		Play.Do("wait 0.3");
		Assert.False(state.enabled);
	}

	[Fact]
	public void Job26_EquipmentEquipsSwapsAndShowsModels()
	{
		Play.Menu();
		Play.Do("load Equipment", "wait 0.1");
		// The default gear is a sword and shield, with the sword model hung under AttachWeapon.
		Assert.Equal("Sword", Play.Label("LabelWeapon"));
		Assert.Equal("Shield", Play.Label("LabelShield"));
		Transform weaponPoint = GameObject.Find("AttachWeapon").transform;
		Assert.Equal("SwordModel(Clone)", weaponPoint.GetChild(0).name);
		// Taking the storage item, dropping it on the weapon slot and clicking storage again swaps
		// the two items, and the model follows.
		Play.Do("click StorageSlot0", "click SlotWeapon", "click StorageSlot0", "wait 0.1");
		Assert.Equal("Axe", Play.Label("LabelWeapon"));
		Assert.Equal("Sword", Play.Label("LabelStorage0"));
		Assert.Equal("AxeModel(Clone)", weaponPoint.GetChild(0).name);
		// The sword held over the boots slot stays on the cursor, and the boots stay on.
		Play.Do("click StorageSlot1", "click SlotBoots", "click StorageSlot0", "click SlotBoots", "wait 0.1");
		Assert.Equal("Boots", Play.Label("LabelBoots"));
		Assert.Equal("Sword", UIItemSlot.draggedItem.name);
		Assert.Equal("BootsModel(Clone)", GameObject.Find("AttachBoots").transform.GetChild(0).name);

		InvEquipment worn = Play.Get<InvEquipment>("Character");
		InvBaseItem.Slot[] slots = (InvBaseItem.Slot[])Enum.GetValues(typeof(InvBaseItem.Slot));
		// Each slot's item is recorded before the random equip.
		InvGameItem[] before = Array.ConvertAll(slots, s => worn.GetItem(s));
		Play.Do("click ButtonEquipRandom");
		// Assert.Single with a predicate passes only if exactly one slot holds a different item
		// afterwards.
		Assert.Single(slots, s => worn.GetItem(s) != before[Array.IndexOf(slots, s)]);
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(1, false)]
	public void Job27_JumpSoundPlaysUnlessSoundIsOff(int soundOff, bool plays)
	{
		Play.Level();
		// soundT is set after the level loads; 1 means off, as the settings test stores it.
		PlayerPrefs.SetInt("soundT", soundOff);
		Play.Do("down Z", "wait 0.1");
		GameObject sound = GameObject.Find("jump");
		// The sound counts only if a "jump" object exists, its source is playing and its clip is
		// named "jump".
		Assert.Equal(plays, sound != null && sound.audio.isPlaying && sound.audio.clip.name == "jump");
	}
}
