/*
 * Reward row for rating the game. Init fills the texts, icon and amount for the reward, and
 * claiming hides the row and opens the rate dialog. OnRate receives the choice, returns focus to
 * the shop and logs it. Unless the dialog was dismissed, it then destroys the row and calls back
 * the owner.
 */
using System;
using UnityEngine;

public class RewardRateBreakloosekCell : Core.BaseBehaviour
{
    public UISprite m_Icon;
    public UILabel m_Title;
    public UILabel m_Description;
    public UILabel m_ButtonLabel;
    public UILabel m_ButtonAmount;
    private Subsystems.Advertisement.RewardType m_RewardType;
    private string m_Key;
    private Util.ResultCallback m_ResultCallback;

    public void Init(Subsystems.Advertisement.RewardType reward, int count, string title, string buttonLabel, Util.ResultCallback callback)
    {
        m_Key = title;
        m_RewardType = reward;
        m_Title.text = Localization.Get(title).ToUpper();
        m_Description.text = string.Format(Localization.Get(title + "Description"), count, reward.ToString());
        m_ButtonLabel.text = Localization.Get(buttonLabel);
        m_ResultCallback = callback;
        switch (m_RewardType)
        {
            case Subsystems.Advertisement.RewardType.Coins:
                m_Icon.spriteName = "com.breakloose.coinspack10000";
                m_ButtonAmount.text = string.Format("{0} :coin:", count);
                break;
            case Subsystems.Advertisement.RewardType.EnergyDrink:
                m_Icon.spriteName = "shop_icon_drink";
                m_ButtonAmount.text = string.Format("{0} :energy_drink:", count);
                break;
        }
        gameObject.SetActive(true);
    }

    public void OnClaimRewards()
    {
        gameObject.SetActive(false);
        // The show event is logged only when the GUI controller reports that it opened the dialog.
        if (Game.GetGame().guiController.Rate(Constants.PC_RATE_REWARD, true, new Util.IndexResultCallback(OnRate)))
        {
            GA.API.Design.NewEvent("RateWindow:Show", 1.0f);
        }
    }

    private void OnRate(int index)
    {
        GameObject shopPanel = GameObject.Find("ShopPanel");
        if (shopPanel != null)
        {
            Game.GetGame().guiController.SetCurrentPanel(shopPanel);
        }
        // -1 comes from the back button; the row stays hidden but is kept, and the owner is not
        // called.
        if (index == -1)
        {
            return;
        }
        switch (index)
        {
            case 0:
                GA.API.Design.NewEvent("RateWindow:Now", 1.0f);
                // Only Now marks the key, the same mark that RewardFollowLinkCell sets when its
                // reward is claimed.
                PersistentConditions.CanFollowLink(m_Key, true);
                break;
            case 1:
                GA.API.Design.NewEvent("RateWindow:Later", 1.0f);
                break;
            case 2:
                GA.API.Design.NewEvent("RateWindow:Never", 1.0f);
                break;
        }
        // Later and Never also remove the row and notify the owner, though only Now marked the
        // key.
        UnityEngine.Object.Destroy(gameObject);
        m_ResultCallback();
    }

}
