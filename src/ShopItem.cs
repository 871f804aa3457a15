/*
 * Base for shop entries: subclasses supply the title, description, image and cost. When a purchase
 * cannot be afforded, BuyCoins shows an alert offering a coin pack, and OnBuyCancelClick handles
 * the answer.
 */
using System;
using UnityEngine;

public abstract class ShopItem
{
    private WaitWindow m_WaitWindow;

    public abstract string GetTitle();

    public abstract string GetDescription();

    public abstract string GetImageName();

    public abstract int GetCost();

    public virtual void Buy() {}

    public void BuyCoins()
    {
        Game game = Game.GetGame();
        // Example: a cost of 500 with 320 coins gives 180, which selects the smallest package and
        // fills the NoCoins message.
        int difference = GetCost() - BaseData.inventory.GetCoins();
        string message = Localization.Get("NoCoins");
		PurchasableItem minimumItemPackageToBuy = game.inAppPurchases.GetMinPackageToBuyItem(difference);
		
		game.guiController.Alert
		(
			String.Format(message, difference, game.inAppPurchases.GetRewardCount(minimumItemPackageToBuy.Id, "com.breakloose.coinspack")),
			Localization.Get("ShopBuyCoins"),
			OnBuyCancelClick
		);
    }

	private void OnBuyCancelClick(bool yesClick)
	{
		// The shop panel becomes current again whatever the answer; a yes closes it and reopens
		// the shop.
		GameObject shopPanel = GameObject.Find("ShopPanel");
        if (shopPanel != null)
        {
        	Game.GetGame().guiController.SetCurrentPanel(shopPanel);
		}

		if(yesClick)
		{
			if (shopPanel != null)
	        {
				shopPanel.GetComponent<ShopPanelController> ().OnClose();
			}
			
			Game.GetGame().guiController.OpenShopPanel(ShopType.Shop);
		}
	}

	private void OnReturnPurchase(bool success)
    {
        m_WaitWindow.Close(0);
    }

    public static int GetMaxLevel()
    {
        return ( Constants.POWERUP_UPGRADE_COSTS.GetLength(0) + 1 );
    }
}
