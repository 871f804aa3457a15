/*
 * Fills a scroll view with copies of a cell prefab laid out by a UIGrid, and finds the child cell
 * nearest the middle of the panel. After adding cells it raises onDragFinished so listeners react
 * to the new layout.
 */
using System.Collections.Generic;
using UnityEngine;

public class BreakLooseScrollView : UIScrollView
{
	public GameObject cellPreFab;

	public IList<GameObject> InstantiateAndPositionCells(int count)
	{

		 IList<GameObject> cells = new List<GameObject>();
		for (int i = 0; i < count; i++)
		{
			GameObject cell = NGUITools.AddChild(gameObject, cellPreFab);
			cells.Add(cell);
		}

		 GetComponent<UIGrid>().Reposition();
		
		if (onDragFinished != null)
		{
			onDragFinished();
		}

		return cells;
	}

	public Transform GetClosestCellToCenter()
	{
		Vector3 center = GetCenter();
		float minDistance = float.MaxValue;
		Transform minTransform = null;
		foreach(Transform cell in transform)
		{
			// Squared distance ranks cells the same as real distance without a square root; with
			// no children the result stays null.
			float distanceToCenter = Vector3.SqrMagnitude(cell.position - center);
			if (distanceToCenter < minDistance)
			{
				minDistance = distanceToCenter;
				minTransform = cell;
			}
		}
		return minTransform;
	}

	public Vector3 GetCenter()
	{
		// NGUI orders worldCorners from bottom-left at index 0 to top-right at index 2, so their
		// midpoint is the panel center.
		Vector3[] corners = panel.worldCorners;
		Vector3 topRight  = corners[2];
		Vector3 bottomLeft = corners[0];
		Vector3 center    = (bottomLeft + topRight)*0.5f;
		return center;
	}
	
}
