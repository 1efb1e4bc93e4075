/*
 * Checks the button's connectivity helpers against LocalWeb, which receives the requests through
 * the default proxy. A 200 answer makes both checks true and returns the served body; a 503 answer
 * or a closed port makes both false.
 */
using Xunit;

public class ConnectionTest : GameTest {
	[Fact]
	public void aSuccessAnswersTrueWithTheBody() {
		using (new LocalWeb(200, "<html>hi</html>")) {
			Assert.True(AchievementsButtonScript.CheckForInternetConnection());
			Assert.True(AchievementsButtonScript.IsConnected());
			Assert.Equal("<html>hi</html>", AchievementsButtonScript.GetHtmlFromUri("http://google.com"));
		}
	}

	[Fact]
	public void anErrorStatusOrNoServerAnswersFalse() {
		using (new LocalWeb(503, "down")) {
			Assert.False(AchievementsButtonScript.CheckForInternetConnection());
			Assert.False(AchievementsButtonScript.IsConnected());
		}
		LocalWeb.none();
		Assert.False(AchievementsButtonScript.CheckForInternetConnection());
		Assert.False(AchievementsButtonScript.IsConnected());
	}
}
