using UnityEngine;
using Xunit;

public class FacebookTest : GameTest {
	readonly AnimationGlassBubbleScript bubble;
	readonly TextMesh text;

	public FacebookTest() {
		bubble = add("GlassBubble").AddComponent<AnimationGlassBubbleScript>();
		GameObject o = add("HighScoreText");
		text = o.AddComponent<TextMesh>();
		bubble.highScoreTextScript = o.AddComponent<HighScoreTextScript>();
		GameControllerScript.saveHighScore(10);
	}

	[Fact]
	public void aHigherRemoteScoreIsSavedAndShown() {
		FB.score = "50";
		bubble.updateHighScoresFB();
		Assert.Equal(50, GameControllerScript.getHighScore());
		Assert.Equal("50", text.text);
	}

	[Theory]
	[InlineData("4")]
	[InlineData(null)]
	public void otherwiseTheLocalScoreIsPosted(string remote) {
		FB.score = remote;
		bubble.updateHighScoresFB();
		Assert.Equal("10", FB.score);
		Assert.Equal(10, GameControllerScript.getHighScore());
		Assert.Equal("", text.text);
	}

	[Fact]
	public void onAnErrorTheLocalScoreIsPostedWhenAboveZero() {
		FB.error = "(#200) no permission";
		// On an error the local score is printed as posted while it is 10, but not once it is 0.
		Assert.Contains("POST FB SCORE 10", output(bubble.updateHighScoresFB));
		GameControllerScript.saveHighScore(0);
		Assert.DoesNotContain("POST FB SCORE", output(bubble.updateHighScoresFB));
	}
}
