using System.Linq;
using Database.Objects;
using UnityEngine;
using Xunit;

public class FriendsTests : ServiceTest
{
	/// <summary>
	/// Job: friends. The Facebook login pays the first-connect reward and shows the friends' ranking
	/// from the game server; invite opens its dialog; after a run with a new high score the share
	/// button posts it; the leaderboard button signs in, reports the high score and shows the board.
	/// </summary>
	[Fact]
	public void LoginRankingInviteShareLeaderboard()
	{
		if (InNewProcess()) return;
		StartServer();
		RegisterOtherPlayer("20000000002", "Friend Two", 5000);
		Start();
		CaptureLog();

		Click("FriendsButton");
		Assert.Contains("Label=\"Connect and get 1000 coins\"", Session.Screen());
		Click("FacebookLoginButton");
		Assert.Equal(1000, BaseData.inventory.GetCoins());
		Assert.True(WaitUntil(() => RankingNames() == "Friend Two,Local Player"), Session.Screen());
		Assert.Contains("Score=\"5000\"", Session.Screen());
		Click("InviteButton");
		Assert.Contains("Facebook invite: Select friends to invite", Log());
		Click("CloseButton");

		PlayUntilRunEnds();
		int highScore = BaseData.playerConfig.HighScore;
		Assert.True(WaitUntil(() => Session.FindClickable("ShareButton") != null, 5f), Session.Screen());
		Click("ShareButton");
		Assert.Contains("Facebook feed: New high score: " + highScore + "! | Local Player scored " + highScore + " points!", Log());
		Click("CloseButton");
		Click("HomeButton");

		Click("FriendsButton");
		Click("CompetitionNetworkButton");
		Assert.Contains("Leaderboard com.breakloose.highscore: " + highScore, Log());
	}

	// The names of the ranking's rows, top first.
	private static string RankingNames()
	{
		FriendScrollView view = Object.FindObjectOfType<FriendScrollView>();
		return string.Join(",", view.table.transform.Cast<Transform>()
			.Where(t => t.gameObject.activeSelf)
			.OrderByDescending(t => t.name, System.StringComparer.Ordinal)
			.Select(t => t.GetComponent<FriendCell>().friendName.text));
	}
}
