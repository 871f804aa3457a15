/*
 * Shop row for a consumable item: Init stores the item and fills the labels, and a buy click
 * purchases it and refreshes the row to show the new count.
 */
using System;
using UnityEngine;

public class ConsumableCell : MonoBehaviour
{
    public UISprite image;
    public UILabel title;
    public UILabel description;
    public UILabel count;
    public UILabel m_BuyCost;
    public UILabel m_BuyLabel;
    private ShopItemConsumable m_ShopItem;

    public void Init(ShopPanelController controller, ShopItemConsumable shopItem)
    {
        m_ShopItem = shopItem;
        RefreshCell();
        gameObject.SetActive(true);
    }

    private void RefreshCell()
    {
        // Title and description keys come from the item's runtime type name, so a type named Foo
        // uses the keys Foo and Foo_desc.
        title.text = Localization.Get(m_ShopItem.GetType().Name).ToUpper();
        m_BuyCost.text = string.Format("{0} :coin:", m_ShopItem.GetCost().ToString());
        m_BuyLabel.text = Localization.Get("GetMore");
        image.spriteName = m_ShopItem.GetImageName();
        description.text = Localization.Get(m_ShopItem.GetType().Name + "_desc");
        count.text = "You have: " + m_ShopItem.GetCount();
    }

    public void OnBuyClick()
    {
        // If Buy throws the game's exception, the row is not refreshed and the error is only
        // logged.
        try
        {
            m_ShopItem.Buy();
            RefreshCell();
        }
        catch (BreaklooseException ex)
        {
            Debug.Log("Exception: " + ex.Message);
        }
    }
}
