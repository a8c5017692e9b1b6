// The host's part (the stand-in for Unity's scene loading): registers the game's scenes in build order and builds
// each one from the game's own classes, with the names, tags, fields, children, clips and animation events its
// scripts look for. Art and sound are blank placeholders. No scene files are read or written.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	// The 32 levels, "WORLD 1 - 1" ... "WORLD 8 - 4", between "menu" (index 0) and "Equipment" (index 33).
	public static readonly string[] Levels = LevelNames();

	/// <summary>
	/// The order of AddScene calls sets the build order: "menu" first, then the 32 levels, then
	/// "Equipment".
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("menu", BuildMenu);
		foreach (string level in Levels)
		{
			// Each lambda captures its own copy of the level name, so every scene builds the level
			// it was registered under.
			string name = level;
			Engine.AddScene(name, () => BuildLevel(name));
		}
		Engine.AddScene("Equipment", BuildEquipment);
	}

	static string[] LevelNames()
	{
		List<string> names = new List<string>();
		// World-major order gives "WORLD 1 - 1", "WORLD 1 - 2", ... "WORLD 8 - 4": 8 × 4 = 32
		// names.
		for (int world = 1; world <= 8; world++)
			for (int level = 1; level <= 4; level++) names.Add("WORLD " + world + " - " + level);
		return names.ToArray();
	}

	// GameManager.TimeForLevel: 100, 110, 120, 130 seconds for the four levels of a world.
	public static int LevelTime(string level) { return 90 + 10 * (level[level.Length - 1] - '0'); }

	// Where the level's objects lie, on x (ground top at y = 0, everything at z = 0). Walking right from the start
	// meets them in this order; "From/To" are the ends of a raised platform or of a pit.
	public static class Layout
	{
		public const float Wall = -3f;                    // colliderCam, the left wall HatGuyCameraFollow puts in
		public const float Start = 0f;                    // the start point (the player's feet at y 0.05)
		public const float Coin = 2f;                     // "moneta", at y 0.8
		public const float ApplePickup = 3.5f;            // "applePickup", up at y 8.5 where appleGUI passes
		public const float Heart = 5f;
		public const float Club = 7f;                     // the club pickup ("dubinka")
		public const float Box = 9.5f;                    // overhead, its bottom at y 2.6: jump under it
		public const float CheckPoint = 12f;              // "CheckPoint2"
		public const float RatFrom = 14.5f, RatTo = 18.5f, Rat = 17f;            // platforms 0.6 high
		public const float SpiderFrom = 21f, SpiderTo = 25f, Spider = 23.5f;
		public const float RavenWallLeft = 27f, RavenWallRight = 31.5f, Raven = 29.5f;   // flies at y 2.4
		public const float BoarFrom = 34f, BoarTo = 38.5f, Boar = 36f;           // a low wall at its right end
		public const float BigBoarFrom = 41f, BigBoarTo = 46f, BigBoar = 43.5f;
		public const float Bridge = 49.5f;                // 3 wide, top at y 1.2
		public const float MovingPlatform = 58f;          // "CaveMoveW", top at y 2.4, moves 5 either way
		public const float BoxWater = 67.5f;              // at y 2.7, "LimiterWater" 2 either side
		public const float Spikes = 72f;                  // "Kolia"
		public const float WaterFrom = 76.5f, WaterTo = 79f;                     // pit with "WaterMove"
		public const float Stalactites = 83f;             // "spawnStalaktit", at y 7
		public const float Finish = 91f;                  // "FinishTo"
		public const float End = 96f;                     // the ground ends; "deathCube" lies below, 4 wide from here
		public const float PlatformHeight = 0.6f;
	}

	// Where NGUIjoystick's buttons are on the screen (pixels, 1280 x 720): touch near them.
	public static class Joystick
	{
		public static readonly Vector2 Left = new Vector2(100, 100), Right = new Vector2(300, 100);
		public static readonly Vector2 Jump = new Vector2(1180, 100), Apple = new Vector2(1040, 100), Fight = new Vector2(1180, 250);
	}

	// ---------------------------------------------------------------- helpers

	static GameObject Obj(string name, Vector3 position, Transform parent = null)
	{
		// The parent is set before localPosition, so the position is relative to that parent. With
		// no parent, it is simply the world position.
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = position;
		return go;
	}

	/// <summary>
	/// This overload puts the object at z = 0, the depth every level object uses.
	/// </summary>
	static GameObject Obj(string name, float x, float y, Transform parent = null) { return Obj(name, new Vector3(x, y, 0), parent); }

	static MeshRenderer Art(GameObject go) { return go.AddComponent<MeshRenderer>(); }

	/// <summary>
	/// center is an offset in the object's local space, not a world position. A trigger box reports
	/// overlaps instead of blocking movement.
	/// </summary>
	static BoxCollider Box(GameObject go, Vector3 size, Vector3 center, bool trigger = false)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.center = center;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// A kinematic body is moved only by scripts, not by physics. With gravity off, a body stays at
	/// its height unless a script moves it.
	/// </summary>
	static Rigidbody Body(GameObject go, bool kinematic = false, bool gravity = true)
	{
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.isKinematic = kinematic;
		body.useGravity = gravity;
		return body;
	}

	static AudioClip Sound(string name, float length)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		clip.length = length;
		return clip;
	}

	static AudioSource Audio(GameObject go, string clip, float length, bool loop = false)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = Sound(clip, length);
		source.loop = loop;
		return source;
	}

	static AnimationClip Clip(string name, float length, WrapMode mode = WrapMode.Once)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		clip.length = length;
		clip.wrapMode = mode;
		return clip;
	}

	/// <summary>
	/// The same clip is returned, so calls can nest. At the given time, the named function is sent
	/// to the scripts on the animated object.
	/// </summary>
	static AnimationClip Event(AnimationClip clip, float time, string function)
	{
		AnimationEvent e = new AnimationEvent();
		e.time = time;
		e.functionName = function;
		clip.AddEvent(e);
		return clip;
	}

	// An enemy's hit or death clip: LiveFalse as it starts, LiveTrue at its end.
	static AnimationClip HitClip(string name, float length)
	{
		// The inner call adds LiveFalse at 0 s and the outer call adds LiveTrue at the clip's
		// length. HitClip("death", 1f) therefore fires at 0 s and at 1 s.
		return Event(Event(Clip(name, length), 0f, "LiveFalse"), length, "LiveTrue");
	}

	static Animation Anim(GameObject go, params AnimationClip[] clips)
	{
		Animation animation = go.AddComponent<Animation>();
		// Each clip is added under its own name, so scripts can play it by that name, for example
		// "walk" or "Die".
		foreach (AnimationClip clip in clips) animation.AddClip(clip, clip.name);
		return animation;
	}

	static UILabel Label(string name, string text, Vector3 position, Transform parent)
	{
		UILabel label = Obj(name, position, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static Camera Cam(GameObject go, float size = 1f)
	{
		Camera camera = go.AddComponent<Camera>();
		camera.orthographicSize = size;
		return camera;
	}

	// An effect that removes itself after a second.
	static Transform Fx(string name)
	{
		GameObject fx = Engine.Prefab(name);
		Art(fx);
		fx.AddComponent<AUTODestroyFx>();
		return fx.transform;
	}

	// The "+points" text that rises from what scored.
	static Transform PlusScore(int points)
	{
		// The point value is part of the prefab name, so PlusScore(50) and PlusScore(1000) are
		// separate objects ("PlusScore50" showing "+50"). Destroy is given a destroyTime of 1.
		GameObject plus = Engine.Prefab("PlusScore" + points);
		plus.AddComponent<TextMesh>().text = "+" + points;
		plus.AddComponent<Destroy>().destroyTime = 1f;
		return plus.transform;
	}

	/// <summary>
	/// Called in both the menu and every level. The object carries the looping 60 s "music" source,
	/// and every AudioManager clip field is filled with a named placeholder clip of its own length.
	/// </summary>
	static void AudioManagerObject()
	{
		GameObject go = new GameObject("_AudioManager");
		Audio(go, "music", 60f, true);
		AudioManager manager = go.AddComponent<AudioManager>();
		manager.pickupCoin = Sound("pickupCoin", 0.3f);
		manager.fight = Sound("fight", 0.3f);
		manager.pickupFire = Sound("pickupFire", 0.3f);
		manager.destroyBox = Sound("destroyBox", 0.5f);
		manager.povrezdenie = Sound("povrezdenie", 0.5f);
		manager.jump = Sound("jump", 0.3f);
		manager.shoot = Sound("shoot", 0.3f);
		manager.kaban = Sound("kaban", 0.5f);
		manager.killSpider = Sound("killSpider", 0.4f);
		manager.checkpoint = Sound("checkpoint", 0.6f);
		manager.heartPickup = Sound("heartPickup", 0.4f);
		manager.FanFan = Sound("FanFan", 2f);
		manager.killRat = Sound("killRat", 0.4f);
		manager.timeTick = Sound("timeTick", 0.2f);
		manager.timeEnd = Sound("timeEnd", 1f);
		manager.pageRip = Sound("pageRip", 0.4f);
	}

	// ---------------------------------------------------------------- menu

	public static void BuildMenu()
	{
		// The menu camera lays the buttons out (NGUImenuPosition), starts the ad (adm) and plays LevelAnim2 while
		// a level loads. Made before MAdMobPlugin, so that adm's OnDestroy still finds it when the scene goes.
		GameObject menuCamera = Obj("MenuCamera", Vector3.zero);
		// This camera is kept for two uses: NGUImenuPosition's cameraM, and ScreenToWorldPoint
		// when placing the level buttons.
		Camera camera = Cam(menuCamera);
		menuCamera.AddComponent<UICamera>();
		menuCamera.AddComponent<adm>();
		Anim(menuCamera, Clip("LevelAnim2", 1f));
		AudioManagerObject();
		new GameObject("MAdMobPlugin").AddComponent<AdMobPlugin>();
		new GameObject("GMPL").AddComponent<GMPL>();

		// The pages buttonStart and buttonBackWorld switch: the world page, the level page, the 3D background.
		GameObject worldPage = Obj("CameraWorld", Vector3.zero);
		Cam(worldPage);
		GameObject levelPage = Obj("CameraLevels", Vector3.zero);
		Cam(levelPage);
		GameObject background3D = Obj("Camera3D", new Vector3(0, 0, 10));
		// The 3D background camera sits at z = 10 with an orthographic size of 5, against 1 for
		// the page cameras.
		Cam(background3D, 5f);

		Transform buttonFx = Fx("ButtonFX");
		GameObject settings = Obj("SettingsButton", Vector3.zero);
		GameObject music = Obj("MusicButton", Vector3.zero);
		GameObject sound = Obj("SoundButton", Vector3.zero);
		settingsBtn settingsScript = settings.AddComponent<settingsBtn>();
		settingsScript.MusicButton = music.transform;
		settingsScript.SoundButton = sound.transform;
		music.AddComponent<settingsBtn>();
		sound.AddComponent<settingsBtn>();
		GameObject quit = Obj("QuitButton", Vector3.zero);
		quit.AddComponent<QuitBtn>();
		GameObject logo = Obj("Logo", Vector3.zero);
		Art(logo);

		// Arrows on the two pages; each shows a little effect when its page comes back (onEnablerButtons).
		GameObject[] choose = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// choose1 and choose3 (i = 0, 2) go on the world page; choose2 and choose4 go on the
			// level page.
			choose[i] = Obj("choose" + (i + 1), Vector3.zero, (i == 0 || i == 2) ? worldPage.transform : levelPage.transform);
			Art(choose[i]);
			choose[i].AddComponent<onEnablerButtons>().FX = buttonFx;
		}

		GameObject start = Obj("ButtonStart", new Vector3(0, 0, 1), worldPage.transform);
		buttonStart startScript = start.AddComponent<buttonStart>();
		startScript.cam1 = worldPage;
		startScript.cam2 = levelPage;
		startScript.cam3d = background3D;
		Label("LabelStart", "WORLD 1", new Vector3(0, 0, 0), start.transform);
		// The back buttons NGUImenuPosition places: ButtonBackWorld on the level page brings the world page back;
		// ButtonBack, its twin on the world page, keeps it.
		GameObject backOnWorlds = Obj("ButtonBack", Vector3.zero, worldPage.transform);
		GameObject backOnLevels = Obj("ButtonBackWorld", Vector3.zero, levelPage.transform);
		// Both back buttons get the same three cameras, so either one can switch the pages.
		foreach (GameObject back in new[] { backOnWorlds, backOnLevels })
		{
			buttonBackWorld backScript = back.AddComponent<buttonBackWorld>();
			backScript.cam1 = worldPage;
			backScript.cam2 = levelPage;
			backScript.cam3d = background3D;
		}

		// Every transform NGUImenuPosition moves has been built at this point, and each field is
		// filled right after AddComponent in the same build call.
		NGUImenuPosition layout = menuCamera.AddComponent<NGUImenuPosition>();
		layout.cameraM = camera;
		layout.SettingsButton = settings.transform;
		layout.MusicButton = music.transform;
		layout.SoundButton = sound.transform;
		layout.choose1 = choose[0].transform;
		layout.choose2 = choose[1].transform;
		layout.choose3 = choose[2].transform;
		layout.choose4 = choose[3].transform;
		layout.QuitButton = quit.transform;
		layout.backWorldButton = backOnWorlds.transform;
		layout.Logo = logo.transform;
		layout.backLevelsButton = backOnLevels.transform;

		// The loading bar and text the level buttons show while a level loads.
		GameObject loadingBar = Obj("LoadingBar", new Vector3(0, -0.5f, 1));
		// fillAmount starts at 0, so the bar begins empty.
		loadingBar.AddComponent<UISprite>().fillAmount = 0f;
		loadingBar.SetActive(false);
		GameObject loadingText = Label("TextLoading", "Loading...", new Vector3(0, -0.4f, 1), null).gameObject;
		loadingText.SetActive(false);

		// The level buttons of world 1. They stay clickable whichever page shows.
		for (int i = 1; i <= 4; i++)
		{
			// With i = 1 to 4, the x positions are 400, 640, 880 and 1120 pixels, all at y 400 and
			// depth 1, converted to world space through the menu camera.
			GameObject button = Obj("Button1_" + i, camera.ScreenToWorldPoint(new Vector3(160 + 240 * i, 400, 1)));
			Audio(button, "locked", 0.3f);
			buttonLevelStar level = button.AddComponent<buttonLevelStar>();
			level.camera1 = menuCamera;
			level.foreground = loadingBar;
			level.textloading = loadingText;
			level.label = Label("Label1_" + i, "1 - " + i, Vector3.zero, button.transform).transform;
			// Only levels 2 to 4 get a lock sprite; on level 1's button, zamok stays unset.
			if (i > 1)
			{
				GameObject lockSprite = Obj("Lock1_" + i, new Vector3(0, -0.1f, 0), button.transform);
				lockSprite.AddComponent<UISprite>();
				level.zamok = lockSprite.transform;
			}
		}

		// The 3D background: a scrolling plane and drifting clouds.
		GameObject background = Obj("background", new Vector3(0, 0, 10), background3D.transform);
		Art(background);
		background.AddComponent<Parallaxmenu>();
		GameObject cloud = Engine.Prefab("Cloud");
		Art(cloud);
		cloud.AddComponent<Cloud>();
		GameObject clouds = Obj("clouds", Vector3.zero, background3D.transform);
		CloudGenerator generator = clouds.AddComponent<CloudGenerator>();
		// Clouds spawn at local x 10, at y between 2 and 4, scale between 1 and 2 and speed
		// between 4 and 8, and end at x -10.
		generator.spawnPoint = Obj("CloudSpawn", new Vector3(10, 0, 0), clouds.transform).transform;
		generator.CloudPrefabs = new[] { cloud.transform };
		generator.minYposition = 2f;
		generator.maxYposition = 4f;
		generator.minScaleRange = 1f;
		generator.maxScaleRange = 2f;
		generator.minSpeed = 4f;
		generator.maxSpeed = 8f;
		generator.endXposition = -10f;

		Obj("Arrow", new Vector3(0, -2, 5)).AddComponent<Arrow>();
		GameObject fps = Obj("HUDFPS", Vector3.zero);
		fps.AddComponent<GUIText>();
		fps.AddComponent<HUDFPS>();

		// The level page is hidden last, after every child and reference to it is in place, so the
		// menu opens on the world page.
		levelPage.SetActive(false);
	}

	// ---------------------------------------------------------------- levels

	public static void BuildLevel(string levelName)
	{
		AudioManagerObject();
		new GameObject("_MAdMobPluginW").AddComponent<AdMobPlugin>();
		// y 0.05 is where the player's feet go, matching the 0.05 the player's capsule reaches
		// below them.
		GameObject startPoint = Obj("StartPoint", Layout.Start, 0.05f);

		// The main camera: HatGuyCameraFollow, and the 3D coin and apple icons riding on it.
		const float viewSize = 5f;
		// This is half the view width in world units: the view is 2 × 5 = 10 units tall, scaled by
		// the screen's aspect. At 1280 × 720, that is 640 × 10 / 720 ≈ 8.89, so minCameraX ≈ -3 +
		// 8.89 = 5.89 and the view's left edge lies on Layout.Wall.
		float halfView = Screen.width / 2f * (2f * viewSize / Screen.height);
		float minCameraX = Layout.Wall + halfView;     // puts colliderCam's wall at Layout.Wall
		GameObject mainCamera = Obj("Main Camera", new Vector3(minCameraX, 5.05f, -5));
		mainCamera.tag = "MainCamera";
		Camera mainCam = Cam(mainCamera, viewSize);
		GameObject wall = Engine.Prefab("colliderCam");
		// The wall is solid and 40 tall and 10 deep, so the player cannot get past or over it at
		// the left of the view.
		Box(wall, new Vector3(1, 40, 10), Vector3.zero);

		// The HUD: CameraGUIup and its labels.
		GameObject guiUp = Obj("CameraGUIup", new Vector3(0, 100, 0));
		Camera guiCamera = Cam(guiUp);
		GameObject anchor = Obj("GUIposition", Vector3.zero, guiUp.transform);
		anchor.AddComponent<GUIposition>().camerap = guiCamera;
		UILabel score = Label("TextScore", "0", new Vector3(0.3f, -0.1f, 0), anchor.transform);
		Audio(score.gameObject, "scoreCount", 0.1f, true);
		score.gameObject.AddComponent<textScoreStart>().Heart = Fx("HeartFX");
		UILabel lives = Label("TextLives", "0", new Vector3(1.2f, -0.1f, 0), anchor.transform);
		// Two life scripts share the one label object, and the "TextLivesPulse" clip sits on it
		// too.
		lives.gameObject.AddComponent<TextLivess>();
		lives.gameObject.AddComponent<NumLifesText>();
		Anim(lives.gameObject, Clip("TextLivesPulse", 0.5f));
		UILabel time = Label("TextTime", "0", new Vector3(1.8f, -0.1f, 0), anchor.transform);
		UILabel apples = Label("TextApple", "0", new Vector3(2.4f, -0.1f, 0), anchor.transform);
		UILabel coins = Label("TextMoneta", "0", new Vector3(3f, -0.1f, 0), anchor.transform);
		Label("TextWorld", "", new Vector3(1.7f, -0.5f, 0), anchor.transform).gameObject.AddComponent<worldTextStart>();
		GameObject alarm = Obj("Budilnik", new Vector3(1.6f, -0.1f, 0), anchor.transform);
		Art(alarm);
		Anim(alarm, Clip("budilnik", 1f, WrapMode.Loop));
		Budilnik budilnik = alarm.AddComponent<Budilnik>();

		// The icon rides on the main camera as a kinematic trigger with no gravity, so it moves
		// with the view and still reports overlaps. The appleGUI beside it is at world y 5.05 +
		// 3.5 = 8.55, inside applePickup's box (7 to 10), which is why that pickup hangs at y 8.5.
		GameObject coinIcon = Obj("monetaGUI", new Vector3(-5, 3.5f, 5), mainCamera.transform);
		Art(coinIcon);
		Box(coinIcon, new Vector3(0.5f, 0.5f, 0.5f), Vector3.zero, true);
		Body(coinIcon, true, false);
		coinIcon.AddComponent<MonetaGUI>().textMoneta = coins.gameObject;
		GameObject appleIcon = Obj("appleGUI", new Vector3(-4, 3.5f, 5), mainCamera.transform);
		Art(appleIcon);
		Box(appleIcon, new Vector3(0.5f, 0.5f, 0.5f), Vector3.zero, true);
		Body(appleIcon, true, false);
		FireGUI fire = appleIcon.AddComponent<FireGUI>();
		fire.textMoneta = apples.gameObject;
		fire.kolvoFire = 3;
		TextMesh livesMesh = Obj("textLives", new Vector3(-6, 3f, 5), mainCamera.transform).AddComponent<TextMesh>();
		livesMesh.text = "0";
		GameObject parallax = Obj("ParallaxN", new Vector3(0, 0, 30), mainCamera.transform);
		Art(parallax);
		parallax.AddComponent<ParallaxN>();
		// A separate object is given the main camera's transform as its myTransform.
		Obj("ScrollWithTransform", Vector3.zero).AddComponent<ScrollWithTransform>().myTransform = mainCamera.transform;

		// The touch controls: CameraJoyst with NGUIjoystick, its buttons, and the pause button.
		GameObject joyst = Obj("CameraJoyst", new Vector3(0, 200, 0));
		Camera joyCamera = Cam(joyst);
		joyst.AddComponent<UICamera>();
		NGUIjoystick joystick = joyst.AddComponent<NGUIjoystick>();
		joystick.cameraJ = joyCamera;
		joystick.LeftButton = JoyButton("LeftButton", Joystick.Left, joyCamera);
		joystick.RightButton = JoyButton("RightButton", Joystick.Right, joyCamera);
		joystick.JumpButton = JoyButton("JumpButton", Joystick.Jump, joyCamera);
		joystick.AppleButton = JoyButton("AppleButton", Joystick.Apple, joyCamera);
		joystick.FightButton = JoyButton("FightButton", Joystick.Fight, joyCamera);
		joystick.LeftButtonS = Obj("LeftButtonS", Vector3.zero, joyst.transform).transform;
		joystick.RightButtonS = Obj("RightButtonS", Vector3.zero, joyst.transform).transform;
		GameObject pauseButton = Obj("ButtonPause", Vector3.zero, joyst.transform);
		pauseBclick pause = pauseButton.AddComponent<pauseBclick>();
		pause.cameraP = joyCamera;
		pause.pauseCamera = PausePrefab();
		joystick.PauseButton = pauseButton.transform;

		// GameManager: the player, the lost-life screen, the dropped club, the death and damage effects.
		Transform player = PlayerPrefab();
		GameObject managerObject = new GameObject("GameManager");
		managerObject.tag = "GameManager";
		GameManager manager = managerObject.AddComponent<GameManager>();
		manager.textLives = alarm;
		manager.textLives2 = lives.gameObject;
		manager.textTime = time.gameObject;
		// The time comes from the level name's last digit. For example, "WORLD 3 - 2" gives 90 +
		// 10 × 2 = 110 seconds.
		manager.TimeForLevel = LevelTime(levelName);
		manager.Player1 = player;
		manager.StartInstance = startPoint.transform;
		manager.LostLifeCamera = LostLifePrefab();
		// The "dubinka" prefab gets the same pickup setup as the club placed in the level.
		manager.Dubinka = ClubPickup(Engine.Prefab("dubinka"));
		manager.DeathPrefab = Fx("DeathFX");
		manager.FlashPrefab = Fx("FlashFX");

		HatGuyCameraFollow follow = mainCamera.AddComponent<HatGuyCameraFollow>();
		follow.nPos = startPoint.transform;
		follow.Player1 = player;
		follow.colliderCam = wall.transform;
		follow.minPosX = minCameraX;
		// Finish + 5 = 96, which equals Layout.End, so the camera stops scrolling where the ground
		// ends.
		follow.maxPosX = Layout.Finish + 5f;

		BuildLevelGround();
		BuildLevelObjects(alarm, guiCamera, joyCamera);
	}

	static Transform JoyButton(string name, Vector2 screen, Camera camera)
	{
		// Screen depth 0 puts the button on the camera's plane. Setting the parent afterwards
		// keeps that world position, and from then on the button moves with the camera.
		GameObject button = Obj(name, camera.ScreenToWorldPoint(new Vector3(screen.x, screen.y, 0)));
		button.transform.parent = camera.transform;
		Art(button);
		// While pressed, the button scales to 2 on every axis.
		button.AddComponent<UIButtonScale>().pressed = new Vector3(2, 2, 2);
		return button.transform;
	}

	// The player (tag Player1): feet at its position, inside its own collider box, which reaches 0.05 below them.
	static Transform PlayerPrefab()
	{
		GameObject apple = Engine.Prefab("apple");
		apple.tag = "box12";
		Art(apple);
		Body(apple);
		// The apple has a trigger box and a non-kinematic body with gravity. It carries the tag
		// "box12" and has a Destroy with destroyTime 3.
		Box(apple, new Vector3(0.3f, 0.3f, 0.3f), Vector3.zero, true);
		apple.AddComponent<Destroy>().destroyTime = 3f;

		GameObject player = Engine.Prefab("Player1");
		player.tag = "Player1";
		Body(player);
		CapsuleCollider capsule = player.AddComponent<CapsuleCollider>();
		capsule.center = new Vector3(0, 0.95f, 0);
		// Center 0.95 with height 2 spans y -0.05 to 1.95 in local space: the capsule reaches 0.05
		// below the feet, so a player placed at y 0.05 rests on ground whose top is at 0.
		capsule.height = 2f;
		capsule.radius = 0.3f;
		AnimationClip idle = Clip("hatguy_idle", 1f, WrapMode.Loop);
		AnimationClip walk = Clip("hatguy_walk", 0.8f, WrapMode.Loop);
		AnimationClip jump = Clip("jump", 0.8f);
		Anim(player, idle, walk, jump, Clip("shoot", 0.5f), Clip("fight", 0.6f), Clip("dead", 1.5f));

		GameObject swing = Obj("DubinkaCollider", new Vector3(0, 1f, 0.7f), player.transform);
		swing.tag = "dubinka";
		// The swing box starts disabled and is tagged "dubinka".
		Box(swing, new Vector3(1f, 1.6f, 1f), Vector3.zero, true).enabled = false;
		GameObject body = Obj("Body", new Vector3(0, 1f, 0), player.transform);
		body.tag = "Player";
		Art(body);
		GameObject held = Obj("Club", new Vector3(0, 1f, 0.4f), player.transform);
		held.tag = "dubinka2";
		// The held club's renderer starts off.
		Art(held).enabled = false;

		HatGuyBasicPlatformController controller = player.AddComponent<HatGuyBasicPlatformController>();
		controller.dubinka = swing.transform;
		controller.idleAnimation = idle;
		controller.walkAnimation = walk;
		controller.jumpAnimation = jump;
		controller.apple = apple.transform;
		return player.transform;
	}

	// A club to pick up; thin in depth, so the one GameManager drops 0.4 behind the player is not picked up at once.
	static Transform ClubPickup(GameObject club)
	{
		Art(club);
		// A depth of 0.1 means the box reaches only 0.05 either side in z. A club dropped 0.4
		// behind comes no nearer than 0.35, which is past the capsule's 0.3 radius.
		Box(club, new Vector3(0.6f, 0.6f, 0.1f), Vector3.zero, true);
		dubinkaPickup pickup = club.AddComponent<dubinkaPickup>();
		pickup.FX = Fx("ClubFX");
		pickup.PlusScorePrefab = PlusScore(1000);
		return club.transform;
	}

	static Transform LostLifePrefab()
	{
		GameObject root = Engine.Prefab("LostLifeCamera");
		root.transform.position = new Vector3(0, 300, 0);
		Cam(root);
		root.AddComponent<UICamera>();
		GameObject button = Obj("ButtonRestartLostLife", new Vector3(0, -0.3f, 0), root.transform);
		button.AddComponent<ButtonRestartLostLife>().lostLifeCamera = root;
		UILabel end = Label("TextEnd", "", new Vector3(0, 0.3f, 0), root.transform);
		UILabel count = Label("TextLivessLostlife", "", Vector3.zero, root.transform);
		// TextLivessLostlife is given TextEnd, the other label on this screen.
		count.gameObject.AddComponent<TextLivessLostlife>().TextEnd = end.transform;
		return root.transform;
	}

	static Transform PausePrefab()
	{
		GameObject root = Engine.Prefab("PauseCamera");
		root.transform.position = new Vector3(0, 400, 0);
		Cam(root);
		root.AddComponent<UICamera>();
		// EQEQAnimationManager plays clips in real time, so they run while the game is paused; no game script
		// calls its PlayAnimation, so it waits here, on the pause screen, with a clip for it.
		Anim(root, Clip("PauseShow", 0.5f));
		root.AddComponent<EQEQAnimationManager>();
		Label("TextPause", "PAUSE", new Vector3(0, 0.4f, 0), root.transform);
		string[] names = { "ButtonPlay", "ButtonMenu", "ButtonRestart" };
		for (int i = 0; i < names.Length; i++)
			Obj(names[i], new Vector3(-0.5f + 0.5f * i, 0, 0), root.transform).AddComponent<buttonPause>().camera1 = root;
		return root.transform;
	}

	static Transform FinishPrefab()
	{
		GameObject root = Engine.Prefab("FinishCamera");
		root.transform.position = new Vector3(0, 500, 0);
		Cam(root);
		root.AddComponent<UICamera>();
		string[] tallies = { "TextAppleC", "TextMonetaC", "TextTimeC", "LabelS2C" };
		for (int i = 0; i < tallies.Length; i++)
		{
			// The tallies go down the screen at y 0.6, 0.3, 0 and -0.3. Only "LabelS2C" also gets
			// the looping scoreCount sound.
			UILabel label = Label(tallies[i], "0", new Vector3(0, 0.6f - 0.3f * i, 0), root.transform);
			if (tallies[i] == "LabelS2C") Audio(label.gameObject, "scoreCount", 0.1f, true);
			label.gameObject.AddComponent<GetCtext>();
		}
		string[] buttons = { "ButtonMenuC", "ButtonRestartC", "ButtonPlayC" };
		for (int i = 0; i < buttons.Length; i++)
			Obj(buttons[i], new Vector3(-0.5f + 0.5f * i, -0.7f, 0), root.transform).AddComponent<completeLevelButtons>();
		return root.transform;
	}

	static GameObject Solid(string name, float fromX, float toX, float bottom, float top)
	{
		// A solid is centered between its bounds and sized to span them, 4 deep. For example, the
		// rat platform (14.5 to 18.5, 0 to 0.6) gets center (16.5, 0.3) and size (4, 0.6, 4).
		GameObject go = Obj(name, new Vector3((fromX + toX) / 2, (bottom + top) / 2, 0));
		Art(go);
		Box(go, new Vector3(toX - fromX, top - bottom, 4), Vector3.zero);
		return go;
	}

	// The ground (top at y 0) with its water pit, the raised enemy platforms and the walls.
	static void BuildLevelGround()
	{
		// The ground stops at the pit: it runs from -13 to 76.5 and resumes from 79 to 96. The
		// pit's floor lies 3 below, at y -4 to -3.
		Solid("Ground", Layout.Wall - 10, Layout.WaterFrom, -1, 0);
		Solid("Ground", Layout.WaterTo, Layout.End, -1, 0);
		Solid("PitFloor", Layout.WaterFrom, Layout.WaterTo, -4, -3);
		float h = Layout.PlatformHeight;
		Solid("RatPlatform", Layout.RatFrom, Layout.RatTo, 0, h);
		Solid("SpiderPlatform", Layout.SpiderFrom, Layout.SpiderTo, 0, h);
		Solid("BoarPlatform", Layout.BoarFrom, Layout.BoarTo, 0, h);
		// The boar wall is a 0.3 block on the platform's right end, at x 38.2 to 38.5 and y 0.6 to
		// 0.9.
		Solid("BoarWall", Layout.BoarTo - 0.3f, Layout.BoarTo, h, h + 0.3f);
		Solid("BigBoarPlatform", Layout.BigBoarFrom, Layout.BigBoarTo, 0, h);
		// The two raven walls span x 26.75 to 27.25 and 31.25 to 31.75, at y 2.3 to 3.3, around
		// the raven's flying height of 2.4.
		Solid("RavenWall", Layout.RavenWallLeft - 0.25f, Layout.RavenWallLeft + 0.25f, 2.3f, 3.3f);
		Solid("RavenWall", Layout.RavenWallRight - 0.25f, Layout.RavenWallRight + 0.25f, 2.3f, 3.3f);
	}

	static void BuildLevelObjects(GameObject alarm, Camera guiCamera, Camera joyCamera)
	{
		// One coin becomes a prefab, which the breakable box is given; a second coin is placed in
		// the level at x 2.
		Transform coinPrefab = Coin(Engine.Prefab("moneta"));
		Coin(Obj("moneta", Layout.Coin, 0.8f));

		GameObject applePickup = Obj("applePickup", Layout.ApplePickup, 8.5f);
		Art(applePickup);
		// The box is 3 tall at y 8.5, so it covers y 7 to 10, the height where appleGUI passes.
		Box(applePickup, new Vector3(0.6f, 3f, 3f), Vector3.zero, true);

		GameObject heart = Obj("heart", Layout.Heart, 0.8f);
		Art(heart);
		Box(heart, new Vector3(0.6f, 0.6f, 0.6f), Vector3.zero, true);
		heart.AddComponent<HeartPickup>().FindHeartPrefab = Fx("HeartFX");

		ClubPickup(Obj("dubinka", Layout.Club, 0.8f));

		GameObject box = Obj("box", Layout.Box, 3.1f);
		Art(box);
		// The box is a solid unit cube at y 3.1, so its bottom is at 2.6 and its top at 3.6.
		Box(box, Vector3.one, Vector3.zero);
		DestroyBox1 breakable = box.AddComponent<DestroyBox1>();
		breakable.destroyPrefab = Debris();
		breakable.FXPrefab = Fx("BoxFX");
		breakable.coin = coinPrefab;
		breakable.PlusScorePrefab = PlusScore(50);

		GameObject checkpoint = Obj("CheckPoint2", Layout.CheckPoint, 0.05f);
		Art(checkpoint);
		// The trigger's center is offset by 2 and it is 4 tall, so it spans y 0.05 to 4.05 above
		// the checkpoint.
		Box(checkpoint, new Vector3(1, 4, 4), new Vector3(0, 2, 0), true);
		Anim(checkpoint, Clip("checkpointFlag", 1f));
		checkpoint.AddComponent<CheckPoint>();

		float h = Layout.PlatformHeight;
		// The arguments are name, x, y, body size, lives, speed and points. The rat has 2 lives,
		// speed 1 and is worth 200, standing on the 0.6-high platform.
		Walker<AIenemyRat1, EnemyColliderUpRat>("rat", Layout.Rat, h, new Vector3(0.8f, 0.6f, 0.6f), 2, 1f, 200);
		Spider();
		Raven();
		Walker<AIenemyKaban, EnemyColliderUpKaban>("boar", Layout.Boar, h, new Vector3(0.9f, 0.8f, 0.8f), 2, 1.5f, 200);
		Walker<AIenemyKabanF1, EnemyColliderUpKabanF1>("bigBoar", Layout.BigBoar, h, new Vector3(1.4f, 1.2f, 1f), 3, 1f, 200);

		GameObject bridge = Obj("bridge", Layout.Bridge, 1.1f);
		Art(bridge);
		Box(bridge, new Vector3(3, 0.2f, 4), Vector3.zero, true);
		bridge.AddComponent<Bridge1>();

		// The moving platform: a trigger on it parents whoever stands there; its floor is a child.
		GameObject platform = Obj("CaveMoveW", Layout.MovingPlatform, 2.4f);
		// The trigger spans local y 0 to 0.6, resting on top of the floor child, which spans -0.3
		// to 0.
		Box(platform, new Vector3(2, 0.6f, 2), new Vector3(0, 0.3f, 0), true);
		platform.AddComponent<caveMovePlwidth>();
		GameObject floor = Obj("CaveMoveWFloor", new Vector3(0, -0.15f, 0), platform.transform);
		Art(floor);
		Box(floor, new Vector3(2, 0.3f, 2), Vector3.zero);

		foreach (float side in new[] { -2f, 2f })
		{
			// Two solid limiters, tagged "LimiterWater", stand at x 65.5 and 69.5, at the floating
			// box's height of 2.7.
			GameObject limiter = Obj("LimiterWater", Layout.BoxWater + side, 2.7f);
			limiter.tag = "LimiterWater";
			Box(limiter, new Vector3(0.3f, 1, 1), Vector3.zero);
		}
		GameObject floating = Obj("BoxWater", Layout.BoxWater, 2.7f);
		Art(floating);
		Box(floating, new Vector3(1, 0.6f, 1), Vector3.zero);
		// The floating box is kinematic with no gravity, so only its script moves it.
		Body(floating, true, false);
		floating.AddComponent<BoxWater>();

		GameObject spikes = Obj("Kolia", Layout.Spikes, 0f);
		Art(spikes);
		Box(spikes, new Vector3(1, 0.4f, 2), new Vector3(0, 0.2f, 0), true);
		spikes.AddComponent<Kolia>();

		GameObject water = Obj("WaterMove", (Layout.WaterFrom + Layout.WaterTo) / 2, -1f);
		Art(water);
		// The water trigger is centered in the pit at x 77.75. It is 2.5 wide and spans y -1.5 to
		// -0.5.
		Box(water, new Vector3(Layout.WaterTo - Layout.WaterFrom, 1, 4), Vector3.zero, true);
		water.AddComponent<WaterMove>().prefabBrizgi = Fx("Splash");

		GameObject stalactite = Engine.Prefab("stalaktit");
		Art(stalactite);
		// The stalactite is not kinematic, but gravity is off, so it stays in the air until
		// something else moves it.
		Body(stalactite, false, false);
		Box(stalactite, new Vector3(0.3f, 0.8f, 0.3f), Vector3.zero);
		stalactite.AddComponent<stalaktit>().FXprefab = Fx("StoneFX");
		GameObject spawner = Obj("spawnStalaktit", Layout.Stalactites, 7f);
		Art(spawner);
		spawner.AddComponent<spawnStalaktit>().stalaktit = stalactite.transform;

		// The death cube is solid, centered at x 98 so it spans 96 to 100 from the ground's end,
		// and spans y -2.5 to -2.
		GameObject deathCube = Obj("deathCube", Layout.End + 2, -2.25f);
		Box(deathCube, new Vector3(4, 0.5f, 4), Vector3.zero);
		deathCube.AddComponent<deathCube>();

		GameObject finish = Obj("FinishTo", Layout.Finish, 0f);
		Art(finish);
		// The finish trigger spans y 0 to 6 above the ground.
		Box(finish, new Vector3(1, 6, 4), new Vector3(0, 3, 0), true);
		FinishTo finishTo = finish.AddComponent<FinishTo>();
		finishTo.GUI1 = guiCamera;
		finishTo.GUIJ = joyCamera;
		finishTo.Budilnik = alarm;
		finishTo.finCamera = FinishPrefab();
	}

	static Transform Coin(GameObject coin)
	{
		Art(coin);
		Box(coin, new Vector3(0.6f, 0.6f, 0.6f), Vector3.zero, true);
		coin.AddComponent<Moneta>();
		return coin.transform;
	}

	// The broken box's pieces: they fly up (DestroyBox1_2) and fall through the world; the lot goes after 2 s.
	static Transform Debris()
	{
		GameObject debris = Engine.Prefab("BoxDebris");
		debris.AddComponent<Destroy>().destroyTime = 2f;
		for (int i = 0; i < 4; i++)
		{
			// The four pieces sit at local x -0.3, -0.1, 0.1 and 0.3, each with a non-kinematic
			// body with gravity.
			GameObject piece = Obj("piece", new Vector3(0.2f * i - 0.3f, 0, 0), debris.transform);
			Art(piece);
			Body(piece);
			piece.AddComponent<DestroyBox1_2>();
		}
		return debris.transform;
	}

	// The rat and the boars (AIenemyRat1 and its two subclasses): a body standing on its feet, a stomp zone on top.
	static void Walker<TEnemy, TStomp>(string name, float x, float y, Vector3 size, int lives, float speed, int points)
		where TEnemy : AIenemyRat1 where TStomp : MonoBehaviour
	{
		GameObject enemy = Obj(name, x, y);
		enemy.tag = "Enemy";
		Art(enemy);
		Body(enemy);
		// Centering the box at half its height puts its bottom at the object's position, so an
		// enemy placed at y 0.6 stands on the platform.
		Box(enemy, size, new Vector3(0, size.y / 2, 0));
		Anim(enemy, Clip("walk", 1f, WrapMode.Loop), Clip("idleBite", 0.5f), HitClip("death", 1f));
		TEnemy ai = enemy.AddComponent<TEnemy>();
		ai.speed = speed;
		ai.kolvoLive = lives;
		ai.destroyPrefab = Fx(name + "DeathFX");
		ai.PlusScorePrefab = PlusScore(points);
		ai.GetHitFX = Fx("HitFX");
		// The stomp zone spans size.y to size.y + 0.3, right on top of the body. For the rat
		// (height 0.6), that is local 0.6 to 0.9.
		GameObject stomp = Obj(name + "Stomp", new Vector3(0, size.y + 0.15f, 0), enemy.transform);
		Box(stomp, new Vector3(size.x, 0.3f, 1f), Vector3.zero, true);
		stomp.AddComponent<TStomp>();
	}

	// The spider stands like the player: its position inside its box, which reaches 0.05 below it.
	static void Spider()
	{
		// The spider is placed at y 0.65. Its box (center 0.15, height 0.4) spans local -0.05 to
		// 0.35, reaching 0.05 below it onto the platform's top at 0.6.
		GameObject spider = Obj("spider", Layout.Spider, Layout.PlatformHeight + 0.05f);
		spider.tag = "Enemy";
		Art(spider);
		Body(spider);
		Box(spider, new Vector3(0.5f, 0.4f, 0.5f), new Vector3(0, 0.15f, 0));
		Anim(spider, Clip("spider1walk", 1f, WrapMode.Loop), HitClip("spider1Death", 1f));
		AIenemySpider1 ai = spider.AddComponent<AIenemySpider1>();
		ai.speed = 1f;
		ai.destroyPrefab = Fx("spiderDeathFX");
		ai.PlusScorePrefab = PlusScore(100);
		ai.GetHitFX = Fx("HitFX");
		// The stomp zone spans local 0.35 to 0.65, directly above the body's top at 0.35.
		GameObject stomp = Obj("spiderStomp", new Vector3(0, 0.5f, 0), spider.transform);
		Box(stomp, new Vector3(0.5f, 0.3f, 1f), Vector3.zero, true);
		stomp.AddComponent<EnemyCollider2>();
	}

	// The raven flies (kinematic until killed) between two walls; a zone above and one below take its life.
	static void Raven()
	{
		GameObject raven = Obj("raven", Layout.Raven, 2.4f);
		raven.tag = "Enemy";
		Art(raven);
		Body(raven, true, false);
		// The body spans local 0 to 0.6, which is world y 2.4 to 3.0, between the walls' 2.3 and
		// 3.3.
		Box(raven, new Vector3(0.6f, 0.6f, 0.6f), new Vector3(0, 0.3f, 0));
		Anim(raven, Clip("Fly", 1f, WrapMode.Loop), HitClip("Die", 1f));
		Raven ai = raven.AddComponent<Raven>();
		ai.speed = 1.5f;
		ai.destroyPrefab = Fx("ravenDeathFX");
		ai.PlusScorePrefab = PlusScore(200);
		ai.GetHitFX = Fx("HitFX");
		// collider_up spans local 0.6 to 0.9 and collider_down spans -0.3 to 0, touching the
		// body's top and bottom.
		GameObject up = Obj("collider_up", new Vector3(0, 0.75f, 0), raven.transform);
		Box(up, new Vector3(0.6f, 0.3f, 1f), Vector3.zero, true);
		up.AddComponent<EnemyCollider2Raven>();
		GameObject down = Obj("collider_down", new Vector3(0, -0.15f, 0), raven.transform);
		Box(down, new Vector3(0.6f, 0.3f, 1f), Vector3.zero, true);
		down.AddComponent<EnemyCollider2Raven>();
	}

	// ---------------------------------------------------------------- Equipment (NGUI's inventory example)

	public static void BuildEquipment()
	{
		GameObject cameraObject = Obj("Camera", Vector3.zero);
		Cam(cameraObject);
		cameraObject.AddComponent<UICamera>();

		InvBaseItem.Slot[] slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body, InvBaseItem.Slot.Boots };
		string[] itemNames = { "Sword", "Axe", "Shield", "Buckler", "Armor", "Boots" };
		// The item slots, in list order, are: Sword and Axe in Weapon, Shield and Buckler in
		// Shield, Armor in Body, Boots in Boots. The ids run 1 to 6 in that order.
		InvBaseItem.Slot[] itemSlots = { slots[0], slots[0], slots[1], slots[1], slots[2], slots[3] };
		InvDatabase database = new GameObject("ItemDatabase").AddComponent<InvDatabase>();
		for (int i = 0; i < itemNames.Length; i++)
		{
			InvBaseItem item = new InvBaseItem();
			item.id = i + 1;
			item.name = itemNames[i];
			item.slot = itemSlots[i];
			item.minItemLevel = 1;
			item.maxItemLevel = 10;
			item.attachment = Engine.Prefab(itemNames[i] + "Model");
			Art(item.attachment);
			database.items.Add(item);
		}

		GameObject character = Obj("Character", Vector3.zero);
		InvEquipment equipment = character.AddComponent<InvEquipment>();
		// The ids 1 and 3 are the Sword and the Shield.
		character.AddComponent<EquipItems>().itemIDs = new[] { 1, 3 };
		for (int i = 0; i < slots.Length; i++)
			Obj("Attach" + slots[i], new Vector3(0, 0.5f * i, 0), character.transform).AddComponent<InvAttachmentPoint>().slot = slots[i];

		Obj("ButtonEquipRandom", new Vector3(1, 1, 0)).AddComponent<EquipRandomItem>().equipment = equipment;

		for (int i = 0; i < slots.Length; i++)
		{
			GameObject slotObject = Obj("Slot" + slots[i], new Vector3(-1, 0.5f * i, 0));
			UIEquipmentSlot slot = slotObject.AddComponent<UIEquipmentSlot>();
			slot.equipment = equipment;
			slot.slot = slots[i];
			slot.label = Label("Label" + slots[i], "", Vector3.zero, slotObject.transform);
		}

		UIItemStorage storage = Obj("Storage", new Vector3(2, 0, 0)).AddComponent<UIItemStorage>();
		// Storage slot 0 holds the Axe (list index 1, id 2) and slot 1 holds the Boots (list index
		// 5, id 6). In each case the first constructor argument equals the item's id.
		storage.Replace(0, new InvGameItem(2, database.items[1]));
		storage.Replace(1, new InvGameItem(6, database.items[5]));
		// The four storage slots (0 to 3) sit at local x 0, 0.4, 0.8 and 1.2 under the storage
		// object.
		for (int i = 0; i < 4; i++)
		{
			GameObject slotObject = Obj("StorageSlot" + i, new Vector3(0.4f * i, 0, 0), storage.transform);
			UIStorageSlot slot = slotObject.AddComponent<UIStorageSlot>();
			slot.storage = storage;
			slot.slot = i;
			slot.label = Label("LabelStorage" + i, "", Vector3.zero, slotObject.transform);
		}
	}
}
