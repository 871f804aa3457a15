/*
 * Shop row for one store product. Init fills the title, price, image and description from the
 * product id, and a buy click runs the purchase behind a wait window. The callback updates the row
 * and closes the window, and on success it notifies the player and records a revenue event.
 */
using System;
using UnityEngine;

public class InAppCell : Core.BaseBehaviour
{
    public UILabel m_Title;
    public UILabel m_BuyCost;
    public UILabel m_BuyLabel;
    public UISprite m_Image;
    public UILabel m_Description;
    public GameObject m_ButtonBuy;
    public GameObject m_Check;
    private PurchasableItem m_PurchasableItem;
    private WaitWindow m_WaitWindow;

    public void Init(PurchasableItem pi)
    {
        m_PurchasableItem = pi;
        RefreshCell();
        gameObject.SetActive(true);
    }

    private void RefreshCell()
    {
        m_Title.text = Localization.Get(m_PurchasableItem.Id).ToUpper();
        string price = m_PurchasableItem.localizedPriceString;
        m_BuyCost.text = price == null ? "N/A" : price;
        // With no price string the buy label is hidden, and OnBuyClick ignores clicks while it
        // stays null.
        if (price == null)
        {
            m_BuyLabel.gameObject.SetActive(false);
        }
        else
        {
            m_BuyLabel.text = Localization.Get("BuyNow");
            m_BuyLabel.gameObject.SetActive(true);
        }
        m_Image.spriteName = m_PurchasableItem.Id.ToString();
        m_Description.text = Localization.Get(m_PurchasableItem.Id + "_desc");
        UpdateNonConsumableButtonCheck();
    }
    
    public void OnBuyClick()
    {
        if (m_PurchasableItem.localizedPriceString == null)
        {
            return;
        }
        m_WaitWindow = Game.GetGame().guiController.Wait();
        Game.GetGame().inAppPurchases.PurchaseItem(m_PurchasableItem, new Util.SuccessResultCallback(CallBack));
    }

    private void CallBack(bool success)
    {
        UpdateNonConsumableButtonCheck();
        m_WaitWindow.Close();
        if (success)
        {
            Game.GetGame().notifications.Show(m_Image.spriteName, string.Format(Localization.Get("YouReceive"), m_PurchasableItem.localizedTitle, "!"), 4.0f, "mike_Hey");
            // Revenue is sent in hundredths, truncated: a price of 2.5 sends 250.
            GA.API.Business.NewEvent("Shop:InApp:" + m_PurchasableItem.Id, m_PurchasableItem.isoCurrencySymbol, (int)(m_PurchasableItem.priceInLocalCurrency * 100));
        }
    }

    /// <summary>
    /// Only ever switches an owned non-consumable to the checked state and never back;
    /// RestorePurchasesCell also calls it by name through BroadcastMessage.
    /// </summary>
    private void UpdateNonConsumableButtonCheck()
    {
        if (m_PurchasableItem.PurchaseType == PurchaseType.NonConsumable && Unibiller.GetPurchaseCount(m_PurchasableItem) > 0)
        {
            m_Check.SetActive(true);
            m_ButtonBuy.SetActive(false);
        }
    }
}
