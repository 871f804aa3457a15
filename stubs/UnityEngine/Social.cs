// Stand-in for UnityEngine's Social API (platform sign-in and leaderboards): the local user signs in at once; reported scores are kept per board.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		private static LocalUser m_LocalUser = new LocalUser();
		private static Dictionary<string, long> m_BestScores = new Dictionary<string, long>();

		public static ILocalUser localUser
		{
			get { return m_LocalUser; }
		}

		/// <summary>
		/// Keeps the best score of each board.
		/// </summary>
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			long best;
			if (!m_BestScores.TryGetValue(board, out best) || score > best)
			{
				m_BestScores[board] = score;
			}
			callback(true);
		}

		/// <summary>
		/// Shows the boards as log lines.
		/// </summary>
		public static void ShowLeaderboardUI()
		{
			foreach (KeyValuePair<string, long> board in m_BestScores)
			{
				Debug.Log("Leaderboard " + board.Key + ": " + board.Value);
			}
		}

		private class LocalUser : ILocalUser
		{
			private bool m_Authenticated;

			public bool authenticated
			{
				get { return m_Authenticated; }
			}

			public void Authenticate(Action<bool> callback)
			{
				m_Authenticated = true;
				callback(true);
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}
