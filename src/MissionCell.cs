using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Row of one mission: description, done mark, its stamps and, on the missions screen, the skip
/// button with its cost.
/// </summary>
public class MissionCell : MonoBehaviour
{
	public UILabel m_Description;
	public GameObject m_Done;
	/// <summary>
	/// Stamp slots in display order; the first Stamps of them are shown.
	/// </summary>
	public TweeningMissionStamp[] m_Stamps;
	/// <summary>
	/// Only the missions screen's cell has a skip button; elsewhere both stay null.
	/// </summary>
	public GameObject m_SkipButton;
	public UILabel m_SkipCost;

	private Missions.Mission m_Mission;

	public void SetMission(IMission mission)
	{
		m_Mission = (Missions.Mission)mission;
		bool completed = m_Mission.IsCompleted() || m_Mission.ForcedCompleted;
		m_Description.text = m_Mission.GetDescription();
		m_Done.SetActive(completed);
		for (int i = 0; i < m_Stamps.Length; i++)
		{
			m_Stamps[i].gameObject.SetActive(i < m_Mission.Stamps);
		}
		if (m_SkipButton != null)
		{
			m_SkipButton.SetActive(!completed);
			m_SkipCost.text = m_Mission.SkipCost.ToString();
		}
	}

	public IList<TweeningMissionStamp> GetStampsInPattern()
	{
		List<TweeningMissionStamp> stamps = new List<TweeningMissionStamp>();
		for (int i = 0; i < m_Mission.Stamps; i++)
		{
			stamps.Add(m_Stamps[i]);
		}
		return stamps;
	}

	public void OnSkipBtnClick()
	{
		if (GetComponentInParent<MissionsPanelController>().SkipMission(m_Mission))
		{
			SetMission(m_Mission);
		}
	}
}
