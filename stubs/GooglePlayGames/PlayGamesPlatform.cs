// Stand-in for the Play Games sign-in service (GooglePlayGames.PlayGamesPlatform), which can't be
// had here. Activate makes it Social.Active; sign-in answers from playerAccepts, which a test may
// change; it records the achievement progress and leaderboard scores reported and each
// achievements UI shown; a report's callback says success only when signed in.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi {}
namespace GooglePlayGames.BasicApi.Multiplayer {}
namespace GooglePlayGames.BasicApi.SavedGame {}
namespace GooglePlayGames.OurUtils {}

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		public static PlayGamesPlatform Instance = new PlayGamesPlatform();
		public static bool DebugLogEnabled;
		public bool playerAccepts = true;
		public List<string> reports = new List<string>();
		public int achievementsUIShown;

		public bool authenticated { get; private set; }
		public ILocalUser localUser { get { return this; } }

		public static void Activate() {
			Social.Active = Instance;
		}

		public bool IsAuthenticated() {
			return authenticated;
		}

		public void Authenticate(Action<bool> callback) {
			authenticated = playerAccepts;
			Debug.Log("[play games] sign-in asked: " + (playerAccepts ? "accepted" : "refused"));
			callback(authenticated);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			report("progress " + achievementID + " " + progress, callback);
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			report("score " + board + " " + score, callback);
		}

		void report(string what, Action<bool> callback) {
			if (authenticated) reports.Add(what);
			Debug.Log("[play games] " + what + (authenticated ? " reported" : " refused: not signed in"));
			callback(authenticated);
		}

		public void ShowAchievementsUI() {
			achievementsUIShown++;
			Debug.Log("[play games] achievements shown");
		}
	}
}
