/*
 * Reward row for following an external link. Init fills the texts and picks an icon and amount
 * format for a coin or energy drink reward. Claiming credits the reward, marks the link as
 * followed, removes the row, opens the link and calls back the owner.
 */
using System;
using UnityEngine;

public class RewardFollowLinkCell : Core.BaseBehaviour
{
    public UISprite m_Icon;
    public UILabel m_Title;
    public UILabel m_Description;
    public UILabel m_ButtonLabel;
    public UILabel m_ButtonAmount;
    private Subsystems.Advertisement.RewardType m_RewardType;
    private int m_Count;
    private string m_Link;
    private string m_Key;
    private Util.ResultCallback m_ResultCallback;

    public void Init(Subsystems.Advertisement.RewardType reward, int count, string title, string buttonLabel, string link, Util.ResultCallback callback)
    {
        m_Key = title;
        m_RewardType = reward;
        m_Count = count;
        m_Title.text = Localization.Get(title).ToUpper();
        // The description format gets the count as {0} and the reward type name as {1}.
        m_Description.text = string.Format(Localization.Get(title + "Description"), count, reward.ToString());
        m_ButtonLabel.text = Localization.Get(buttonLabel);
        m_Link = link;
        m_ResultCallback = callback;
        // Any other reward type leaves the icon and amount label unchanged.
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
        // Records this link as used under the title key; energy drink rewards are then credited as
        // instant rage.
        PersistentConditions.CanFollowLink(m_Key, true);
        switch (m_RewardType)
        {
            case Subsystems.Advertisement.RewardType.Coins:
                BaseData.inventory.CreditCoins(m_Count);
                Game.GetGame().notifications.Show("com.breakloose.coinspack10000", string.Format(Localization.Get("YouReceive"), m_Count, Localization.Get("Coins")), 3.0f, "mike_Hey");
                break;
            case Subsystems.Advertisement.RewardType.EnergyDrink:
                BaseData.inventory.CreditInstantRage(m_Count);
                Game.GetGame().notifications.Show("shop_icon_drink", string.Format(Localization.Get("YouReceive"), m_Count, Localization.Get("EnergyDrinks")), 3.0f, "mike_Hey");
                break;
        }
        // Destroy only takes effect at the end of the frame, so opening the link and the callback
        // still run.
        UnityEngine.Object.Destroy(gameObject);
        Application.OpenURL(m_Link);
        m_ResultCallback();
    }
}
