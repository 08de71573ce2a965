// Stand-in for the engine's social platform, a sign-in service that is not rebuilt:
// the local user's sign-in succeeds, each leaderboard keeps its best reported score, and the leaderboards UI prints them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Social
	{
		private static readonly Dictionary<string, long> best = new Dictionary<string, long>();
		public static readonly LocalUser localUser = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			long old;
			if (!best.TryGetValue(board, out old) || score > old) best[board] = score;
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			foreach (KeyValuePair<string, long> b in best) Debug.Log("Leaderboard " + b.Key + ": " + b.Value);
		}
	}

	public class LocalUser
	{
		public void Authenticate(Action<bool> callback) { callback(true); }
	}
}
