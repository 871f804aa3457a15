/*
 * Shows the end-of-run summary: rank icon and name, coins and zombies from the run, total coins,
 * score, and an embedded ranking panel. Init also saves the current missions. When the run set a
 * new high score, it reports the score, opens the high score panel and clears the flag so this
 * happens once. Every button sends an analytics event, and every one except double coins returns
 * the panel to the pool after opening the next screen.
 */
using System;
using Connectors;
using Database.Objects;
using GameSubsystem;
using UnityEngine;

public class GameOverPanelController : PanelController {

	public UILabel m_Coins;
	public UILabel m_Zombies;
	public UILabel m_Score;
	public UILabel m_CoinsTotal;

	public UISprite m_RankSprite;
	public UISprite m_RankSpriteAnimated;
	public UILabel m_RankName;

	private Run m_Run;
	private RankingPanelController m_RankingPanel;
	
	public void Init(Run run, FBook facebook, MilitaryRank currentRank) {
		this.m_Run = run;
		
		m_RankSprite.spriteName = "level_" + currentRank.ID;
		m_RankSpriteAnimated.spriteName = "level_" + currentRank.ID;
		m_RankName.text = Localization.Get(currentRank.Name).ToUpper();
		
		m_Coins.text = m_Run.coins.ToString("D4");
		
		// The zombie total is the sum of the combo counts, e.g. {3, 2, 1} gives 6, shown as 0006.
		int zombies = 0;
		for (int i = 0; i < m_Run.zombiesCombo.Length; i++) {
			zombies += m_Run.zombiesCombo[i];
		}
		
		m_Zombies.text = zombies.ToString("D4");

		m_CoinsTotal.text = BaseData.inventory.GetCoins().ToString("D6");
		
		int score = m_Run.GetScore();
		m_Score.text = score.ToString("D6");
		
		
		m_RankingPanel = GetComponentInChildren<RankingPanelController>();
		m_RankingPanel.Init(facebook);

		BaseData.missionEngine.SaveCurrentMissions();

        if (BaseData.HasNewHighScore)
        {
            Game.GetGame().competitionNetwork.ReportScore(BaseData.playerConfig.HighScore, "highscore");
            Game.GetGame().guiController.OpenNewHighScorePanel(BaseData.playerConfig.HighScore);
			BaseData.HasNewHighScore = false;
		}

		// The blood and death overlays of the in-game panel are hidden only when that panel
		// exists.
		if (game.guiController.inGamePanel != null)
		{
			game.guiController.inGamePanel.bloodBackground.Hide();
			game.guiController.inGamePanel.deathBackground.Hide();
		}
	}
	
	public void OnHomeBtnClick() {
		GuiController.NewOpenMainPanel();
		GA.API.Design.NewEvent("GameOver:HomeClick");
		
		Pool.DropObject(gameObject);
	}
	
	public void OnPlayBtnClick() {
		Game.GetGame().Play ();
		GA.API.Design.NewEvent("GameOver:PlayClick");
		
		Pool.DropObject(gameObject);
	}
	
	public void OnBuyCoinsBtnClick() {
		Game.GetGame().guiController.OpenShopPanel(ShopType.Shop);
		GA.API.Design.NewEvent("GameOver:BuyCoinsClick");
		
		Pool.DropObject(gameObject);
	}

	public void OnDoubleCoinsBtnClick() {
		Game.GetGame().guiController.OpenDoubleCoinsPanel();
		GA.API.Design.NewEvent("GameOver:DoubleCoinsClick");
	}

	public void OnBoostBtnClick() {
		Game.GetGame().guiController.OpenShopPanel(ShopType.Boosts);
		GA.API.Design.NewEvent("GameOver:BoostsClick");
				
		Pool.DropObject(gameObject);
	}

	public override void OnAndroidBackButton() {
		OnHomeBtnClick();
	}
}
