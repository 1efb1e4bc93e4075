/*
 * Checks the main menu script: music follows the sound_on setting frame by frame, and its start-up
 * effects take place. The back key first closes a visible Chartboost impression, does nothing
 * while the premium group is shown, and otherwise quits. In the free edition, the back key either
 * shows the cached exit ad and quits when it closes, or quits at once when nothing is cached.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTest : GameTest {
	[Fact]
	public void menuMusicFollowsTheSoundSetting() {
		AudioSource music = menu().audio;
		frames(1);
		Assert.True(music.isPlaying);
		PlayerPrefs.SetInt("sound_on", 0);
		frames(1);
		Assert.False(music.isPlaying);
		PlayerPrefs.SetInt("sound_on", 1);
		frames(1);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void menuStartSavesTheFullVersionActivatesPlayGamesAndHidesTheNavigationBar() {
		menu();
		// The full version is already saved before any frame runs, while Play Games becomes the
		// active platform only after the first frame.
		Assert.True(GameControllerScript.isFullVersion());
		frames(1);
		Assert.Same(PlayGamesPlatform.Instance, Social.Active);
		Screen.fullScreen = false;
		Host.send("OnApplicationFocus", true);
		Assert.True(Screen.fullScreen);
	}

	[Fact]
	public void backKeyQuitsTheFullVersionUnlessAnAdOrThePremiumGroupTakesIt() {
		AAMainMenuActivityScript script = menu();
		ads();
		frames(1);
		Chartboost.CBBinding.cacheInterstitial();
		Chartboost.CBBinding.showInterstitial("Default");
		escape();
		Assert.False(Chartboost.CBBinding.isImpressionVisible());
		Assert.False(Application.hasQuit);
		script.getPremiumGroup.SetActive(true);
		escape();
		Assert.False(Application.hasQuit);
		script.getPremiumGroup.SetActive(false);
		escape();
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void backKeyInTheFreeEditionShowsTheCachedExitAdAndQuitsWhenItCloses() {
		menu();
		GameControllerScript.saveFullVersion(0);
		// Stored network 1 is the one whose visible impression the Chartboost close ends.
		AdRotator.saveNextAd(1);
		ads();
		frames(1);
		escape();
		Assert.True(AdRotator.i.isAdVisible());
		Assert.False(Application.hasQuit);
		Chartboost.CBBinding.closeImpression();
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void backKeyInTheFreeEditionQuitsWhenNoAdIsCached() {
		menu();
		GameControllerScript.saveFullVersion(0);
		// This ad object has no ChartBoostScript, and AppLovin's preload is spent next, so no ad
		// is cached when the back key comes.
		add("AdRotator").AddComponent<AdRotator>();
		AppLovin.ShowInterstitial();
		frames(1);
		escape();
		Assert.True(Application.hasQuit);
	}
}
