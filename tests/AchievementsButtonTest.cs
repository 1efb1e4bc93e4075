using GooglePlayGames;
using UnityEngine;
using Xunit;

public class AchievementsButtonTest : GameTest {
	readonly AchievementsButtonScript button;
	readonly LoadingClockParentGroupScript clock;
	readonly Sprite idle = new Sprite(), clicked = new Sprite();

	public AchievementsButtonTest() {
		AAMainMenuActivityScript menuScript = menu();
		GameObject cam = add("Main Camera");
		// The camera looks from z = -10, and the button is placed at a world point that this
		// camera shows at the pixel used by mouse().
		cam.transform.position = new Vector3(0, 0, -10);
		clock = add("LoadingClockGroup").AddComponent<LoadingClockParentGroupScript>();
		clock.loadingClock = hidden("LoadingClock");
		clock.noInternetMessage = hidden("NoInternetMessage");
		clock.notAvailableMessage = hidden("NotAvailableMessage");
		// at (2, 0): screen pixel (496, 240)
		GameObject o = add("BtnAchievements", 2, 0);
		o.AddComponent<SpriteRenderer>().sprite = idle;
		o.AddComponent<BoxCollider2D>();
		o.AddComponent<AudioSource>();
		button = o.AddComponent<AchievementsButtonScript>();
		// These references are set after AddComponent, so the button's Awake and OnEnable have
		// already run without them; the frame at the end runs only after everything is wired.
		button.camera = cam.AddComponent<Camera>();
		button.spriteStateIdle = idle;
		button.spriteStateClicked = clicked;
		button.loadingClockGroup = clock;
		button.mainMenuActivityScript = menuScript;
		frames(1);
	}

	Sprite sprite { get { return button.GetComponent<SpriteRenderer>().sprite; } }

	/// <summary>
	/// Sets the pointer at (x, 240), raises only the down or the up flag, and runs one frame. This
	/// way a press and its release always fall in separate frames.
	/// </summary>
	static void mouse(bool down, float x = 496) {
		Input.mousePosition = new Vector3(x, 240, 0);
		if (down) Input.mouseDown = true;
		else Input.mouseUp = true;
		Host.frame();
	}

	/// <summary>
	/// A press frame followed by a release frame, both at the button's pixel.
	/// </summary>
	static void click() {
		mouse(true);
		mouse(false);
	}

	[Fact]
	public void releaseWithoutConnectionShowsNoInternetThenHidesTheClock() {
		mouse(true);
		Assert.Same(clicked, sprite);
		mouse(false);
		Assert.Same(idle, sprite);
		Assert.True(button.audio.isPlaying);
		Assert.True(clock.loadingClock.activeSelf);
		// After 0.45 s the no-internet message is up; 0.6 s later both the message and the loading
		// clock are hidden again.
		Host.run(0.45f);
		Assert.True(clock.noInternetMessage.activeSelf);
		Host.run(0.6f);
		Assert.False(clock.noInternetMessage.activeSelf);
		Assert.False(clock.loadingClock.activeSelf);
	}

	[Fact]
	public void connectedAndSignedInShowsTheAchievements() {
		using (new LocalWeb(200, "ok")) {
			signIn();
			// With sound_on at 0 the click makes no sound, and that is still checked while the
			// fake server answers 200.
			PlayerPrefs.SetInt("sound_on", 0);
			click();
			Assert.False(button.audio.isPlaying);
			Host.run(0.45f);
		}
		Assert.Equal(1, PlayGamesPlatform.Instance.achievementsUIShown);
		Assert.False(clock.loadingClock.activeSelf);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void connectedAndSignedOutAsksToSignIn(bool accepts) {
		using (new LocalWeb(200, "ok")) {
			PlayGamesPlatform.Activate();
			// playerAccepts decides the sign-in prompt that the click raises. Accepting signs in
			// and shows the achievements once; refusing shows nothing and sets the don't-want flag
			// instead of the logged-in flag.
			PlayGamesPlatform.Instance.playerAccepts = accepts;
			click();
			Host.run(0.45f);
		}
		Assert.Equal(accepts ? 1 : 0, PlayGamesPlatform.Instance.achievementsUIShown);
		Assert.Equal(accepts, GameControllerScript.isSocialLoggedIn());
		Assert.Equal(!accepts, GameControllerScript.isDontWantSocialLoggedIn());
		Assert.False(clock.loadingClock.activeSelf);
	}

	[Fact]
	public void demoModeShowsNotAvailableAndCloses() {
		GameSettingsScript.demoMode = true;
		// The group starts inactive. The demo-mode click turns it on with only the not-available
		// message showing, and after 2 s the whole group is off again.
		clock.gameObject.SetActive(false);
		click();
		Assert.True(clock.gameObject.activeSelf);
		Assert.True(clock.notAvailableMessage.activeSelf);
		Assert.False(clock.loadingClock.activeSelf);
		Host.run(2, false);
		Assert.False(clock.gameObject.activeSelf);
	}

	[Fact]
	public void onlyAPressOnTheButtonAndASingleFingerCountWhileTheMenuIsNotLoading() {
		// A second collider at (-2, 0) gives the release in the next lines somewhere else to land.
		add("Other", -2, 0).AddComponent<BoxCollider2D>();
		mouse(true);
		// The press was on the button but the release is at x = 304, not 496, so the sprite
		// returns to idle with no sound and no loading clock.
		mouse(false, 304);
		Assert.Same(idle, sprite);
		Assert.False(button.audio.isPlaying);
		Assert.False(clock.loadingClock.activeSelf);

		// While the menu reports that it is loading, a press on the button does not switch to the
		// clicked sprite.
		button.mainMenuActivityScript.isLoadingOn = true;
		mouse(true);
		Assert.Same(idle, sprite);
		button.mainMenuActivityScript.isLoadingOn = false;

		// In touch mode the mouse press is ignored. Two touches that begin together are ignored as
		// well; only a single began touch at the button's pixel switches the sprite.
		GameSettingsScript.touchMode = true;
		mouse(true);
		Assert.Same(idle, sprite);
		Touch touch = new Touch { phase = TouchPhase.Began, position = new Vector2(496, 240) };
		Input.touches = new[] { touch, touch };
		Host.frame();
		Assert.Same(idle, sprite);
		Input.touches = new[] { touch };
		Host.frame();
		Assert.Same(clicked, sprite);
	}
}
