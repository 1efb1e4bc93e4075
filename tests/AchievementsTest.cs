using System;
using UnityEngine;
using Xunit;

public class AchievementsTest : GameTest {
	// save, was, reported id, progress, written when signed out
	static readonly object[][] pairs = {
		new object[] { (Action<int>)Achievements.saveSecretLevelNyanCatUnlocked, (Func<bool>)Achievements.wasSecretLevelNyanCatUnlocked, Achievements.A_SL_NYAN_CAT_HIGH_ID, 0, true },
		new object[] { (Action<int>)Achievements.saveSecretLevelNyanCatHeightPassed, (Func<bool>)Achievements.wasSecretLevelNyanCatHeightPassed, Achievements.A_SL_NYAN_CAT_HIGH_ID, 100, true },
		new object[] { (Action<int>)Achievements.saveSecretLevelNyanCatLongPassed, (Func<bool>)Achievements.wasSecretLevelNyanCatLongPassed, Achievements.A_SL_NYAN_CAT_LONG_ID, 100, true },
		new object[] { (Action<int>)Achievements.saveSecretLevelTimeWarpUnlocked, (Func<bool>)Achievements.wasSecretLevelTimeWarpUnlocked, Achievements.A_SL_INFINITE_TW_ID, 0, false },
		new object[] { (Action<int>)Achievements.saveSecretLevelTimeWarpPassed, (Func<bool>)Achievements.wasSecretLevelTimeWarpPassed, Achievements.A_SL_INFINITE_TW_ID, 100, true },
		new object[] { (Action<int>)Achievements.saveSecretLevelBaloonUnlocked, (Func<bool>)Achievements.wasSecretLevelBaloonUnlocked, Achievements.A_SL_BALOON_ID, 0, false },
		new object[] { (Action<int>)Achievements.saveSecretLevelBaloonPassed, (Func<bool>)Achievements.wasSecretLevelBaloonPassed, Achievements.A_SL_BALOON_ID, 100, true },
		new object[] { (Action<int>)Achievements.saveStargazersCassiopeia, (Func<bool>)Achievements.wasStargazersCassiopeia, Achievements.A_SG_CASSIOPEIA_ID, 100, false },
		new object[] { (Action<int>)Achievements.saveStargazersUrsaMajor, (Func<bool>)Achievements.wasStargazersUrsaMajor, Achievements.A_SG_URSA_MAJOR_ID, 100, false },
		new object[] { (Action<int>)Achievements.saveStargazersOrion, (Func<bool>)Achievements.wasStargazersOrion, Achievements.A_SG_ORION_ID, 100, false },
		new object[] { (Action<int>)Achievements.saveStargazersGemini, (Func<bool>)Achievements.wasStargazersGemini, Achievements.A_SG_GEMINI_ID, 100, false },
		new object[] { (Action<int>)Achievements.saveGoldBubbleJumper, (Func<bool>)Achievements.wasGoldBubbleJumper, Achievements.A_SL_YELLOW_RIDER_ID, 100, false },
		new object[] { (Action<int>)Achievements.saveBubbleComboJumper, (Func<bool>)Achievements.wasBubbleComboJumper, Achievements.A_SL_NO_PODLOGA_ID, 100, false },
	};

	[Fact]
	public void signedInEachReportsItsIdAndWritesItsFlag() {
		var platform = signIn();
		foreach (object[] p in pairs) {
			Assert.False(((Func<bool>)p[1])());
			// Only the reports added by this save are searched. Both nyan cat rows use
			// A_SL_NYAN_CAT_HIGH_ID, with progress 0 and then 100, so an earlier report must not
			// satisfy a later row.
			int before = platform.reports.Count;
			((Action<int>)p[0])(1);
			// Every save is called with 1; the id and progress come from the row, e.g. "progress "
			// + A_SL_BALOON_ID + " 100" for the balloon pass.
			Assert.Contains("progress " + p[2] + " " + p[3], platform.reports.GetRange(before, platform.reports.Count - before));
			Assert.True(((Func<bool>)p[1])());
		}
		// the nyan cat unlock reports both nyan cat ids
		Assert.Equal(pairs.Length + 1, platform.reports.Count);
	}

	[Fact]
	public void signedOutOnlyTheUnlockAndThePassesWriteAtOnce() {
		// The player refuses the sign-in, so the platform is active but not authenticated.
		var platform = signIn(false);
		foreach (object[] p in pairs) {
			((Action<int>)p[0])(1);
			Assert.Equal((bool)p[4], ((Func<bool>)p[1])());
		}
		Assert.Empty(platform.reports);
	}
}
