/*
 * Announces missions completed during a run. On each CheckForCompletedMission call, the current
 * missions are scanned for one that is completed but not yet announced. That mission is recorded
 * and a notification is shown. Init clears the record, so a later Init announces completed
 * missions again.
 */
using System.Collections;
using System.Collections.Generic;
using Missions;
using UnityEngine;

public class MissionCompletedCell : MonoBehaviour {
	const float MESSAGE_DISPLAY_TIME = 4.5f;

	MissionEngine missionEngine;
	IList<Mission> completedMissions;

	public UILabel missionDescription;
	public TweenPosition m_TweenPosition;
	
	public void Init(MissionEngine missionEngine)
	{
		this.missionEngine = missionEngine;
		completedMissions = new List<Mission>();
	}
	
	public void CheckForCompletedMission()
	{
		foreach(Mission mission in missionEngine.CurrentMissions)
		{
			if(MissionWasCompletedThisFrame(mission))
			{
				completedMissions.Add(mission);

				Game.GetGame().notifications.Show("icon_Mike", mission.GetDescription(), 2.5f, "missionBOX01");
                // At most one mission is announced per call, and others completed at the same time
                // wait for later frames.
                break;
			}
		}
	}
	
	bool MissionWasCompletedThisFrame(Mission mission)
	{
		// The Contains check keeps a mission from being announced twice.
		return mission.IsCompleted() && ! completedMissions.Contains(mission);
	}
}
