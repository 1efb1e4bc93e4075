using UnityEngine;
using Xunit;

public class AdTest : GameTest {
	/// <summary>
	/// Counts every load of the "play" scene, including the first one made by scenes().
	/// </summary>
	int playLoads;

	// the two scenes, the play scene with its pause and restart buttons
	void scenes() {
		Host.addScene("main_menu", () => {});
		Host.addScene("play", () => {
			playLoads++;
			add("BtnPause").AddComponent<PauseButtonScript>();
			add("BtnRestart").AddComponent<RestartButtonScript>();
		});
		// Level 1 is the play scene, so playLoads is 1 once this load has run.
		Application.LoadLevel(1);
		frames(1);
	}

	[Fact]
	public void oneAdRotatorSurvivesSceneLoads() {
		// Each load of the main menu creates another ad object. After the second load only one
		// object named AdRotator remains, and AdRotator.i is still the first.
		Host.addScene("main_menu", () => ads());
		Application.LoadLevel("main_menu");
		frames(1);
		AdRotator first = AdRotator.i;
		Application.LoadLevel("main_menu");
		// Destroy only queues the object, and the host removes it at the end of a frame; two
		// frames let the duplicate go.
		frames(2);
		Assert.Same(first, AdRotator.i);
		Assert.True(first.gameObject);
		Assert.Single(GameObject.all.FindAll(o => o.name == "AdRotator"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void onlyTheFreeEditionPreloadsAppLovin(bool full) {
		GameControllerScript.saveFullVersion(full ? 1 : 0);
		ads();
		Assert.Equal(!full, AppLovin.HasPreloadedInterstitial());
	}

	[Fact]
	public void showTheAdAlternatesTheNetworksAcrossLaunches() {
		GameControllerScript.saveFullVersion(0);
		ads();
		frames(1);
		AdRotator.i.showTheAd(AdRotator.IN_GAME_MORE_GAMES);
		Assert.False(AppLovin.HasPreloadedInterstitial());
		Assert.False(AdRotator.i.isAdVisible());
		// In the first launch the show uses AppLovin's preload, which leaves no visible ad, and
		// the stored next network becomes 1.
		Assert.Equal(1, AdRotator.getNextAd());

		// PlayerPrefs are not deleted here, so the relaunched rotator starts from network 1. That
		// network shows a visible ad and sets the next network back to 0.
		Host.reset();
		AdRotator.i = null;
		ads();
		frames(1);
		AdRotator.i.showTheAd(AdRotator.IN_GAME_MORE_GAMES);
		Assert.True(AdRotator.i.isAdVisible());
		Assert.Equal(0, AdRotator.getNextAd());
	}

	[Fact]
	public void showTheAdFallsBackToTheOtherNetworkThenResumesAtOnceWhenNoneIsCached() {
		GameControllerScript.saveFullVersion(0);
		ads();
		// Spends AppLovin's preload, so only Chartboost holds a cached ad.
		AppLovin.ShowInterstitial();
		frames(1);
		Assert.True(AdRotator.i.hasCachedAds());
		AdRotator.i.showTheAd(AdRotator.IN_GAME_MORE_GAMES);
		Assert.True(AdRotator.i.isAdVisible());
		// Closing the Chartboost impression leaves nothing cached, so the exit show quits at once
		// instead of showing an ad.
		Chartboost.CBBinding.closeImpression();
		Assert.False(AdRotator.i.hasCachedAds());
		AdRotator.i.showTheAd(AdRotator.MAIN_MENU_EXIT);
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void adsAreSpacedByFibonacciMinutes() {
		ads();
		frames(1);
		// The first threshold is 120 s and the second 300 s, one second past each failing. After
		// the reset, with Time.time still 300, the next threshold is 360 s.
		float[] times = { 119, 120, 299, 300 };
		bool[] expected = { false, true, false, true };
		for (int n = 0; n < times.Length; n++) {
			Time.time = times[n];
			Assert.Equal(expected[n], AdRotator.i.isTimeToShowTheAd());
		}
		AdRotator.i.resetAdCountersOnPlay();
		Time.time = 359;
		Assert.False(AdRotator.i.isTimeToShowTheAd());
		Time.time = 360;
		Assert.True(AdRotator.i.isTimeToShowTheAd());
	}

	[Fact]
	public void showMoreGamesPrefersMoreAppsThenAnyCachedAd() {
		GameControllerScript.saveFullVersion(0);
		ads();
		frames(1);
		// The first call uses Chartboost's More Apps and the second, after the close, uses
		// AppLovin's preload. Once showTheAd has taken the remaining interstitial, the third call
		// finds nothing and returns false.
		Assert.True(AdRotator.i.showMoreGames(AdRotator.IN_GAME_MORE_GAMES));
		Assert.False(Chartboost.CBBinding.hasCachedMoreApps());
		Chartboost.CBBinding.closeImpression();
		Assert.True(AdRotator.i.showMoreGames(AdRotator.IN_GAME_MORE_GAMES));
		Assert.False(AppLovin.HasPreloadedInterstitial());
		AdRotator.i.showTheAd(AdRotator.IN_GAME_MORE_GAMES);
		Assert.False(AdRotator.i.showMoreGames(AdRotator.IN_GAME_MORE_GAMES));
	}

	[Fact]
	public void afterTheAdEachButtonResumesItsAction() {
		scenes();
		GameControllerScript.saveFullVersion(1);
		ads();
		AdRotator.i.initButtonReferences();
		// Time is stopped before the exit button's ad. In the full edition, one frame later time
		// runs again and the main menu is loaded.
		Time.timeScale = 0;
		AdRotator.i.showTheAd(AdRotator.IN_GAME_EXIT_BUTTON);
		frames(1);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("main_menu", Application.loadedLevelName);

		Application.LoadLevel(1);
		frames(1);
		AdRotator.i.initButtonReferences();
		// The restart reloads play, making the third load, and unpauses audio. The more-games
		// button that follows neither reloads nor quits, while the main-menu exit quits.
		AudioListener.pause = true;
		AdRotator.i.showTheAd(AdRotator.IN_GAME_RESTART_BUTTON);
		frames(1);
		Assert.Equal(3, playLoads);
		Assert.False(AudioListener.pause);

		AdRotator.i.showTheAd(AdRotator.IN_GAME_MORE_GAMES);
		frames(1);
		Assert.Equal(3, playLoads);
		Assert.False(Application.hasQuit);
		AdRotator.i.showTheAd(AdRotator.MAIN_MENU_EXIT);
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void theShownAdPausesOnlyTheRestartOnceItsButtonsAreFoundAndItsCloseRestarts() {
		scenes();
		GameControllerScript.saveFullVersion(0);
		ads();
		AppLovin.ShowInterstitial();
		frames(1);
		// Before initButtonReferences, showing the restart ad leaves timeScale at 1. Only after
		// the references are found does pauseGameForTheAd stop time and audio. Closing the ad
		// resumes time and reloads play.
		AdRotator.i.showTheAd(AdRotator.IN_GAME_RESTART_BUTTON);
		Assert.Equal(1, Time.timeScale);
		AdRotator.i.initButtonReferences();
		AdRotator.i.pauseGameForTheAd();
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Chartboost.CBBinding.closeImpression();
		frames(1);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, playLoads);

		AdRotator.i.initButtonReferences();
		// With a fresh interstitial cached, the exit button's ad does not stop time.
		Chartboost.CBBinding.cacheInterstitial();
		AdRotator.i.showTheAd(AdRotator.IN_GAME_EXIT_BUTTON);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void chartboostIsWiredInTheFreeEditionAndUnwiredOnDisable() {
		GameControllerScript.saveFullVersion(0);
		GameObject o = ads().gameObject;
		Assert.True(Chartboost.CBBinding.initialized);
		Assert.True(Chartboost.CBBinding.hasCachedInterstitial());
		Assert.True(Chartboost.CBBinding.hasCachedMoreApps());
		// OnApplicationPause is sent to the scene, and the Chartboost side prints its paused
		// state.
		Assert.Contains("[chartboost] paused True", output(() => Host.send("OnApplicationPause", true)));

		AppLovin.ShowInterstitial();
		frames(1);
		AdRotator.i.showTheAd(AdRotator.MAIN_MENU_EXIT);
		// A click on the exit interstitial also ends in quitting.
		Chartboost.CBManager.didClickInterstitialEvent("Default");
		Assert.True(Application.hasQuit);

		// Deactivating the ad object clears both Chartboost event handlers and leaves the binding
		// uninitialized.
		o.SetActive(false);
		Assert.Null(Chartboost.CBManager.didShowInterstitialEvent);
		Assert.Null(Chartboost.CBManager.didCloseInterstitialEvent);
		Assert.False(Chartboost.CBBinding.initialized);
	}

	[Fact]
	public void chartboostRegistersNothingInTheFullEdition() {
		GameControllerScript.saveFullVersion(1);
		ads();
		Assert.False(Chartboost.CBBinding.initialized);
		Assert.Null(Chartboost.CBManager.didShowInterstitialEvent);
		Assert.False(Chartboost.CBBinding.hasCachedInterstitial());
	}

	[Fact]
	public void theBrowserHookAfterItsAdResumesThePendingAction() {
		scenes();
		GameControllerScript.saveFullVersion(1);
		ads();
		AdRotator.i.initButtonReferences();
		AppLovin.PreloadInterstitial();
		// The exit action is still pending after a frame, because the level stays "play". Only the
		// browser hook's call loads the main menu.
		AdRotator.i.showTheAd(AdRotator.IN_GAME_EXIT_BUTTON);
		frames(1);
		Assert.Equal("play", Application.loadedLevelName);
		add("BrowserCommunication").AddComponent<BrowserCommunicationJS>().callRestartGameAfterTheAd();
		frames(1);
		Assert.Equal("main_menu", Application.loadedLevelName);
	}
}
