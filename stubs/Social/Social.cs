// Stand-in for Unity's Social API (game services sign-in and leaderboards): keeps the best score
// reported to each board and prints them when the boards are shown.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		// Host side: sign-in fails while set.
		public static bool refuseSignIn;
		// Host side: the best reported score of each board.
		public static Dictionary<string, long> scores = new Dictionary<string, long>();

		private static LocalUser user = new LocalUser();

		public static ILocalUser localUser
		{
			get { return user; }
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!user.authenticated)
			{
				callback(false);
				return;
			}
			Debug.Log("Social::ReportScore " + score + " to " + board);
			if (!scores.TryGetValue(board, out long best) || score > best)
				scores[board] = score;
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			Debug.Log("Social::ShowLeaderboardUI");
			foreach (KeyValuePair<string, long> board in scores)
				Debug.Log("Social::ShowLeaderboardUI " + board.Key + ": " + board.Value);
		}
	}
}
