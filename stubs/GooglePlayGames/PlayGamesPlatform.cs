// Stand-in for the Google Play Games plug-in: the local user, and the best score per leaderboard.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi {

	public class PlayGamesClientConfiguration {

		public class Builder {

			public PlayGamesClientConfiguration Build () {
				return new PlayGamesClientConfiguration ();
			}
		}
	}
}

namespace GooglePlayGames {

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {

		public static PlayGamesPlatform Instance;

		Dictionary<string, long> best = new Dictionary<string, long> ();

		public static void InitializeInstance (BasicApi.PlayGamesClientConfiguration configuration) {
			if (Instance == null) {
				Instance = new PlayGamesPlatform ();
			}
		}

		public static PlayGamesPlatform Activate () {
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser {
			get { return this; }
		}

		public bool authenticated { get; private set; }

		/// <summary>
		/// Always succeeds at once, with no sign-in.
		/// </summary>
		public void Authenticate (Action<bool> callback) {
			authenticated = true;
			callback (true);
		}

		public void ReportScore (long score, string board, Action<bool> callback) {
			best[board] = Math.Max (score, best.GetValueOrDefault (board, long.MinValue));
			callback (true);
		}

		public void ShowLeaderboardUI (string board) {
			// Logs a line instead of opening the leaderboard screen; a board never reported to
			// throws.
			Debug.Log ("Leaderboard " + board + ": " + Environment.UserName + " " + best[board]);
		}
	}
}
