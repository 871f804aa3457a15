/*
 * Asks the player to rate the game for a coin reward and reports the choice through an index
 * callback: 0 for rate now, 1 for later, 2 for never and -1 for the back button.
 */
using UnityEngine;

public class RateWindow : PanelController
{
    public UILabel m_RewardLabel;

	private Util.IndexResultCallback m_BtIndexCallback;
    private TweenAlpha m_TweenAlpha;

    private int m_Reward;

    protected override void Awake()
    {
        base.Awake();
        m_TweenAlpha = GetComponent<TweenAlpha>();
    }

    public void Rate(int reward, Util.IndexResultCallback callback = null)
    {
		m_Reward = reward;
        m_BtIndexCallback = callback;
        m_RewardLabel.text = string.Format(Localization.Get("RateReward"), reward);
        gameObject.SetActive(true);
        game.guiController.SetCurrentPanel(gameObject);
    }

    /// <summary>
    /// Coins are credited and the rate counter is bumped before the store page opens, so the reward
    /// is granted whether or not the player goes on to rate.
    /// </summary>
    public void OnBtRateNow()
    {
        BaseData.inventory.CreditCoins(m_Reward);
        Game.GetGame().notifications.Show("com.breakloose.coinspack10000", string.Format(Localization.Get("YouReceive"), m_Reward, Localization.Get("Coins")), 3.0f, "mike_Hey");
        GA.API.Design.NewEvent("Player:PickUp:Coins", m_Reward);
        PersistentConditions.IncRate();
        
        Application.OpenURL("market://details?id=com.belvelin.breakloose");
        if (m_BtIndexCallback != null)
        {
            m_BtIndexCallback(0);
        }
        Close();
    }

    /// <summary>
    /// Later leaves the rate counter unchanged, unlike Now and Never.
    /// </summary>
    public void OnBtRateLater()
    {
        if (m_BtIndexCallback != null)
        {
            m_BtIndexCallback(1);
        }
        Close();
    }

    public void OnBtRateNever()
    {
        PersistentConditions.IncRate();
        if (m_BtIndexCallback != null)
        {
            m_BtIndexCallback(2);
        }
        Close();
    }

    /// <summary>
    /// Returns the window to the pool, then rewinds and re-enables the alpha tween.
    /// </summary>
    public void Close()
    {
        Pool.DropObject(gameObject);
        m_TweenAlpha.ResetToBeginning();
        m_TweenAlpha.enabled = true;
    }

    /// <summary>
    /// Back reports -1 and closes without crediting or counting anything.
    /// </summary>
    public override void OnAndroidBackButton()
    {
		if (m_BtIndexCallback != null)
		{
			m_BtIndexCallback(-1);
		}
		Close();
    }
}
