// Level jobs 6-13, then the level's rules: the score padding of each scorer, a level without lives, the club kept.
using UnityEngine;
using Xunit;
using J = Scenes.Joystick;
using L = Scenes.Layout;

public class LevelTests
{
	/// <summary>
	/// GameObject.Find gives null for a name it cannot find, so this throws then.
	/// </summary>
	static float X(string name) { return GameObject.Find(name).transform.position.x; }
	static Vector3 Pos { get { return Play.Player.transform.position; } }
	/// <summary>
	/// The club counts as shown when the renderer of the object tagged "dubinka2" is on.
	/// </summary>
	static bool ClubShown { get { return GameObject.FindGameObjectWithTag("dubinka2").GetComponent<MeshRenderer>().enabled; } }
	/// <summary>
	/// For example, (100, 50) with "Began" gives "touch 100 50 Began".
	/// </summary>
	static string Touch(Vector2 at, string phase) { return "touch " + at.x + " " + at.y + " " + phase; }

	[Fact]
	public void Job6_StartPlacesPlayerShowsHudCameraFollows()
	{
		Play.Level(lives: 4, score: 1234);
		// The hero starts at L.Start, 0.05 up. Lives and the padded score come from the arguments,
		// and the clock starts at 100.
		Assert.Equal(new Vector3(L.Start, 0.05f, 0), Pos);
		Assert.Equal(("4", "001234", "100"), (Play.Label("TextLives"), Play.Label("TextScore"), Play.Label("TextTime")));
		Play.Do("wait 0.2");
		string typed = Play.Label("TextWorld");
		// At 0.2 s the world name is still being typed: a nonempty start of "WORLD 1 - 1" that is
		// shorter than its 11 characters.
		Assert.True(typed.Length > 0 && typed.Length < 11 && "WORLD 1 - 1".StartsWith(typed), typed);
		Play.Do("wait 1");
		// By 1.2 s one second has gone off the clock and the name is complete.
		Assert.Equal(("99", "WORLD 1 - 1"), (Play.Label("TextTime"), Play.Label("TextWorld")));
		Play.PlaceAt(40);
		Play.Do("wait 3");
		// With the hero placed at 40, the camera settles between x 44 and 46.
		Assert.InRange(X("Main Camera"), 44f, 46f);
	}

	[Fact]
	public void Job7_ArrowsOrLeftTouchWalkAndTurnWallStops()
	{
		Play.Level();
		Play.Do("down RightArrow", "wait 1", "up RightArrow");
		Assert.InRange(Pos.x, 3f, 4f);
		Play.Do(Touch(J.Left, "Began"), "wait 3", Touch(J.Left, "Ended"));
		// Held on the left joystick area, the hero faces left (y 270) and walks until the wall
		// stops it 0.5 to 1.5 units from L.Wall.
		Assert.Equal(270f, Play.Player.transform.eulerAngles.y, 1);
		Assert.InRange(Pos.x, L.Wall + 0.5f, L.Wall + 1.5f);
	}

	[Theory]
	[InlineData("down Z", "up Z")]
	[InlineData("touch 1180 100 Began", "touch 1180 100 Ended")]
	public void Job8_JumpByZOrTouch(string press, string release)
	{
		Play.Level();
		Play.Do(press, "wait 0.3");
		// The jump rises above 1.5 within 0.3 s; two seconds after release the hero is back at
		// 0.05.
		Assert.True(Pos.y > 1.5f);
		Play.Do(release, "wait 2");
		Assert.Equal(0.05f, Pos.y, 2);
	}

	[Fact]
	public void Job9_AppleThrownByCOrButtonCountDropsButtonHidesAtZero()
	{
		Play.Level();
		Play.Do("down C", "up C", "wait 0.1");
		// One throw takes the count from 3 to 2, and the apple lands to the right of x 1.
		Assert.Equal("2", Play.Label("TextApple"));
		Assert.True(X("apple(Clone)") > 1f);
		// Two touches 0.6 s apart spend the last two apples. At 0 the button is gone and C throws
		// nothing.
		Play.Do("wait 0.5", Touch(J.Apple, "Began"), "wait 0.6", Touch(J.Apple, "Began"), "wait 0.6");
		Assert.Equal("0", Play.Label("TextApple"));
		Assert.Null(GameObject.Find("AppleButton"));
		Play.Do("down C", "up C", "wait 0.6");
		Assert.Equal("0", Play.Label("TextApple"));
	}

	[Fact]
	public void Job10_ClubAdds1000ShowsFightButtonXHitsRat()
	{
		Play.Level();
		Play.PlaceAt(L.Club);
		// Taking the club adds 1000 and shows both the club and the fight button.
		Assert.Equal("001000", Play.Label("TextScore"));
		Assert.True(ClubShown);
		Assert.NotNull(GameObject.Find("FightButton"));
		Play.PlaceAt(X("rat") - 1.5f, L.PlatformHeight + 0.05f);
		Play.Do("down X", "up X", "wait 0.5");
		// One swing of X leaves the rat's kolvoLive at 1; Job13 needs two stomps for it.
		Assert.Equal(1, Play.Get<AIenemyRat1>("rat").kolvoLive);
	}

	[Fact]
	public void Job11_CoinAppleAndHeartPickupsCount()
	{
		Play.Level();
		Play.Do("down RightArrow", "wait 1.5", "up RightArrow", "wait 1");
		Assert.Null(GameObject.Find("moneta"));
		// 1.5 s of walking right collects the coin and one apple, which makes 4.
		Assert.Equal(("1", "4"), (Play.Label("TextMoneta"), Play.Label("TextApple")));
		Assert.Equal("1", Play.Get<TextMesh>("textLives").text);
	}

	[Fact]
	public void Job12_BoxHitFromBelowBreaksSendsCoinAdds50()
	{
		Play.Level();
		Play.PlaceAt(L.Box);
		// Jumping from under the box breaks it into debris for 50 points; the coin it sends is
		// counted a second later.
		Play.Do("down Z", "wait 0.3", "up Z");
		Assert.Null(GameObject.Find("box"));
		Assert.NotNull(GameObject.Find("BoxDebris(Clone)"));
		Assert.Equal("000050", Play.Label("TextScore"));
		Play.Do("wait 1");
		Assert.Equal("1", Play.Label("TextMoneta"));
	}

	// Each enemy hurts on touch (the held club takes it), patrols and turns back, and dies to its stomps.
	[Theory]
	[InlineData("rat", -1f, 0.65f, 1.3f, 2, "001200")]
	[InlineData("spider", -0.6f, 0.65f, 1.3f, 1, "001100")]
	[InlineData("raven", -0.7f, 1f, 3.4f, 1, "001200")]
	[InlineData("boar", -1f, 0.65f, 1.5f, 2, "001200")]
	[InlineData("bigBoar", -1.2f, 0.65f, 1.9f, 3, "001200")]
	public void Job13_EnemyHurtsPatrolsDiesToStompsAndScores(string name, float front, float y, float top, int stomps, string score)
	{
		Play.Level();
		Play.PlaceAt(L.Club);
		// Touching the enemy's front costs the held club.
		Play.PlaceAt(X(name) + front, y);
		Assert.False(ClubShown);
		Play.PlaceAt(L.Start);
		// min tracks the leftmost x reached and back the furthest return from it; a return of more
		// than 0.5 means the enemy turned.
		float min = X(name), back = 0;
		for (int i = 0; i < 240; i++)
		{
			Engine.Step();
			min = Mathf.Min(min, X(name));
			back = Mathf.Max(back, X(name) - min);
		}
		Assert.True(back > 0.5f, name + " did not turn back");
		for (int i = 0; i < stomps; i++)
		{
			// Each pass drops the hero onto the enemy from height top; the row's count of stomps
			// kills it.
			Play.PlaceAt(X(name), top);
			Play.Do("wait 1.3");
		}
		Assert.Null(GameObject.Find(name));
		// The score is 1000 for the club plus 200 per kill, or 100 for the spider; the rat gives
		// "001200".
		Assert.Equal(score, Play.Label("TextScore"));
	}

	// A spider killed by the club and hit by an apple before it goes scores once.
	[Fact]
	public void Job13_SpiderHitAgainWhileDyingScoresOnce()
	{
		Play.Level();
		Play.PlaceAt(L.Club);
		Play.PlaceAt(X("spider") - 0.8f, L.PlatformHeight + 0.05f);
		// The apple follows the swing by 0.05 s, while the spider is still dying; a total of 1000
		// + 100 shows it scored only once.
		Play.Do("down X", "up X", "wait 0.05", "down C", "up C", "wait 1.2");
		Assert.Null(GameObject.Find("spider"));
		Assert.Equal("001100", Play.Label("TextScore"));
	}

	// textScoreStart and the five scorers each pad the label themselves: six digits.
	[Theory]
	[InlineData("start", 7, "000007")]
	[InlineData("start", 1234567, "1234567")]
	[InlineData("rat", 99800, "100000")]
	[InlineData("spider", 9900, "010000")]
	[InlineData("raven", 0, "000200")]
	[InlineData("raven", 999800, "1000000")]
	[InlineData("box", 950, "001000")]
	[InlineData("club", 999000, "1000000")]
	public void Scorers_PadTheScoreLabel(string scorer, int stored, string shown)
	{
		Play.Level(score: stored);
		switch (scorer)
		{
			// The rat needs two hits to die, like its two stomps in Job13.
			case "rat": Play.Get<AIenemyRat1>("rat").GetHit(); Play.Get<AIenemyRat1>("rat").GetHit(); break;
			case "spider": Play.Get<AIenemySpider1>("spider").GetHit(); break;
			case "raven": Play.Get<Raven>("raven").GetHit(); break;
			case "box": Play.PlaceAt(L.Box); Play.Do("down Z", "wait 0.3"); break;
			case "club": Play.PlaceAt(L.Club); break;
		}
		// 99800 + 200 shows "100000" and 999000 + 1000 shows "1000000": at least six digits, more
		// when needed.
		Assert.Equal(shown, Play.Label("TextScore"));
	}

	[Fact]
	public void Level_WithoutLivesGoesToMenu()
	{
		Play.Level(lives: 0);
		// With no lives, the level sends the player back to the menu.
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void Club_KeptOnNextLevel()
	{
		Play.Level();
		Play.PlaceAt(L.Club);
		// The club taken in 1 - 1 still shows 0.05 s into 1 - 2, along with the fight button.
		Play.Do("load WORLD 1 - 2", "wait 0.05");
		Assert.True(ClubShown);
		Assert.NotNull(GameObject.Find("FightButton"));
	}
}
