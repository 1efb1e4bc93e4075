using UnityEngine;

/// <summary>
/// The game's settings and records, each kept as a PlayerPrefs int; a flag reads true when it is
/// not 0.
/// </summary>
public static class GameControllerScript {

	// full version
	public static void saveFullVersion(int full) {
		PlayerPrefs.SetInt ("full_version", full);
	}
	public static bool isFullVersion() {
		return PlayerPrefs.GetInt ("full_version", 0) != 0;
	}

	// sound is on until it is switched off
	public static bool isSoundOn() {
		return PlayerPrefs.GetInt ("sound_on", 1) != 0;
	}

	// device
	public static bool isIpad() {
		return SystemInfo.deviceModel.Contains ("iPad");
	}

	// social sign-in
	public static void saveSocialLoggedIn(int loggedIn) {
		PlayerPrefs.SetInt ("social_logged_in", loggedIn);
	}
	public static bool isSocialLoggedIn() {
		return PlayerPrefs.GetInt ("social_logged_in", 0) != 0;
	}
	public static void saveDontWantSocialLoggedIn(int dontWant) {
		PlayerPrefs.SetInt ("dont_want_social_logged_in", dontWant);
	}
	public static bool isDontWantSocialLoggedIn() {
		return PlayerPrefs.GetInt ("dont_want_social_logged_in", 0) != 0;
	}

	// first start
	public static void saveWasFirstStart(int was) {
		PlayerPrefs.SetInt ("was_first_start", was);
	}
	public static bool wasFirstStart() {
		return PlayerPrefs.GetInt ("was_first_start", 0) != 0;
	}

	// high scores
	public static void saveHighScore(int score) {
		PlayerPrefs.SetInt ("high_score", score);
	}
	public static int getHighScore() {
		return PlayerPrefs.GetInt ("high_score", 0);
	}
	public static int getNoPodlogaHS() {
		return PlayerPrefs.GetInt ("no_podloga_hs", 0);
	}
	public static int getYellowRiderHS() {
		return PlayerPrefs.GetInt ("yellow_rider_hs", 0);
	}
	public static int getInfiniteTimeWarpHS() {
		return PlayerPrefs.GetInt ("infinite_time_warp_hs", 0);
	}
}
