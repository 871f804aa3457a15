/*
 * Wraps one row of the accessory table, picked by id, and turns it into shop actions: ownership
 * and equip checks, equipping, restoring the character's default part for the same slot,
 * previewing on a model, and buying. Buy either grants and equips the item, or shows an alert
 * whose answer is handled by OnBuyCancelClick. An already-owned item is not charged.
 */
using System;
using UnityEngine;

public class Accessory
{
	public int id;
	public int characterId;
	public int typeId;
	private WaitWindow m_WaitWindow;

	/// <summary>
	/// Column 1 of the row gives the owning character and column 2 the slot. Slot 0 is head and 1
	/// is torso; GetTypeName reports any other value as legs.
	/// </summary>
	public Accessory(int id)
	{
		this.id = id;
		this.characterId = Constants.ACESSORIES[id, 1];
		this.typeId = Constants.ACESSORIES[id, 2];
	}

	public string GetImageName()
	{
		return "Accessory_" + id.ToString();
	}

	public string GetTypeName()
	{
		if (typeId == 0) return "Head";
		else if (typeId == 1) return "Torso";
		else return "Legs";
	}

	public int GetCost()
	{
		return Constants.ACESSORIES[id, 3];
	}

	public bool IsOwned()
	{
		return BaseData.inventory.HasItem(id);
	}

	public bool IsEquiped()
	{
		return BaseData.characterLook.IsEquiped(id);
	}

	/// <summary>
	/// Sends the id to the slot setter that matches typeId. A typeId outside 0 to 2 changes
	/// nothing.
	/// </summary>
	public void Equip()
	{
		switch (typeId)
		{
			case 0: BaseData.characterLook.SetHead(id); break;
			case 1: BaseData.characterLook.SetTorso(id); break;
			case 2: BaseData.characterLook.SetLegs(id); break;
		}
	}

	public void Unequip()
	{
		// The replacement is the character's default part for the same slot, so the slot is never
		// left without a part.
		int defaultPart = BaseData.GetDefaultPart(characterId, typeId);
		switch (typeId)
		{
			case 0: BaseData.characterLook.SetHead(defaultPart); break;
			case 1: BaseData.characterLook.SetTorso(defaultPart); break;
			case 2: BaseData.characterLook.SetLegs(defaultPart); break;
		}
	}

	public void Preview(PlayerGadgets player)
	{
		player.SetAccessory(this);
	}

	public bool Buy()
	{
		Util.MissionCompleteContinueCallback type = Util.MissionCompleteContinueCallback.None;
		switch (typeId)
		{
			case 0: type = Util.MissionCompleteContinueCallback.MeHead; break;
			case 1: type = Util.MissionCompleteContinueCallback.MeTorso; break;
			case 2: type = Util.MissionCompleteContinueCallback.MeLegs; break;
		}

		// Thanks to the short-circuit, an owned item skips DebitCoins and is not charged again.
		// GiveItem and Equip still run.
		if (IsOwned() || BaseData.inventory.DebitCoins(GetCost(), type))
		{
			BaseData.inventory.GiveItem(id);
			Equip();
			return true;
		}
		else
		{
			Game game = Game.GetGame();

			game.player.AdjustModelForGameplay();

			// Shortfall example: a cost of 500 with 320 coins gives 180. That value fills the
			// localized message and picks the smallest coin package that covers it.
			int missingCoins = GetCost() - BaseData.inventory.GetCoins();
			string message = Localization.Get("NoCoins");
			PurchasableItem package = game.inAppPurchases.GetMinPackageToBuyItem(missingCoins);

			game.guiController.Alert(
				String.Format(message, missingCoins, game.inAppPurchases.GetRewardCount(package.Id, "com.breakloose.coinspack")),
				Localization.Get("ShopBuyCoins"),
				this.OnBuyCancelClick);

			return false;
		}
	}

	/// <summary>
	/// Called with the player's answer to the alert. Yes closes the me panel and opens the coin
	/// shop. No restores the accessory-view pose that Buy replaced with AdjustModelForGameplay.
	/// </summary>
	private void OnBuyCancelClick(bool yesClick)
	{
		GameObject mePanel = GameObject.Find("MePanel");
		if (mePanel != null)
		{
			Game.GetGame().guiController.SetCurrentPanel(mePanel);
		}

		if (yesClick)
		{
			if (mePanel != null)
			{
				mePanel.GetComponent<MePanelController>().OnClose();
			}
			Game.GetGame().guiController.OpenShopPanel(ShopType.Shop);
		}
		else
		{
			Game.GetGame().player.AdjustModelForAccessoryGUI(Vector3.zero);
		}
	}

	private void OnReturnPurchase(bool success)
	{
		m_WaitWindow.Close(0f);
		Game.GetGame().player.AdjustModelForAccessoryGUI(Vector3.zero);
	}
}
