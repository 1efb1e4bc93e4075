// The start: plays Unity's part and no more. It registers the two scenes, built in code with the
// objects, names, tags and references the scripts look up, loads the one its argument names
// (main_menu by default), and runs frames on typed commands until Application.Quit or the end of
// standard input. Clips and sprites are blank placeholders with names.
using System;
using System.Globalization;
using UnityEngine;

static class Program {
	/// <summary>
	/// Creates a named object at (x, y, 0) and puts it under parent when one is given; the scene
	/// builders make their objects through it.
	/// </summary>
	static GameObject add(string name, float x, float y, Transform parent = null) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		o.transform.parent = parent;
		return o;
	}

	/// <summary>
	/// Makes an inactive child at its parent's position with a blank sprite of the same name, so
	/// show lists it only once activated.
	/// </summary>
	static GameObject hidden(string name, Transform parent) {
		GameObject o = add(name, parent.position.x, parent.position.y, parent);
		o.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
		o.SetActive(false);
		return o;
	}

	static AudioClip clip(string name) {
		return new AudioClip { name = name };
	}

	/// <summary>
	/// The MainCamera tag lets Camera.main find this camera, which show uses to turn positions into
	/// pixels; z -10 sets it back from the z 0 plane the objects lie on.
	/// </summary>
	static Camera camera() {
		GameObject o = add("Main Camera", 0, 0);
		o.tag = "MainCamera";
		o.transform.position = new Vector3(0, 0, -10);
		return o.AddComponent<Camera>();
	}

	/// <summary>
	/// Builds the main menu scene and fills each script's public fields; the scene is built at the
	/// end of a frame, so all of this is in place before any Start runs in the next one.
	/// </summary>
	static void mainMenu() {
		Camera cam = camera();
		GameObject menu = add("MainMenu", 0, 0);
		menu.AddComponent<AudioSource>().clip = clip("menu_music");
		AAMainMenuActivityScript menuScript = menu.AddComponent<AAMainMenuActivityScript>();
		menuScript.getPremiumGroup = add("GetPremiumGroup", 0, 0);
		menuScript.getPremiumGroup.SetActive(false);
		add("GetPremiumButton", -6, -3.5f).AddComponent<GetPremiumButtonScript>();
		GameObject ads = add("AdRotator", 0, 0);
		ads.AddComponent<AdRotator>();
		ads.AddComponent<ChartBoostScript>();
		GameObject manager = add("AchievementManager", 0, 0);
		manager.AddComponent<AchievementManager>();

		GameObject group = add("LoadingClockGroup", 0, 0);
		LoadingClockParentGroupScript clock = group.AddComponent<LoadingClockParentGroupScript>();
		clock.loadingClock = hidden("LoadingClock", group.transform);
		clock.noInternetMessage = hidden("NoInternetMessage", group.transform);
		clock.notAvailableMessage = hidden("NotAvailableMessage", group.transform);

		GameObject button = add("BtnAchievements", 6, -3.5f);
		button.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "achievements_idle" };
		button.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 1.5f);
		button.AddComponent<AudioSource>().clip = clip("click");
		AchievementsButtonScript achievements = button.AddComponent<AchievementsButtonScript>();
		achievements.camera = cam;
		achievements.spriteStateIdle = button.GetComponent<SpriteRenderer>().sprite;
		achievements.spriteStateClicked = new Sprite { name = "achievements_clicked" };
		achievements.spriteWait = new Sprite { name = "achievements_wait" };
		achievements.loadingClockGroup = clock;
		achievements.mainMenuActivityScript = menuScript;
		achievements.achievementManager = manager;

		GameObject bubble = add("GlassBubble", 0, 0.5f);
		// Zero scale leaves the bubble and its high score text with no size until something scales
		// the bubble up.
		bubble.transform.localScale = new Vector3(0, 0, 0);
		bubble.AddComponent<AudioSource>();
		AnimationGlassBubbleScript bubbleScript = bubble.AddComponent<AnimationGlassBubbleScript>();
		bubbleScript.audioPop1 = clip("pop1");
		bubbleScript.audioPop2 = clip("pop2");
		bubbleScript.audioPop3 = clip("pop3");
		bubbleScript.audioPop4 = clip("pop4");
		bubbleScript.startSocialAuthenticate = true;
		GameObject highScore = add("HighScoreText", 0, 0.5f, bubble.transform);
		highScore.AddComponent<TextMesh>();
		bubbleScript.highScoreTextScript = highScore.AddComponent<HighScoreTextScript>();

		Transform bubbles = add("Bubbles", -3, 3.5f).transform;
		add("BubblesText", -3, 7, bubbles).AddComponent<AnimationBubblesTextScript>();
		Transform hubble = add("Hubble", 3, 3.5f).transform;
		add("HubbleText", 3, 7, hubble).AddComponent<AnimationHubbleTextScript>();
		GameObject lens = add("Lense", 3, 0);
		lens.AddComponent<AnimationLenseScript>().leftBorder = 1.5f;
		add("BtnHighPodkladka", -10.27994f, -0.8825358f).AddComponent<AnimationBtnHighPodkladka>().animationLenseScript = lens.GetComponent<AnimationLenseScript>();
	}

	/// <summary>
	/// Builds the play scene: a floor, the hubble body that the camera script follows, a ball and a
	/// paddle, and the pause and restart buttons.
	/// </summary>
	static void play() {
		GameObject cam = camera().gameObject;
		GameObject podloga = add("podloga", 0, -4.5f);
		podloga.AddComponent<BoxCollider2D>().size = new Vector2(40, 1);
		GameObject hubble = add("hubble", 0, -3.5f);
		hubble.AddComponent<Rigidbody2D>().mass = 0.1f;
		hubble.AddComponent<CircleCollider2D>();
		hubble.AddComponent<AudioSource>();
		hubble.AddComponent<HubbleScript>();
		HubbleYuppiScript yuppi = hubble.AddComponent<HubbleYuppiScript>();
		yuppi.yuppi1 = clip("yuppi1");
		yuppi.yuppi2 = clip("yuppi2");
		yuppi.matrixButtonScript = hubble.AddComponent<MatrixButtonScript>();
		CameraScript follow = cam.AddComponent<CameraScript>();
		follow.hubble = hubble.transform;
		follow.podloga = podloga.transform;

		GameObject ball = add("ball", 0, 0);
		// A gravityScale of 0 keeps the ball, and the paddle below, from falling, since each frame
		// the host adds gravity times gravityScale to every active body's velocity.
		ball.AddComponent<Rigidbody2D>().gravityScale = 0;
		ball.AddComponent<CircleCollider2D>();
		ball.AddComponent<BallControl>();
		GameObject paddle = add("Paddle", -7, 0);
		paddle.tag = "Player";
		paddle.AddComponent<Rigidbody2D>().gravityScale = 0;
		paddle.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 2);
		add("BtnPause", -7.5f, 4.3f).AddComponent<PauseButtonScript>();
		add("BtnRestart", 7.5f, 4.3f).AddComponent<RestartButtonScript>();
	}

	/// <summary>
	/// Prints each active object's world position, its screen pixel through the main camera, its
	/// scale, and its sprite name, text or camera size where it has one.
	/// </summary>
	static void show() {
		foreach (GameObject o in GameObject.all) {
			if (!o.activeInHierarchy) continue;
			Vector3 pixel = Camera.main.WorldToScreenPoint(o.transform.position);
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			TextMesh text = o.GetComponent<TextMesh>();
			Camera camera = o.GetComponent<Camera>();
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0}: position {1}, pixel ({2:F0}, {3:F0}), scale {4}{5}{6}{7}", o.name, o.transform.position,
				pixel.x, pixel.y, o.transform.localScale, sprite != null ? ", sprite " + (sprite.sprite ? sprite.sprite.name : "none") : "",
				text != null ? ", text \"" + text.text + "\"" : "", camera != null ? ", size " + camera.orthographicSize.ToString("F2") : ""));
		}
	}

	static void Main(string[] args) {
		// With the invariant culture, float.Parse reads command numbers such as 0.5 with a point,
		// and output prints that way, whatever the system locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Host.addScene("main_menu", mainMenu);
		Host.addScene("play", play);
		int index;
		// The argument may be a scene index or a name: 1 picks play, the second scene added.
		string scene = args.Length > 0 ? args[0] : "main_menu";
		if (int.TryParse(scene, out index)) Application.LoadLevel(index);
		else Application.LoadLevel(scene);
		// LoadLevel only queues the scene, so this first frame builds it at its end;
		// OnApplicationFocus then reaches the new behaviours before their Start runs.
		Host.frame();
		Host.send("OnApplicationFocus", true);

		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null) {
			// Empty entries are dropped, so extra spaces don't matter and a blank line is skipped
			// without an echo.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Console.WriteLine("> " + line);
			switch (words[0]) {
				case "wait":
					// Runs frames paced to real time, 60 per second of game time: wait 0.5 runs 30
					// frames.
					Host.run(float.Parse(words[1]));
					break;
				case "click":
					// Press and release take two frames, since the host clears input after each
					// one: mouseDown is seen only in the first, mouseUp only in the second.
					Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
					Input.mouseDown = true;
					Host.frame();
					Input.mouseUp = true;
					Host.frame();
					break;
				case "escape":
					Input.keyDown = KeyCode.Escape;
					Host.frame();
					break;
				case "close-ad":
					// Closes whatever ad is on screen, as a viewer would, then runs a frame so
					// scripts can react to the close event.
					Chartboost.CBBinding.closeImpression();
					Host.frame();
					break;
				case "show":
					show();
					break;
				default:
					Console.WriteLine("commands: wait S, click X Y, escape, close-ad, show");
					break;
			}
		}
	}
}
