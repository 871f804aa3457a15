/*
 * Builds a two-tab panel that lists either daily challenge rewards or daily reward entries from
 * the inventory as cloned table rows. Init records the tab, hides the two template prefabs,
 * rebuilds the rows and then restyles the tab buttons and header text. The tab click handlers and
 * the row cells call Init again to redraw. The two public flags are reset before rows are created
 * and are set by the cells as they initialise, so the first qualifying row in list order owns the
 * claim button or countdown.
 */
using UnityEngine;

public class DailyEventsPanelController : PanelController
{
	/// <summary>
	/// Which list is shown. ScrollViewWidget reads it, so Init must assign it before rebuilding
	/// rows.
	/// </summary>
	RewardPanelType m_Type;

	public UISprite m_DailyChallengesButton;
	public UISprite m_DailyRewardsButton;
	public UILabel m_Title;
	public UILabel m_Description;

	public GameObject m_DailyChallengesCellPreFab;
	public GameObject m_DailyRewardsCellPreFab;

	public UITable m_Table;
	
	/// <summary>
	/// Shared with the cells during a rebuild. It is reset to false before rows are created, and
	/// the first row that keeps its claim button sets it; later rows see true and hide theirs.
	/// </summary>
	[HideInInspector]
	public bool hasGetButton;
	/// <summary>
	/// The same first-come rule for the countdown label among daily reward rows. It is only reset
	/// when the daily rewards tab is built.
	/// </summary>
	[HideInInspector]
	public bool hasTimeLeft;
	
	public void Init(RewardPanelType type)
	{
		m_Type = type;
		
		// The templates are cloned by NGUITools.AddChild. Keeping them inactive hides the
		// originals, so each clone is activated explicitly.
		m_DailyChallengesCellPreFab.SetActive(false);
		m_DailyRewardsCellPreFab.SetActive(false);
		
		ScrollViewWidget();
		UpdateButtons(m_Type);
	}
	
	private void ScrollViewWidget()
	{
		// Removes earlier rows before adding new ones, so repeated Init calls do not stack
		// duplicates.
		Clear(m_Table.gameObject);
			
		if(m_Type == RewardPanelType.DailyChallenges)
		{
			hasGetButton = false;
			
			foreach(DailyEventsReward reward in BaseData.inventory.DailyChallengesRewards)
			{
				GameObject cell = NGUITools.AddChild(m_Table.gameObject, m_DailyChallengesCellPreFab);
				cell.SetActive(true);
				
				DailyChallengesCell dailyChallengesCell = cell.GetComponent<DailyChallengesCell>();
				dailyChallengesCell.Init(this);
				dailyChallengesCell.SetReward(reward);
			}
			
			// Lays out the rows once they have all been added.
			m_Table.Reposition();
		}
		
		if(m_Type == RewardPanelType.DailyRewards)
		{
			hasGetButton = false;
			hasTimeLeft = false;
			
			foreach(DailyEventsReward reward in BaseData.inventory.DailyRewards)
			{
				GameObject cell = NGUITools.AddChild(m_Table.gameObject, m_DailyRewardsCellPreFab);
				cell.SetActive(true);
				
				DailyRewardsCell dailyRewardsCell = cell.GetComponent<DailyRewardsCell>();
				dailyRewardsCell.Init(this);
				dailyRewardsCell.SetReward(reward);
			}
			
			m_Table.Reposition();
		}
	}
	
	private void UpdateButtons(RewardPanelType type)
	{
		switch(type)
		{	
		case RewardPanelType.DailyChallenges:
			// The selected tab is drawn white and its collider is disabled so it cannot be clicked
			// again, while the other tab stays clickable.
			m_DailyChallengesButton.gameObject.GetComponent<UIButton>().normalSprite = "button_white";
			m_DailyRewardsButton.gameObject.GetComponent<UIButton>().normalSprite = "button_black";
			m_DailyChallengesButton.collider.enabled = false;
			m_DailyRewardsButton.collider.enabled = true;
			m_Title.text = Localization.Get("DailyChallengesEvent").ToUpper();
			m_Description.text = Localization.Get("DailyChallengesEvent_desc");
			break;
		case RewardPanelType.DailyRewards:
			m_DailyChallengesButton.gameObject.GetComponent<UIButton>().normalSprite = "button_black";
			m_DailyRewardsButton.gameObject.GetComponent<UIButton>().normalSprite = "button_white";
			m_DailyChallengesButton.collider.enabled = true;
			m_DailyRewardsButton.collider.enabled = false;
			m_Title.text = Localization.Get("DailyRewardsEvent").ToUpper();
			m_Description.text = Localization.Get("DailyRewardsEvent_desc");
			break;
		}
	}
	
	public void OnCloseBtnClick()
	{
		GuiController.NewOpenMainPanel();
		
		// Rows are cleared before the panel goes back to the pool, so a reused panel starts empty.
		Clear(m_Table.gameObject);
		Pool.DropObject(gameObject);
	}
	
	public override void OnAndroidBackButton()
	{
		OnCloseBtnClick();
	}
	
	public void OnBtnDailyChallengesClick()
	{
		Clear(m_Table.gameObject);
		Init(RewardPanelType.DailyChallenges);
		
		GA.API.Design.NewEvent("DailyEvents:DailyChallenges");
	}
	
	public void OnBtnRewardsClick()
	{
		Clear(m_Table.gameObject);
		Init(RewardPanelType.DailyRewards);
		
		GA.API.Design.NewEvent("DailyEvents:DailyReward");
	}
}
