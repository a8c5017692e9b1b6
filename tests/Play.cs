// Drives the game through the host's scenes and commands, as a player would.
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	// A first run: nothing stored, the menu open.
	public static void Menu()
	{
		Engine.Reset();
		Scenes.Register();
		Engine.Load("menu");
		Engine.Step();
	}

	// A level opened with lives stored, as the menu leaves them.
	public static void Level(string name = "WORLD 1 - 1", int lives = 5, int score = 0)
	{
		Engine.Reset();
		Scenes.Register();
		PlayerPrefs.SetInt("NumPlayerLife", lives);
		PlayerPrefs.SetInt("NumPlayerScores", score);
		Engine.Load(name);
		Engine.Step();
	}

	public static void Do(params string[] commands) { foreach (string c in commands) Host.Execute(c); }
	public static GameObject Player { get { return Host.Player(); } }
	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static string Label(string name) { return Get<UILabel>(name).text; }

	// Puts the player down at x on the ground (or y), for the parts of the level far from the start.
	public static void PlaceAt(float x, float y = 0.05f)
	{
		Player.transform.position = new Vector3(x, y, 0);
		Player.rigidbody.velocity = Vector3.zero;
		Engine.Step();
	}
}
