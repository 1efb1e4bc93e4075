using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, as Unity scripts do: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, fresh settings and fresh stand-ins.
public abstract class GameTest {
	protected GameTest() {
		Host.reset();
		PlayerPrefs.DeleteAll();
		PlayGamesPlatform.Instance = new PlayGamesPlatform();
		Social.Active = null;
		Chartboost.CBBinding.destroy();
		if (AppLovin.HasPreloadedInterstitial()) AppLovin.ShowInterstitial();
		FB.error = FB.score = null;
		AdRotator.i = null;
		GameSettingsScript.touchMode = GameSettingsScript.demoMode = false;
		SystemInfo.deviceModel = "";
		LocalWeb.none();
	}

	// the main menu's objects as its scene holds them
	protected static AAMainMenuActivityScript menu() {
		add("GetPremiumButton").AddComponent<GetPremiumButtonScript>();
		GameObject o = add("MainMenu");
		o.AddComponent<AudioSource>();
		AAMainMenuActivityScript script = o.AddComponent<AAMainMenuActivityScript>();
		script.getPremiumGroup = add("GetPremiumGroup");
		script.getPremiumGroup.SetActive(false);
		return script;
	}

	// the persistent ad object
	protected static AdRotator ads() {
		GameObject o = add("AdRotator");
		AdRotator rotator = o.AddComponent<AdRotator>();
		o.AddComponent<ChartBoostScript>();
		return rotator;
	}

	protected static GameObject hidden(string name) {
		GameObject o = add(name);
		o.SetActive(false);
		return o;
	}

	protected static void escape() {
		Input.keyDown = KeyCode.Escape;
		Host.frame();
	}

	protected static GameObject add(string name, float x = 0, float y = 0) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	protected static PlayGamesPlatform signIn(bool accepts = true) {
		PlayGamesPlatform.Activate();
		PlayGamesPlatform.Instance.playerAccepts = accepts;
		Social.localUser.Authenticate(success => {});
		return PlayGamesPlatform.Instance;
	}

	// what the game and the stand-ins print while the action runs
	protected static string output(Action action) {
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}

	protected static void frames(int count) {
		for (int i = 0; i < count; i++) Host.frame();
	}
}
