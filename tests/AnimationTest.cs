/*
 * Runs menu animations for set stretches of host time and checks positions, scales, sounds, and
 * the sign-in and score reports the animations trigger. near() compares each axis to four decimal
 * places, because the animations end on float values. The glass bubble helper sets four pop clips
 * and whether the bubble starts the social sign-in.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class AnimationTest : GameTest {
	static void seconds(float time) {
		Host.run(time, false);
	}

	static void near(Vector3 expected, Vector3 actual) {
		Assert.Equal(expected.x, actual.x, 4);
		Assert.Equal(expected.y, actual.y, 4);
		Assert.Equal(expected.z, actual.z, 4);
	}

	[Fact]
	public void menuTextsSlideToTheirOffsetsFromTheParentAfterTheirDelays() {
		GameObject bubbles = add("Bubbles", 1, 2), hubble = add("Hubble", -1, 2);
		GameObject bubblesText = add("BubblesText", 1, 6), hubbleText = add("HubbleText", -1, 6);
		bubblesText.transform.parent = bubbles.transform;
		hubbleText.transform.parent = hubble.transform;
		bubblesText.AddComponent<AnimationBubblesTextScript>();
		hubbleText.AddComponent<AnimationHubbleTextScript>();
		// At 0.85 s the bubbles text still sits at its start (1, 6), while the hubble text has
		// already left y = 6.
		seconds(0.85f);
		near(new Vector3(1, 6, 0), bubblesText.transform.position);
		Assert.NotEqual(6, hubbleText.transform.position.y);
		seconds(1.1f);
		// The final positions are offsets from the parents: the bubbles text ends at (1, 2) +
		// (-1.211248, -0.5215865) and the hubble text at (-1, 2) + (-1.207991, -0.5032368).
		near(new Vector3(-1.211248f + 1, -0.5215865f + 2, 0), bubblesText.transform.position);
		near(new Vector3(-1.207991f - 1, -0.5032368f + 2, 0), hubbleText.transform.position);
	}

	[Theory]
	[InlineData("iPad4,1", 3.2f)]
	[InlineData("Nexus 5", 2.2f)]
	public void highScoreBackingSlidesLeftOfTheLens(string device, float gap) {
		SystemInfo.deviceModel = device;
		AnimationLenseScript lens = add("Lense").AddComponent<AnimationLenseScript>();
		lens.leftBorder = 5;
		AnimationBtnHighPodkladka backing = add("BtnHighPodkladka", -10, 0).AddComponent<AnimationBtnHighPodkladka>();
		backing.animationLenseScript = lens;
		backing.positionItself();
		seconds(2.1f);
		near(new Vector3(5 - gap, backing.toY, 0), backing.transform.position);
	}

	AnimationGlassBubbleScript bubble(bool startSocialAuthenticate) {
		GameObject o = add("GlassBubble");
		o.transform.localScale = new Vector3(0, 0, 0);
		o.AddComponent<AudioSource>();
		AnimationGlassBubbleScript script = o.AddComponent<AnimationGlassBubbleScript>();
		script.audioPop1 = new AudioClip { name = "pop1" };
		script.audioPop2 = new AudioClip { name = "pop2" };
		script.audioPop3 = new AudioClip { name = "pop3" };
		script.audioPop4 = new AudioClip { name = "pop4" };
		script.startSocialAuthenticate = startSocialAuthenticate;
		return script;
	}

	[Fact]
	public void glassBubbleScalesInWithAPopThenSignsInAndReportsThePositiveHighScores() {
		PlayerPrefs.SetInt("high_score", 5);
		PlayerPrefs.SetInt("yellow_rider_hs", 3);
		PlayGamesPlatform.Activate();
		AnimationGlassBubbleScript script = bubble(true);
		// The pop sound starts between 1.9 s and 2.1 s. The scores are reported only after 3.1 s,
		// when the bubble has reached scale 0.7.
		seconds(1.9f);
		Assert.False(script.audio.isPlaying);
		seconds(0.2f);
		Assert.Contains(script.audio.clip.name, new[] { "pop1", "pop2", "pop3", "pop4" });
		Assert.Empty(PlayGamesPlatform.Instance.reports);
		seconds(1);
		near(new Vector3(0.7f, 0.7f, 0.7f), script.transform.localScale);
		// Both stored high scores are positive, so both are reported: the normal mode first, then
		// the yellow rider board.
		Assert.Equal(new[] { "score " + Achievements.HS_NORMAL_MODE_ID + " 5", "score " + Achievements.HS_YELLOW_RIDER_ID + " 3" }, PlayGamesPlatform.Instance.reports);
		Assert.True(GameControllerScript.isSocialLoggedIn());
		Assert.True(GameControllerScript.wasFirstStart());
	}

	[Theory]
	[InlineData(0, 0, 0, true, true)]
	[InlineData(1, 1, 0, true, true)]
	[InlineData(1, 1, 1, true, false)]
	[InlineData(0, 0, 0, false, false)]
	public void glassBubbleSignsInOnTheFirstStartOrWhenSignedInBefore(int firstStartDone, int loggedIn, int dontWant, bool accepts, bool signedIn) {
		GameControllerScript.saveWasFirstStart(firstStartDone);
		GameControllerScript.saveSocialLoggedIn(loggedIn);
		GameControllerScript.saveDontWantSocialLoggedIn(dontWant);
		PlayGamesPlatform.Activate();
		PlayGamesPlatform.Instance.playerAccepts = accepts;
		bubble(true);
		seconds(3.1f);
		Assert.Equal(signedIn, PlayGamesPlatform.Instance.authenticated);
		Assert.Equal(dontWant == 1 || !accepts, GameControllerScript.isDontWantSocialLoggedIn());
	}

	[Fact]
	public void popNoDelayShrinksThenGrows() {
		AnimationGlassBubbleScript script = bubble(false);
		script.startOnAwake = false;
		script.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		script.animatePopNoDelay();
		seconds(0.2f);
		// After 0.2 s the x scale has shrunk from 0.7 to between 0.65 and 0.69. By 0.7 s, x and y
		// have grown to 0.75 while z stays 0.7.
		Assert.InRange(script.transform.localScale.x, 0.65f, 0.69f);
		seconds(0.5f);
		near(new Vector3(0.75f, 0.75f, 0.7f), script.transform.localScale);
	}

	[Fact]
	public void popNoDelayWithASpeedShrinksThenPopsOutAndLoadsLevelOne() {
		Host.addScene("main_menu", () => {});
		Host.addScene("play", () => {});
		AnimationGlassBubbleScript script = bubble(false);
		script.startOnAwake = false;
		script.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		// With a speed of 0.5 the bubble is at 0.65 after 0.51 s. No level is loaded until after
		// 4.11 s. By 4.31 s, x and y are 0 and level 1 is loaded.
		script.animatePopNoDelay(0.5f);
		seconds(0.51f);
		near(new Vector3(0.65f, 0.65f, 0.7f), script.transform.localScale);
		seconds(3.6f);
		Assert.Equal(-1, Application.loadedLevel);
		seconds(0.2f);
		near(new Vector3(0, 0, 0.7f), script.transform.localScale);
		Assert.Equal(1, Application.loadedLevel);
	}
}
