// The host's part (the stand-in for Unity's player): loads "menu", runs the frame loop and takes typed commands,
// one a line, until input ends or the game quits. Tests can send the same commands through Host.Execute.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Order matters here: Reset comes first, then Register adds every scene name with its builder,
	/// and only then can Load find "menu". After that, every scene change goes through commands.
	/// </summary>
	public static void Main()
	{
		Engine.Reset();
		Scenes.Register();
		Engine.Load("menu");
		Console.WriteLine("Commands: click NAME | down KEY | up KEY | touch X Y PHASE | wait SECONDS | load SCENE | show");
		string line;
		// Engine.Quit is tested before ReadLine, so no further line is read once a command has
		// made the game quit. A null from ReadLine (end of input) also ends the loop.
		while (!Engine.Quit && (line = Console.ReadLine()) != null)
		{
			// An exception from one command is printed in full, and the loop goes on to the next
			// line.
			try { Execute(line); }
			catch (Exception e) { Console.WriteLine("error: " + e); }
		}
		if (Engine.Quit) Console.WriteLine("The game quit.");
	}

	public static void Execute(string line)
	{
		// A null separator array splits on any whitespace, and the count of 2 keeps everything
		// after the first word together. For example, "click Main Camera" gives "click" and "Main
		// Camera". A blank line gives no words and is ignored.
		string[] words = line.Trim().Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string rest = words.Length > 1 ? words[1].Trim() : "";
		// The command word is matched in any case, but the argument keeps its case, so object and
		// scene names must be typed exactly.
		switch (words[0].ToLowerInvariant())
		{
			case "click":
				// The name is looked up among active objects only. Because of DontRequireReceiver,
				// an object with no OnClick method is not an error.
				GameObject target = GameObject.Find(rest);
				if (target == null) Console.WriteLine("no active object called " + rest);
				else target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				break;
			case "down":
			case "up":
				KeyCode key;
				// Key names are parsed without regard to case, so "rightarrow" and "RightArrow"
				// both work.
				if (!Enum.TryParse(rest, true, out key)) Console.WriteLine("no key called " + rest + " (RightArrow, LeftArrow, Z, X, C, P, Escape ...)");
				else if (words[0].ToLowerInvariant() == "down") Engine.KeyDown(key);
				else Engine.KeyUp(key);
				break;
			case "touch":
				// The command needs exactly three fields. For example, "touch 300 100 Began"
				// becomes the point (300, 100) with TouchPhase.Began, and any other count prints
				// the usage line.
				string[] t = rest.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				float x, y;
				TouchPhase phase;
				if (t.Length != 3 || !Number(t[0], out x) || !Number(t[1], out y) || !Enum.TryParse(t[2], true, out phase))
					Console.WriteLine("touch X Y PHASE, e.g. touch 300 100 Began (phases: Began, Moved, Stationary, Ended, Canceled)");
				else Engine.Touch(new Vector2(x, y), phase);
				break;
			case "wait":
				float seconds;
				if (!Number(rest, out seconds)) Console.WriteLine("wait SECONDS, e.g. wait 1.5");
				else Engine.Run(seconds);
				break;
			case "load":
				// Only the names Register added are accepted: the 32 levels, "menu" and
				// "Equipment". Any other name is reported, and Engine.Load is not called.
				if (Array.IndexOf(Scenes.Levels, rest) < 0 && rest != "menu" && rest != "Equipment")
					Console.WriteLine("no scene called " + rest + " (menu, WORLD 1 - 1 ... WORLD 8 - 4, Equipment)");
				else Engine.Load(rest);
				break;
			case "show": Console.Write(Show()); break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
	}

	/// <summary>
	/// The invariant culture makes "1.5" parse the same on every system locale. NumberStyles.Float
	/// also allows a sign, an exponent and surrounding whitespace.
	/// </summary>
	static bool Number(string s, out float value) { return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value); }

	// The player: the newest active object called Player1 (a dead one stays a few seconds after a new one comes).
	public static GameObject Player()
	{
		GameObject found = null;
		// Each match overwrites found, so the last matching object in Engine.Objects order is the
		// one returned.
		foreach (GameObject go in Engine.Objects) if (go.name == "Player1" && go.activeInHierarchy) found = go;
		return found;
	}

	// The scene, the time scale, the player, the active labels, the sounds playing, the ad banner, the cameras on.
	public static string Show()
	{
		StringBuilder text = new StringBuilder();
		text.AppendLine("scene: " + Application.loadedLevelName + "   timeScale: " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		GameObject player = Player();
		if (player == null) text.AppendLine("player: none");
		else
		{
			Vector3 p = player.transform.position;
			text.AppendLine(string.Format(CultureInfo.InvariantCulture, "player: ({0:F2}, {1:F2}, {2:F2}) tag {3}", p.x, p.y, p.z, player.tag));
		}
		List<string> sounds = new List<string>(), cameras = new List<string>();
		bool banner = false;
		foreach (GameObject go in Engine.Objects)
		{
			// Inactive objects add nothing. An active one can add up to three text lines and also
			// count toward sounds, the banner and cameras.
			if (!go.activeInHierarchy) continue;
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled) text.AppendLine("  " + go.name + ": " + label.text);
			TextMesh mesh = go.GetComponent<TextMesh>();
			// Unlike UILabel and GUIText, a TextMesh is listed without checking whether it is
			// enabled.
			if (mesh != null) text.AppendLine("  " + go.name + ": " + mesh.text);
			GUIText gui = go.GetComponent<GUIText>();
			if (gui != null && gui.enabled) text.AppendLine("  " + go.name + ": " + gui.text);
			AudioSource audio = go.GetComponent<AudioSource>();
			if (audio != null && audio.isPlaying) sounds.Add(go.name);
			AdMobPlugin ad = go.GetComponent<AdMobPlugin>();
			if (ad != null && ad.visible) banner = true;
			Camera camera = go.GetComponent<Camera>();
			if (camera != null && camera.enabled) cameras.Add(go.name);
		}
		text.AppendLine("sounds: " + string.Join(", ", sounds));
		text.AppendLine("ad banner: " + (banner ? "shown" : "hidden"));
		text.AppendLine("cameras: " + string.Join(", ", cameras));
		return text.ToString();
	}
}
