/*
 * Creates one active cell per mission from an inactive prefab, hands each cell its mission and
 * returns the cells, laying out the table shortly afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMissionTable : UITable
{
	public  GameObject missionCellPreFab;

	[ContextMenu("Execute")]
	public override void Reposition()
	{
        base.Reposition();
	}
	
	public List<MissionCell> Init(IList<IMission> missions)
	{

		missionCellPreFab.SetActive(false);
		List<MissionCell> missionCells = new List<MissionCell>();
		// Each element is cast to Missions.Mission, so an IMission of any other type throws
		// InvalidCastException.
		foreach(Missions.Mission mission in missions)
		{
			GameObject go = NGUITools.AddChild(gameObject, missionCellPreFab);
			go.SetActive(true);
			MissionCell missionCell = go.GetComponent<MissionCell>();
			missionCell.SetMission(mission);
			missionCells.Add(missionCell);
		}
        // Layout runs a moment after this call rather than within it; the ContextMenu attribute
        // also lets Reposition be run from the inspector.
        Invoke("Reposition", 0.01f);
		

		return missionCells;
	}
	
}
