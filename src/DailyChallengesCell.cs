/*
 * Fills one row of the daily-rewards list from a DailyEventsReward and pays it out when its button
 * is pressed. Every cell shares the controller passed to Init. Its hasGetButton flag lets only the
 * first ready, unclaimed row keep its claim button, and a claim re-initialises that controller.
 * Init must run before SetReward, and SetReward before OnGetButtonClick.
 */
using UnityEngine;
using Subsystems.Advertisement;
using System;

public class DailyChallengesCell : MonoBehaviour 
{
	public UISprite m_RewardSprite;
	public UILabel m_RewardLabel;
	public UILabel m_RewardTime;
	
	public UISprite m_Reward1Sprite;
	public UILabel m_Reward1Label;
	public UISprite m_Reward2Sprite;
	public UILabel m_Reward2Label;
	
	public UISprite m_GetButton;
	public UISprite m_Check;
	
	DailyEventsReward 				m_DailyChallengesReward;
	
	DailyEventsPanelController 		m_Controller;

	public void Init(DailyEventsPanelController controller) 
	{
		m_Controller = controller;
		
		m_Check.gameObject.SetActive(false);
	}

	public void SetReward(DailyEventsReward drr)
	{
		m_DailyChallengesReward = drr;
		
		// Usar o sprite desbloqueado
		m_RewardSprite.spriteName = drr.m_Received ? "icon_daily_challenge_opened" : "icon_daily_challenge";
		m_RewardLabel.text = Localization.Get("EventsRewardHash") + drr.m_ID;
		
		// Seconds still to wait, clamped at zero: with m_Time 3600 and 3000 elapsed this is 600,
		// shown as 00:10:00. Once elapsed time passes m_Time it stays 0, which selects the ready
		// branch below.
		int seconds = Math.Max(0, drr.m_Time - (int)BaseData.inventory.m_DailyChallengesElapsedTime);

		TimeSpan time = TimeSpan.FromSeconds(seconds);

		// Hours is the 0–23 component of the span, so a wait of 90000 seconds shows as 01:00:00.
		m_RewardTime.text = string.Format("{0:D2}:{1:D2}:{2:D2}", time.Hours, time.Minutes, time.Seconds);
		
		// Setar os sprites de recompensa
		switch(drr.m_Reward1)
		{
		// A reward type other than these two leaves the sprite as it was.
		case RewardType.Coins:
			m_Reward1Sprite.spriteName = "com.breakloose.coinspack10000";
			break;
			
		case RewardType.EnergyDrink:
			m_Reward1Sprite.spriteName = "shop_icon_drink";
			break;
		}
		
		m_Reward1Label.text = drr.m_Amount1.ToString();
		
		switch(drr.m_Reward2)
		{
		case RewardType.Coins:
			m_Reward2Sprite.spriteName = "com.breakloose.coinspack10000";
			break;
			
		case RewardType.EnergyDrink:
			m_Reward2Sprite.spriteName = "shop_icon_drink";
			break;
		}
		
		m_Reward2Label.text = drr.m_Amount2.ToString();
		
		// Claimed rows show the check mark and hide both the timer and the button, whatever the
		// remaining time.
		if(drr.m_Received)
		{
			m_Check.gameObject.SetActive(true);
			m_RewardTime.gameObject.SetActive(false);
			m_GetButton.gameObject.SetActive(false);
		}
		else if(seconds == 0)
		{
			// Agora dá pra pegar a recompensa
			m_RewardTime.text = Localization.Get("GetReward");
			
			// Torna o botao verde
			m_GetButton.spriteName = "button_green";
			
			// So deixa um botao verde ativo
			if(m_Controller.hasGetButton)
				m_GetButton.gameObject.SetActive(false);
			else
				m_Controller.hasGetButton = true;
		}
		else
		{
			// Desativa o botao, pois a recompensa ainda não fica disponivel
			m_GetButton.spriteName = "button_white";
			// Removing the UIButton component leaves the white sprite visible but stops it
			// reacting to presses, so a pending reward cannot be claimed.
			GameObject.DestroyImmediate(m_GetButton.gameObject.GetComponent<UIButton>());
		}
	}

	public void OnGetButtonClick()
	{
		// Dar as recompensas
		switch(m_DailyChallengesReward.m_Reward1)
		{
		// Each slot is credited according to its type; a type matched by neither case credits
		// nothing.
		case RewardType.Coins:
			BaseData.inventory.CreditCoins(m_DailyChallengesReward.m_Amount1);
			break;
			
		case RewardType.EnergyDrink:
			BaseData.inventory.CreditInstantRage(m_DailyChallengesReward.m_Amount1);
			break;
		}
		
		switch(m_DailyChallengesReward.m_Reward2)
		{
		case RewardType.Coins:
			BaseData.inventory.CreditCoins(m_DailyChallengesReward.m_Amount2);
			break;
			
		case RewardType.EnergyDrink:
			BaseData.inventory.CreditInstantRage(m_DailyChallengesReward.m_Amount2);
			break;
		}
		
		// Every inventory entry with this ID is marked, and this happens before Save so that the
		// claim is persisted.
		foreach(DailyEventsReward reward in BaseData.inventory.DailyChallengesRewards)
		{
			if(reward.m_ID == m_DailyChallengesReward.m_ID)
				reward.m_Received = true;
		}
		
		GA.API.Design.NewEvent("DailyEvents:DailyChallenges:" + m_DailyChallengesReward.m_ID, 1);
		
		BaseData.inventory.Save();
		
		// Runs last, after the inventory has been credited, flagged and saved.
		m_Controller.Init(RewardPanelType.DailyChallenges);
	}
}
