/*
 * One row of the shop's reward list. Init fills its icon and labels from a reward type and count,
 * and a claim click either reports success at once for the free promotional types or plays a
 * rewarded video and credits items when the video finishes. The callback passed to Init receives
 * true or false, and a finished video also hides the row.
 */
using UnityEngine;
using Subsystems.Advertisement;

public class RewardWatchVideoCell : Core.BaseBehaviour {
	
    public UISprite m_Icon;
    public UILabel m_Title;
    public UILabel m_Description;
    public UILabel m_ButtonLabel;
    public UILabel m_ButtonAmount;

    /// <summary>
    /// Reward type, amount and result callback from Init, read again when the row is clicked and
    /// when the video ends.
    /// </summary>
    private RewardType m_RewardType;
    private int m_Count;
    private Util.SuccessResultCallback m_ResultCallback;
 

    public void Init(
        RewardType reward,
        int count,
        string title,
        string buttonLabel,
        Util.SuccessResultCallback callback)
    {
        m_RewardType = reward;
        m_Count = count;
        // title is a localization key; the description uses the key with Description appended,
        // formatted with the count as {0} and the enum name as {1}.
        m_Title.text = Localization.Get(title).ToUpper();
        m_Description.text = string.Format(Localization.Get(title + "Description"), count, reward.ToString());
        m_ButtonLabel.text = Localization.Get(buttonLabel);

        m_ResultCallback = callback;

        // The three promotional types replace the description with buttonLabel as given, which the
        // shop passes already localized, and put fixed English text on the button.
        switch (m_RewardType)
        {
            case RewardType.Coins:
                m_Icon.spriteName = "com.breakloose.coinspack10000";
                m_ButtonAmount.text = string.Format("{0} :coin:", count);
            break;
            case RewardType.EnergyDrink:
                m_Icon.spriteName = "shop_icon_drink";
                m_ButtonAmount.text = string.Format("{0} :energy_drink:", count);
            break;
            case RewardType.StarterPack:
                m_Icon.spriteName = "com.breakloose.starterpack";

                m_Description.text = buttonLabel;
                m_ButtonLabel.text = "FREE";
                m_ButtonAmount.text = "TODAY ONLY";
            break;
            case RewardType.RemoveAds:
                m_Icon.spriteName = "block-ads";

                m_Description.text = buttonLabel;
                m_ButtonLabel.text = "FREE";
                m_ButtonAmount.text = "TODAY ONLY";
            break;
            case RewardType.FreeDoubleCoins:
                m_Icon.spriteName = "com.breakloose.doublecoins";

                m_Description.text = buttonLabel;
                m_ButtonLabel.text = "FREE";
                m_ButtonAmount.text = "UNTIL ABR 19";
            break;

            default: break;
        }
        gameObject.SetActive(true);
    }

    public void OnClaimRewards()
    {
        // These types need no video: the callback gets true at once and removing the row is left
        // to the caller.
        if (m_RewardType == RewardType.StarterPack || m_RewardType == RewardType.FreeDoubleCoins || m_RewardType == RewardType.RemoveAds)
        {
            m_ResultCallback(true);
        }
        else if (m_RewardType == RewardType.Coins)
        {
            // Coins and every other type request the same rewarded video; what is credited is
            // decided later by the item name the ad system reports.
            Game.GetGame().ads.ShowVideoRewarded( AdSystems.Chartboost, "Main Menu", ShowDelegate);
        }
        else
        {
            Game.GetGame().ads.ShowVideoRewarded( AdSystems.Chartboost, "Main Menu", ShowDelegate);
        }
    }

    /// <summary>
    /// Result handler for the ad video. Any result other than Finished reports false and leaves the
    /// row visible.
    /// </summary>
    void ShowDelegate(ShowResult result, string item, int amount)
    {
        Debug.Log(string.Format("Give to user {0} x {1}", item, amount.ToString()));
        if (result != Subsystems.Advertisement.ShowResult.Finished)
        {
            m_ResultCallback(false);
            return;
        }

        // The amount credited is m_Count from Init, not the amount argument; an item name other
        // than Coin or EnergyDrink credits nothing but still hides the row and reports true.
        switch (item)
        {
            case "Coin":
                BaseData.inventory.CreditCoins(m_Count);
                Game.GetGame().notifications.Show("com.breakloose.coinspack10000", string.Format( Localization.Get("YouReceive"),m_Count, Localization.Get("Coins")), 3,  "mike_Hey");
            break;
            case "EnergyDrink":
                BaseData.inventory.CreditInstantRage(m_Count);
                Game.GetGame().notifications.Show("shop_icon_drink", string.Format(Localization.Get("YouReceive"),m_Count, Localization.Get("EnergyDrinks")), 3, "mike_Hey");
                break;
            default: break;
        }
        gameObject.SetActive(false);
        m_ResultCallback(true);
    }
}
