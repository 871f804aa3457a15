using System;
using System.Collections.Generic;
using UnityEngine;
using Util;

/// <summary>
/// The current missions and the rank. A mission not yet done can be skipped for its SkipCost in
/// coins; its stamps are then given at the end of the next run.
/// </summary>
public class MissionsPanelController : PanelController
{
	public UIRankCoatOfArms m_CoatOfArms;
	public UIMissionTable m_MissionTable;

	public void Init(IList<IMission> currentMissions, MilitaryRank rank)
	{
		m_CoatOfArms.Init(rank);
		// UIMissionTable.Init appends, so the rows of an earlier Init are removed first.
		Clear(m_MissionTable.gameObject);
		m_MissionTable.Init(currentMissions);
	}

	/// <summary>
	/// Called by the skip button of a row. Returns false when the coins are too few; the player is
	/// then offered the coin shop, as ShopItem.BuyCoins does.
	/// </summary>
	public bool SkipMission(Missions.Mission mission)
	{
		// The mission is marked only after the debit, so that DebitCoins does not open the
		// mission-complete panel for it: its stamps come at the end of the next run.
		if (BaseData.inventory.DebitCoins(mission.SkipCost, MissionCompleteContinueCallback.None))
		{
			mission.ForcedCompleted = true;
			BaseData.missionEngine.SaveCurrentMissions();
			return true;
		}

		Game game = Game.GetGame();
		int missingCoins = mission.SkipCost - BaseData.inventory.GetCoins();
		PurchasableItem package = game.inAppPurchases.GetMinPackageToBuyItem(missingCoins);
		game.guiController.Alert(
			String.Format(Localization.Get("NoCoins"), missingCoins, game.inAppPurchases.GetRewardCount(package.Id, "com.breakloose.coinspack")),
			Localization.Get("ShopBuyCoins"),
			OnBuyCoinsAnswer);
		return false;
	}

	private void OnBuyCoinsAnswer(bool yesClick)
	{
		// The alert took over as the current panel.
		Game.GetGame().guiController.SetCurrentPanel(gameObject);
		if (yesClick)
		{
			Clear(m_MissionTable.gameObject);
			Pool.DropObject(gameObject);
			Game.GetGame().guiController.OpenShopPanel(ShopType.Shop);
		}
	}

	public void OnCloseBtnClick()
	{
		GuiController.NewOpenMainPanel();
		Clear(m_MissionTable.gameObject);
		Pool.DropObject(gameObject);
	}

	public override void OnAndroidBackButton()
	{
		OnCloseBtnClick();
	}
}
