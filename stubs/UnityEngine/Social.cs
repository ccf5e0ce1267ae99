// Stand-in for the Unity engine's Social API, not the real one: a local player who signs in at
// once, best scores kept per board, and a leaderboard that is logged.
using System;
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		string userName { get; }
		string id { get; }
		void Authenticate (Action<bool> callback);
	}

	public interface IScore {
	}
}

namespace UnityEngine {
	using UnityEngine.SocialPlatforms;

	public static class Social {
		static Dictionary<string, long> boards = new Dictionary<string, long> ();

		class LocalUser : ILocalUser {
			public string userName {
				get { return "local player"; }
			}

			public string id {
				get { return "0"; }
			}

			public void Authenticate (Action<bool> callback) {
				callback (true);
			}
		}

		public static ILocalUser localUser = new LocalUser ();

		public static void ReportScore (long score, string board, Action<bool> callback) {
			boards [board] = Math.Max (score, boards.GetValueOrDefault (board));
			callback (true);
		}

		public static void ShowLeaderboardUI () {
			foreach (KeyValuePair<string, long> board in boards)
				Debug.Log ("leaderboard " + board.Key + ": " + board.Value);
		}
	}
}
