using UnityEngine;

/// <summary>
/// Each achievement keeps a PlayerPrefs int flag that defaults to 0 when the key is absent. Unlocks
/// report 0.0f progress and passes report 100.0f.
/// </summary>
public class Achievements : MonoBehaviour {
	//public class constants
	public static string HS_NORMAL_MODE_ID = "YOUR_LEADERBOARD_ID_NORMAL_MODE";
	public static string HS_INFINITE_TW_MODE_ID = "YOUR_LEADERBOARD_ID_INFINITE_TW_MODE";
	public static string HS_NO_PODLOGA_ID = "YOUR_LEADERBOARD_ID_NO_PODLOGA";
	public static string HS_YELLOW_RIDER_ID = "YOUR_LEADERBOARD_ID_YELLOW_RIDER";
	public static string A_SL_NYAN_CAT_HIGH_ID = "YOUR_ACHIEVEMENT_ID_NYAN_CAT_HIGH";
	public static string A_SL_NYAN_CAT_LONG_ID = "YOUR_ACHIEVEMENT_ID_NYAN_CAT_LONG";
	public static string A_SL_BALOON_ID = "YOUR_ACHIEVEMENT_ID_BALOON";
	public static string A_SL_INFINITE_TW_ID = "YOUR_ACHIEVEMENT_ID_INFINITE_TW";
	public static string A_SL_YELLOW_RIDER_ID = "YOUR_ACHIEVEMENT_ID_YELLOW_RIDER";
	public static string A_SL_NO_PODLOGA_ID = "YOUR_ACHIEVEMENT_ID_NO_PODLOGA";
	public static string A_SG_CASSIOPEIA_ID = "YOUR_ACHIEVEMENT_ID_CASSIOPEIA";
	public static string A_SG_URSA_MAJOR_ID = "YOUR_ACHIEVEMENT_ID_URSA_MAJOR";
	public static string A_SG_ORION_ID = "YOUR_ACHIEVEMENT_ID_ORION";
	public static string A_SG_GEMINI_ID = "YOUR_ACHIEVEMENT_ID_GEMINI";
	
	// secret levels

	
	// save the achievement nyan cat unlock
	public static void saveSecretLevelNyanCatUnlocked(int full) {
		// write in player prefs
		PlayerPrefs.SetInt ("ach_secret_level_nyancat_unlocked", full);

		// The cast assumes PlayGamesPlatform is the active social platform, as the main menu's
		// Start makes it. The local flag is already written before this check, so the unlock is
		// recorded even when signed out.
		if(((GooglePlayGames.PlayGamesPlatform)Social.Active).IsAuthenticated ()) {
			// save achievement
			Social.ReportProgress(A_SL_NYAN_CAT_HIGH_ID, 0.0f, (bool success) => {
			});
			// save achievement
			Social.ReportProgress(A_SL_NYAN_CAT_LONG_ID, 0.0f, (bool success) => {
			});
		} else {
			// do nothing
		}
	}
	// was secret level nyan cat unlocked
	public static bool wasSecretLevelNyanCatUnlocked() {
		// Any non-zero value counts as true, so a full of 2 reads the same as 1.
		if (PlayerPrefs.GetInt ("ach_secret_level_nyancat_unlocked", 0) == 0) {
			// not unlocked
			return false;
		} else {
			//secret level unlocked
			return true;
		}
	}
	// save the achievement nyan cat heigh pass
	public static void saveSecretLevelNyanCatHeightPassed(int full) {
		// if authenticated save the great achievement
		if(((GooglePlayGames.PlayGamesPlatform)Social.Active).IsAuthenticated ()) {	
			// save achievement
			Social.ReportProgress(A_SL_NYAN_CAT_HIGH_ID, 100.0f, (bool success) => {
				// When signed in, the flag is written only after the service confirms. A failed
				// report leaves it at 0, so a later call reports again.
				if(success) {
					//if success no duplicates will happen
					// write player prefs
					PlayerPrefs.SetInt ("ach_secret_level_nyancat_height_passed", full);
				} else {
					//also do nothing
				}
			});	
		} else {
			// write player prefs
			PlayerPrefs.SetInt ("ach_secret_level_nyancat_height_passed", full);
		}
	}
	// was secret level nyan cat height passed
	public static bool wasSecretLevelNyanCatHeightPassed() {
		// This flag may be 1 without the service ever being told, because the signed-out branch
		// writes it directly.
		if (PlayerPrefs.GetInt ("ach_secret_level_nyancat_height_passed", 0) == 0) {
			// not unlocked
			return false;
		} else {
			//secret level unlocked
			return true;
		}
	}
	// save the achievement nyan cat long pass
	public static void saveSecretLevelNyanCatLongPassed(int full) {
		// if authenticated save the great achievement
		if(((GooglePlayGames.PlayGamesPlatform)Social.Active).IsAuthenticated ()) {	
			// save achievement
			Social.ReportProgress(A_SL_NYAN_CAT_LONG_ID, 100.0f, (bool success) => {
				if(success) {
					//if success no duplicates will happen
					// write player prefs
					PlayerPrefs.SetInt ("ach_secret_level_nyancat_long_passed", full);
				} else {
					//also do nothing
				}
			});	
		} else {
			// write player prefs
			PlayerPrefs.SetInt ("ach_secret_level_nyancat_long_passed", full);
		}
	}
	// was secret level nyan cat long passed
	public static bool wasSecretLevelNyanCatLongPassed() {
		if (PlayerPrefs.GetInt ("ach_secret_level_nyancat_long_passed", 0) == 0) {
			// not unlocked
			return false;
		} else {
			//secret level unlocked
			return true;
		}
	}
	// save the achievement time warp unlock
	public static void saveSecretLevelTimeWarpUnlocked(int full) {
		// if logged in the google account save this achievement
		if(((GooglePlayGames.PlayGamesPlatform)Social.Active).IsAuthenticated ()) {
			//save achievement
			Social.ReportProgress(A_SL_INFINITE_TW_ID, 0.0f, (bool success) => {
				// Unlike the nyan cat unlock, this flag is written only when signed in and the
				// report succeeds. A signed-out player never gets it locally.
				if(success) {
					//if success no duplicates will happen
					// write in player prefs
					PlayerPrefs.SetInt ("ach_secret_level_timewarp_unlocked", full);
				} else {
					//do nothing
				}
			});
		} else {
			//do nothing
		}
	}
	// was secret level time warp unlocked
	public static bool wasSecretLevelTimeWarpUnlocked() {
		if (PlayerPrefs.GetInt ("ach_secret_level_timewarp_unlocked", 0) == 0) {
			// not unlocked
			return false;
		} else {
			//secret level unlocked
			return true;
		}
	}
	// save the achievement time warp pass
	public static void saveSecretLevelTimeWarpPassed(int full) {
		// if signed in, save achievement
		if(((GooglePlayGames.PlayGamesPlatform)Social.Active).IsAuthenticated ()) {
			// save achievement
			Social.ReportProgress(A_SL_INFINITE_TW_ID, 100.0f, (bool success) => {
				// The callback runs when the service answers, not before this method returns.
				// Reading the flag right after the call may still give false.
				if(success) {
					//if success no duplicates will happen
					// write player prefs
					PlayerPrefs.SetInt ("ach_secret_level_timewarp_passed", full);
				} else {
					//also do nothing
				}
			});	
		} else {
			// write player prefs
			PlayerPrefs.SetInt ("ach_secret_level_timewarp_passed", full);
		}
	}
	// was secret level time warp passed
	public static bool wasSecretLevelTimeWarpPassed() {
		if (PlayerPrefs.GetInt ("ach_secret_level_timewarp_passed", 0) == 0) {
			// not unlocked
			return false;
		} else {
			//secret level unlocked
			return true;
		}
	}
	// save the achievement baloon unlock
	public static void saveSecretLevelBaloonUnlocked(int full) {
		// if logged in the google account save this achievement
		if(((GooglePlayGames.PlayGamesPlatform)Social.Active).IsAuthenticated ()) {
			//save achievement
			Social.ReportProgress(A_SL_BALOON_ID, 0.0f, (bool success) => {
				// As with time warp, the baloon unlock is stored only after a confirmed report,
				// never offline.
				if(success) {
					//if success no duplicates will happen
					// write in player prefs
					PlayerPrefs.SetInt ("ach_secret_level_baloon_unlocked", full);
				} else {
					//do nothing
				}
			});
		} else {
			//do nothing
		}
	}
	// was secret level baloon unlocked
	public static bool wasSecretLevelBaloonUnlocked() {
		if (PlayerPrefs.GetInt ("ach_secret_level_baloon_unlocked", 0) == 0) {
			// not unlocked
			return false;
		} else {
			// secret level unlocked
			return true;
		}
	}
	// save the achievement baloon pass
	public static void saveSecretLevelBaloonPassed(int full) {
		// if signed in, save achievement
		if(((GooglePlayGames.PlayGamesPlatform)Social.Active).IsAuthenticated ()) {
			// save achievement
			Social.ReportProgress(A_SL_BALOON_ID, 100.0f, (bool success) => {
				// The pass reports to the same ID as the unlock, but at 100.0f progress. The two
				// flags are stored under separate keys.
				if(success) {
					//if success no duplicates will happen
					// write player prefs
					PlayerPrefs.SetInt ("ach_secret_level_baloon_passed", full);
				} else {
					//also do nothing
				}
			});	
		} else {
			// write player prefs
			PlayerPrefs.SetInt ("ach_secret_level_baloon_passed", full);
		}
	}
	// was secret level baloon passed
	public static bool wasSecretLevelBaloonPassed() {
		if (PlayerPrefs.GetInt ("ach_secret_level_baloon_passed", 0) == 0) {
			// not unlocked
			return false;
		} else {
			//secret level unlocked
			return true;
		}
	}
	// save the achievement stargazers cassiopeia
	public static void saveStargazersCassiopeia(int full) {
		// if signed in, save achievement
		if(((GooglePlayGames.PlayGamesPlatform)Social.Active).IsAuthenticated ()) {
			// save achievement
			Social.ReportProgress(A_SG_CASSIOPEIA_ID, 100.0f, (bool success) => {
				// Stargazer flags are written only after confirmed success. When signed out,
				// nothing is stored and the call has no effect.
				if(success) {
					//if success no duplicates will happen
					// write player prefs
					PlayerPrefs.SetInt ("ach_stargazers_cassiopeia", full);
				} else {
					//also do nothing
				}
			});
		} else {
			//do nothing
		}
	}
	// was stargazers cassiopae
	public static bool wasStargazersCassiopeia() {
		if (PlayerPrefs.GetInt ("ach_stargazers_cassiopeia", 0) == 0) {
			// not unlocked
			return false;
		} else {
			//achievement unlocked
			return true;
		}
	}
	// save the achievement stargazers ursa major
	public static void saveStargazersUrsaMajor(int full) {
		// if signed in, save achievement
		if(((GooglePlayGames.PlayGamesPlatform)Social.Active).IsAuthenticated ()) {
			//save achievement
			Social.ReportProgress(A_SG_URSA_MAJOR_ID, 100.0f, (bool success) => {
				if(success) {
					//if success no duplicates will happen
					// write player prefs
					PlayerPrefs.SetInt ("ach_stargazers_ursamajor", full);
				} else {
					//also do nothing
				}
			});
		} else {
			//do nothing
		}
	}
	// was stargazers urasa major
	public static bool wasStargazersUrsaMajor() {
		if (PlayerPrefs.GetInt ("ach_stargazers_ursamajor", 0) == 0) {
			// not unlocked
			return false;
		} else {
			//achievement unlocked
			return true;
		}
	}
	// save the achievement stargazers orion	
	public static void saveStargazersOrion(int full) {
		// if signed in, save achievement
		if(((GooglePlayGames.PlayGamesPlatform)Social.Active).IsAuthenticated ()) {
			// save achievement
			Social.ReportProgress(A_SG_ORION_ID, 100.0f, (bool success) => {
				if(success) {
					//if success no duplicates will happen
					//write player prefs
					PlayerPrefs.SetInt ("ach_stargazers_orion", full);
				} else {
					//also do nothing
				}
			});
		} else {
			//do nothing
		}
	}
	// was stargazers orion
	public static bool wasStargazersOrion() {
		if (PlayerPrefs.GetInt ("ach_stargazers_orion", 0) == 0) {
			// not unlocked
			return false;
		} else {
			//achievement unlocked
			return true;
		}
	}
	// save the achievement stargazers gemini
	public static void saveStargazersGemini(int full) {
		// if signed in, save achievement
		if(((GooglePlayGames.PlayGamesPlatform)Social.Active).IsAuthenticated ()) {
			// save achievement
			Social.ReportProgress(A_SG_GEMINI_ID, 100.0f, (bool success) => {
				if(success) {
					//if success no duplicates will happen
					// write player prefs
					PlayerPrefs.SetInt ("ach_stargazers_gemini", full);
				} else {
					//also do nothing
				}
			});
		} else {
			// do nothing
		}
	}
	// was stargazers gemini
	public static bool wasStargazersGemini() {
		if (PlayerPrefs.GetInt ("ach_stargazers_gemini", 0) == 0) {
			return false;
		} else {
			return true;
		}
	}

	// save the achievement gold bubble
	public static void saveGoldBubbleJumper(int full) {
		if(((GooglePlayGames.PlayGamesPlatform)Social.Active).IsAuthenticated()) { 
			// Reports to A_SL_YELLOW_RIDER_ID while storing under the gold bubble key. Both must
			// be kept in step if either changes.
			Social.ReportProgress(A_SL_YELLOW_RIDER_ID, 100.0f, (bool success) => {
				if(success) {
					//if success no duplicates will happen
					PlayerPrefs.SetInt ("ach_gold_bubble_jumper", full);
				} else {
					//also do nothing
				}
			});
		} else {
			//do nothing
		}
	}
	// was gold bubble jumper
	public static bool wasGoldBubbleJumper() {
		if (PlayerPrefs.GetInt ("ach_gold_bubble_jumper", 0) == 0) {
			return false;
		} else {
			return true;
		}
	}
	// save the achievement bubble combo
	public static void saveBubbleComboJumper(int full) {
		if(((GooglePlayGames.PlayGamesPlatform)Social.Active).IsAuthenticated ()) { 
			// Reports to A_SL_NO_PODLOGA_ID while storing under the bubble combo key.
			Social.ReportProgress(A_SL_NO_PODLOGA_ID, 100.0f, (bool success) => {
				if(success) {
					//if success no duplicates will happen
					PlayerPrefs.SetInt ("ach_bubble_combo_jumper", full);
				} else {
					//also do nothing
				}
			});

		} else {
			//do nothing
		}
	}
	// was bubble combo jumper
	public static bool wasBubbleComboJumper() {
		if (PlayerPrefs.GetInt ("ach_bubble_combo_jumper", 0) == 0) {
			return false;
		} else {
			return true;
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
