/*
 * Hosts a friends panel that embeds a ranking panel and a button for the game's competition
 * network. Init hands the social connector to the child ranking panel and labels the button with
 * the network's name. Clicking the button shows the leaderboard if already signed in; otherwise it
 * signs in first, reports the stored scores and then shows the leaderboard, with a wait window
 * shown throughout.
 */
using Connectors;
using UnityEngine;

public class FriendsPanelController : PanelController
{
	public GameObject m_CompetitionNetworkButton;
	public UISprite m_CompetitionNetworkIcon;
	public UILabel m_CompetitionNetworkLabel;

	private RankingPanelController m_RankingPanel;

	public void Init(FBook facebook) {
		m_RankingPanel = GetComponentInChildren<RankingPanelController>();
		m_RankingPanel.Init(facebook);

		m_CompetitionNetworkIcon.spriteName = Game.GetGame().competitionNetwork.GetName();
		m_CompetitionNetworkLabel.text = Game.GetGame().competitionNetwork.GetName();
	}
	
	public void OnCloseButtonClick() {
		GuiController.NewOpenMainPanel();
		GA.API.Design.NewEvent("FriendsPanel:CloseButton");

		Pool.DropObject(gameObject);
	}
	
	public void OnHomeButtonClick() {
		GuiController.NewOpenMainPanel();
		GA.API.Design.NewEvent("FriendsPanel:HomeButton");

		Pool.DropObject(gameObject);
	}

	public void OnCompetitionNetworkClick() {
		CompetitionNetwork cn = Game.GetGame().competitionNetwork;
		WaitWindow waitWindow = Game.GetGame().guiController.Wait();

		if (cn.IsLoggedIn()) {
			cn.ShowLeaderboard();
			waitWindow.Close(1.5f);
		}
		else {
			waitWindow.Show();

			// Scores are reported only when positive and only after a successful sign-in. The wait
			// window closes whether sign-in succeeded or not.
			cn.Login((result) => {
				if (result) {
					if (BaseData.playerConfig.HighScore > 0)
						cn.ReportScore(BaseData.playerConfig.HighScore, "highscore");

					if (PersistentConditions.GetLast("zombies") > 0)
						cn.ReportScore(PersistentConditions.GetLast("zombies"), "zombies");

					cn.ShowLeaderboard();
				}
				waitWindow.Close();
			});
		}

		// The analytics event is sent at once, before the sign-in callback has run.
		GA.API.Design.NewEvent ("FriendsPanel:CompetitionNetwork:" + cn.GetName());
	}

	public override void OnAndroidBackButton()
	{
		OnCloseButtonClick();
	}
}
