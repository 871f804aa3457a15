using System;
using UnityEngine;

namespace Connectors
{
    /// <summary>
    /// The platform leaderboards, over the engine's social API. Scores are reported only while
    /// signed in; reporting never starts a sign-in.
    /// </summary>
    public class CompetitionNetwork
    {
        public static CompetitionNetwork Instantiate()
        {
            return new CompetitionNetwork();
        }

        /// <summary>
        /// Used as both the button's sprite name and its label.
        /// </summary>
        public string GetName()
        {
            return "GameCenter";
        }

        public bool IsLoggedIn()
        {
            return Social.localUser.authenticated;
        }

        public void Login(Action<bool> done)
        {
            Social.localUser.Authenticate(done);
        }

        /// <summary>
        /// The game's board names ("highscore", "zombies") map to the platform's board ids.
        /// </summary>
        public void ReportScore(int score, string board)
        {
            if (IsLoggedIn())
            {
                Social.ReportScore(score, "com.breakloose." + board, (success) => {});
            }
        }

        public void ShowLeaderboard()
        {
            Social.ShowLeaderboardUI();
        }
    }
}
