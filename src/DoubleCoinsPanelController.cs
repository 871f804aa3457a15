/*
 * Panel for the one-time double-coins purchase. Init looks up that product among the in-app items
 * and shows either its price or an already-bought note. A buy click opens a wait window and starts
 * the purchase, and the callback hides the button on success and closes the wait window either
 * way.
 */
using System;
using UnityEngine;

public class DoubleCoinsPanelController : PanelController
{
    public UILabel m_Title;
    public GameObject m_BuyButton;
    public UILabel m_BuyLabel;
    public UILabel m_BuyedLabel;
    private WaitWindow m_WaitWindow;
    private PurchasableItem m_PurchasableItem;
    
    public void Init()
    {
        m_BuyedLabel.gameObject.SetActive(false);
        m_Title.text = Localization.Get("com.breakloose.doublecoins").ToUpper();
        // Linear search by product id; the first match is kept.
        foreach (PurchasableItem item in Game.GetGame().inAppPurchases.AllPurchasableItems())
        {
            if (item.Id == "com.breakloose.doublecoins")
            {
                m_PurchasableItem = item;
                break;
            }
        }
        if (m_PurchasableItem != null)
        {
            string price = m_PurchasableItem.localizedPriceString;
            // A missing localized price shows as N/A.
            m_BuyLabel.text = price == null ? "N/A" : price;
            // A purchase count above zero means it was already bought, so the buy button is
            // swapped for the note.
            if (Unibiller.GetPurchaseCount(m_PurchasableItem) > 0)
            {
                m_BuyButton.SetActive(false);
                m_BuyedLabel.text = Localization.Get("DoubleYourCoinsAlreadyBuyed");
                m_BuyedLabel.gameObject.SetActive(true);
            }
        }
    }

    public void OnBuyClick()
    {
        m_WaitWindow = Game.GetGame().guiController.Wait();
        Game.GetGame().inAppPurchases.PurchaseItem(m_PurchasableItem, new Util.SuccessResultCallback(CallBack));
    }

    private void CallBack(bool success)
    {
        Debug.Log("Double Coin purchase window: " + success);
        if (success)
        {
            m_BuyedLabel.text = Localization.Get("DoubleYourCoinsBuyed");
            m_BuyedLabel.gameObject.SetActive(true);
            m_BuyButton.SetActive(false);
        }
        m_WaitWindow.Close();
    }

    public void OnCloseButtonClick()
    {
        Pool.DropObject(gameObject);
    }

    /// <summary>
    /// Back closes the panel and, if an object named GameOverPanel is present, gives it back the
    /// current-panel role.
    /// </summary>
    public override void OnAndroidBackButton()
    {
        OnCloseButtonClick();
        GameObject gameOver = GameObject.Find("GameOverPanel");
        if (gameOver != null)
        {
            Game.GetGame().guiController.SetCurrentPanel(gameOver);
        }
    }
}
