using System.Collections.Generic;
using UnityEngine;
using Util;

/// <summary>
/// Shown over the last screen when completed missions give stamps. It plays the stampings one by
/// one: the mission's row fades in, its stamps fly to the rank's slots, and a full rank turns into
/// the next one. Then it shows the new set of missions and offers Continue on the global panel's
/// right button, which leads to the screen the continue callback names.
/// </summary>
public class MissionCompletePanelController : PanelController
{
	public UIRankCoatOfArms m_CoatOfArms;
	/// <summary>
	/// One slot per stamp a rank can need (the last rank needs 16); the slots beyond the rank's
	/// RankStamps are hidden.
	/// </summary>
	public GameObject[] m_RankStampSlots;
	/// <summary>
	/// The filled mark of each slot (a UISprite), shown once the slot holds a stamp.
	/// </summary>
	public HorizontalTweenSprite[] m_RankStamps;
	public TweeningMissionCell[] m_MissionCells;

	private Game m_Game;
	private MissionStampingResult m_Result;
	private GlobalPanelController m_GlobalPanel;
	private MissionCompleteContinueCallback m_ContinueCallback;
	private int m_StampingIndex;
	private List<IMission> m_StampedMissions;
	private bool m_Finished;

	public void Init(Game game, MissionStampingResult result, GlobalPanelController globalPanel, MissionCompleteContinueCallback continueCallback)
	{
		m_Game = game;
		m_Result = result;
		m_GlobalPanel = globalPanel;
		m_ContinueCallback = continueCallback;
		m_StampingIndex = 0;
		m_StampedMissions = new List<IMission>();
		m_Finished = false;

		foreach (TweeningMissionCell cell in m_MissionCells)
		{
			cell.Hide();
		}

		// The stamps before each stamping are taken from the stamping itself: the rank's
		// CurrentStamps has already changed and is zeroed on a level-up.
		if (result.Stampings.Count > 0)
		{
			ShowRank(result.Stampings[0].GetRank(), result.Stampings[0].GetStampsBefore());
		}
		else
		{
			MilitaryRank rank = BaseData.missionEngine.GetMilitaryRank();
			ShowRank(rank, rank.CurrentStamps);
		}
		PlayNextStamping();
	}

	private void ShowRank(MilitaryRank rank, int stamps)
	{
		m_CoatOfArms.Init(rank);
		for (int i = 0; i < m_RankStampSlots.Length; i++)
		{
			m_RankStampSlots[i].SetActive(i < rank.RankStamps);
			m_RankStamps[i].gameObject.SetActive(i < stamps);
		}
	}

	private void PlayNextStamping()
	{
		if (m_StampingIndex >= m_Result.Stampings.Count)
		{
			ShowMissions();
			return;
		}
		IMission mission = m_Result.Stampings[m_StampingIndex].GetMission();
		GetCell(mission).TweenedShow(mission, OnStampingMissionShown);
	}

	/// <summary>
	/// A mission keeps its row for all its stampings (it may fill one rank and go on into the next).
	/// </summary>
	private TweeningMissionCell GetCell(IMission mission)
	{
		if (!m_StampedMissions.Contains(mission))
		{
			m_StampedMissions.Add(mission);
		}
		return m_MissionCells[m_StampedMissions.IndexOf(mission)];
	}

	private void OnStampingMissionShown()
	{
		MissionStampingForRank stamping = m_Result.Stampings[m_StampingIndex];
		int added = stamping.GetStampsAdded();
		// At the last rank a full rank takes no more stamps.
		if (added == 0)
		{
			OnStampsAdded();
			return;
		}

		TweeningMissionCell cell = GetCell(stamping.GetMission());
		for (int i = 0; i < added; i++)
		{
			int slot = stamping.GetStampsBefore() + i;
			cell.TweenMissionStampToRankStamp(m_RankStampSlots[slot]);
			m_RankStamps[slot].gameObject.SetActive(true);
			// The marks fade in together; the last one goes on with the sequence.
			HorizontalTweenSprite.OnTweenFinished onFinished = null;
			if (i == added - 1)
			{
				onFinished = OnStampsAdded;
			}
			m_RankStamps[slot].TweenRight(onFinished);
		}
	}

	private void OnStampsAdded()
	{
		MissionStampingForRank stamping = m_Result.Stampings[m_StampingIndex];
		if (stamping.DidLevelUp())
		{
			ShowRank(stamping.GetObtainedRank(), 0);
		}
		m_StampingIndex++;
		PlayNextStamping();
	}

	private void ShowMissions()
	{
		for (int i = 0; i < m_MissionCells.Length; i++)
		{
			if (i < m_Result.MissionSet.Count)
			{
				m_MissionCells[i].TweenedShow(m_Result.MissionSet[i], OnMissionsShown);
			}
			else
			{
				m_MissionCells[i].Hide();
			}
		}
		if (m_Result.MissionSet.Count == 0)
		{
			OnMissionsShown();
		}
	}

	/// <summary>
	/// Runs once per row shown; setting the same action again changes nothing.
	/// </summary>
	private void OnMissionsShown()
	{
		m_Finished = true;
		m_GlobalPanel.SetRightAction(new BLButtonAction(Localization.Get("Continue"), OnContinueBtnClick));
	}

	/// <summary>
	/// None leads to the game-over screen of the run GuiController kept; the others to the screen
	/// where the coins were spent (Inventory.DebitCoins opened this panel over it), which is closed
	/// and opened again.
	/// </summary>
	public void OnContinueBtnClick()
	{
		m_GlobalPanel.Hide();
		Pool.DropObject(gameObject);
		switch (m_ContinueCallback)
		{
			case MissionCompleteContinueCallback.None:
				m_Game.guiController.OpenInitializedGameOverPanel();
				break;
			case MissionCompleteContinueCallback.MeHead:
			case MissionCompleteContinueCallback.MeTorso:
			case MissionCompleteContinueCallback.MeLegs:
				ClosePanel("MePanel");
				m_Game.guiController.OpenMePanel(m_ContinueCallback);
				break;
			case MissionCompleteContinueCallback.Shop:
				ClosePanel("ShopPanel");
				m_Game.guiController.OpenShopPanel(ShopType.Shop);
				break;
			case MissionCompleteContinueCallback.Boost:
				ClosePanel("ShopPanel");
				m_Game.guiController.OpenShopPanel(ShopType.Boosts);
				break;
		}
	}

	private void ClosePanel(string name)
	{
		GameObject panel = GameObject.Find(name);
		if (panel != null)
		{
			panel.GetComponent<PanelController>().OnClose();
		}
	}

	/// <summary>
	/// Back continues once the stamps have been played.
	/// </summary>
	public override void OnAndroidBackButton()
	{
		if (m_Finished)
		{
			OnContinueBtnClick();
		}
	}
}
