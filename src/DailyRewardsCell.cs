/*
 * Displays one daily reward entry: an opened or closed icon, a day label, two reward icons with
 * amounts, and at most one of a check mark, a claim button or a countdown. The cell picks which by
 * comparing the entry with the inventory's reward sequence and by the controller's shared flags,
 * so Init must run before SetReward. Update counts down while the countdown is visible and
 * rebuilds the list when it expires. Claiming credits both rewards, marks the entry received,
 * saves and rebuilds.
 */
using UnityEngine;

public class DailyRewardsCell : MonoBehaviour
{
	public UISprite m_RewardSprite;
	public UILabel m_RewardLabel;

	public UISprite m_Reward1Sprite;
	public UILabel m_Reward1Label;

	public UISprite m_Reward2Sprite;
	public UILabel m_Reward2Label;

	public UILabel m_TimeLeft;

	public UISprite m_GetButton;
	public UISprite m_Check;

	private DailyEventsReward m_DailyRewardsReward;

	private DailyEventsPanelController m_Controller;

	public void Init(DailyEventsPanelController controller)
	{
		// Hides the check mark by default; only a received entry turns it back on in SetReward.
		m_Controller = controller;

		m_Check.gameObject.SetActive(false);
	}

	public void SetReward(DailyEventsReward drr)
	{
		m_DailyRewardsReward = drr;

		m_RewardSprite.spriteName = (drr.m_Received) ? "icon_daily_reward_opened" : "icon_daily_reward";
		// The label is the localized prefix followed by the entry ID, e.g. ID 3 gives the prefix
		// then 3.
		m_RewardLabel.text = Localization.Get("EventsDayHash") + drr.m_ID;

		// Reward types other than coins and energy drink leave the sprite as it was.
		switch (drr.m_Reward1) {
		case Subsystems.Advertisement.RewardType.Coins:
			m_Reward1Sprite.spriteName = "com.breakloose.coinspack10000";
			break;
		case Subsystems.Advertisement.RewardType.EnergyDrink:
			m_Reward1Sprite.spriteName = "shop_icon_drink";
			break;
		}
		m_Reward1Label.text = drr.m_Amount1.ToString();

		switch (drr.m_Reward2) {
		case Subsystems.Advertisement.RewardType.Coins:
			m_Reward2Sprite.spriteName = "com.breakloose.coinspack10000";
			break;
		case Subsystems.Advertisement.RewardType.EnergyDrink:
			m_Reward2Sprite.spriteName = "shop_icon_drink";
			break;
		}
		m_Reward2Label.text = drr.m_Amount2.ToString();

		if (drr.m_Received) {
			m_Check.gameObject.SetActive(true);
			m_GetButton.gameObject.SetActive(false);
			m_TimeLeft.gameObject.SetActive(false);
		}
		else if (BaseData.inventory.m_DailyRewardsSequence < drr.m_ID) {
			m_GetButton.gameObject.SetActive(false);

			if (m_Controller.hasTimeLeft)
				m_TimeLeft.gameObject.SetActive(false);
			else
				m_Controller.hasTimeLeft = true;
		}
		else if (m_Controller.hasGetButton) {
			m_TimeLeft.gameObject.SetActive(false);
			m_GetButton.gameObject.SetActive(false);
		}
		else {
			// The first claimable row keeps its claim button and records that in the controller.
			m_TimeLeft.gameObject.SetActive(false);
			m_Controller.hasGetButton = true;
		}
	}

	private void Update() {
		// Only the row holding the countdown does work each frame.
		if (!m_TimeLeft.gameObject.activeSelf)
			return;

		// Seconds left until the last claim time plus the minimum delay. For example, a delay
		// ending 90 seconds from now gives 90, shown as 00:01:30 after the label.
		int seconds = ((int)(BaseData.inventory.m_DailyRewardsLastReceived.Add(DailyEvents.WEEK_REWARD_MIN_DELAY) - System.DateTime.UtcNow).TotalSeconds);

		System.TimeSpan ts = System.TimeSpan.FromSeconds(seconds);

		m_TimeLeft.text = string.Format("{0}{1:D2}:{2:D2}:{3:D2}", Localization.Get("TimeLeft"), ts.Hours, ts.Minutes, ts.Seconds);

		// Once the delay has passed, lets the daily events state reset and rebuilds the daily
		// rewards list.
		if (seconds <= 0) {
			DailyEvents.CheckReset();
			m_Controller.Init(RewardPanelType.DailyRewards);
		}
	}

	public void OnGetButtonClick()
	{
		switch (m_DailyRewardsReward.m_Reward1) {
		case Subsystems.Advertisement.RewardType.Coins:
			BaseData.inventory.CreditCoins(m_DailyRewardsReward.m_Amount1);
			break;
		case Subsystems.Advertisement.RewardType.EnergyDrink:
			BaseData.inventory.CreditInstantRage(m_DailyRewardsReward.m_Amount1);
			break;
		}

		switch (m_DailyRewardsReward.m_Reward2) {
		case Subsystems.Advertisement.RewardType.Coins:
			BaseData.inventory.CreditCoins(m_DailyRewardsReward.m_Amount2);
			break;
		case Subsystems.Advertisement.RewardType.EnergyDrink:
			BaseData.inventory.CreditInstantRage(m_DailyRewardsReward.m_Amount2);
			break;
		}

		// Sets the flag on every stored entry whose ID matches this cell's entry.
		foreach(DailyEventsReward reward in BaseData.inventory.DailyRewards)
			if (reward.m_ID == m_DailyRewardsReward.m_ID)
				reward.m_Received = true;

		GA.API.Design.NewEvent("DailyEvents:DailyRewards:" + m_DailyRewardsReward.m_ID);

		// Claiming an entry whose ID is at least the list length restarts the cycle, e.g. ID 7 in
		// a list of 7.
		if (m_DailyRewardsReward.m_ID >= BaseData.inventory.DailyRewards.Count)
			DailyEvents.ResetDailyRewards();

		// Saves after both crediting and marking, then rebuilds the list to show the new state.
		BaseData.inventory.Save();

		m_Controller.Init(RewardPanelType.DailyRewards);
	}
}
