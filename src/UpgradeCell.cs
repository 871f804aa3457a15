/*
 * Shop row for one upgrade. Init stores the item, fills the row and tells the parent table to lay
 * out again; a buy click buys one more level and redraws the row.
 */
using UnityEngine;

public class UpgradeCell : MonoBehaviour {
		
    public UILabel title;
	public UILabel m_BuyCost;
	public UILabel m_BuyLabel;
	public UISprite image;
	public UIProgressBar progress;
	public UILabel description;
	
	private ShopItemUpgrade m_ShopItem;
	
	
	public void Init(ShopPanelController controller, ShopItemUpgrade shopItem)
	{
		m_ShopItem = shopItem;
		RefreshCell();
        gameObject.SetActive(true);

		UITable table = NGUITools.FindInParents<UITable>(gameObject);
        table.repositionNow = true;
	}
	
	private void RefreshCell()
	{
		int maxLevel = ShopItem.GetMaxLevel();
		title.text = Localization.Get(m_ShopItem.GetType().Name).ToUpper();

		// At max level the cost reads FULL and the buy label is emptied.
		m_BuyCost.text  = m_ShopItem.GetLevel() < maxLevel ? string.Format("{0} :coin:", m_ShopItem.GetCost().ToString()) : "FULL";
		m_BuyLabel.text = m_ShopItem.GetLevel() < maxLevel ? Localization.Get("Buy") : string.Empty;
        image.spriteName = m_ShopItem.GetImageName();
        description.text = Localization.Get(m_ShopItem.GetType().Name + "_desc");
		
		int level = m_ShopItem.GetLevel();
        // Maps level 1 to max onto 0 to 1; for example level 3 of 5 gives 2 / 4 = 0.5, and at
        // level 1 the bar's foreground is hidden.
        progress.value = (float)(level-1) / (float)(maxLevel - 1);

        progress.foregroundWidget.gameObject.SetActive(level > 1);
	}
	
	public void OnBuyClick()
	{
		// Clicks at max level do nothing; if Buy throws the caught exception type, it is logged
		// and the row is not redrawn.
		if (m_ShopItem.GetLevel() >= ShopItem.GetMaxLevel())
		{
			return;
		}
		try 
		{
			m_ShopItem.Buy();

			RefreshCell();
		}
		catch (BreaklooseException e)
		{
			Debug.Log("Exception: " + e.Message);
		}
	}
}
