/*
 * Builds one AccessoryCell per accessory. The base class instantiates and positions the cell
 * objects, and each object is then paired by index with the accessory at the same position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AccessoryScrollView : BreakLooseScrollView
{
	private IList<AccessoryCell> accessoryCells;

	public void Init(IList<Accessory> accessories, PlayerGadgets gadgets)
	{
		accessoryCells = new List<AccessoryCell>();
		
		IList<GameObject> accessoryCellsObjs = InstantiateAndPositionCells(accessories.Count);

		// The loop is bounded by the number of returned objects, and each object must carry an
		// AccessoryCell component.
		for (var i=0; i < accessoryCellsObjs.Count; i++)
		{
			AccessoryCell accessoryCell = accessoryCellsObjs[i].GetComponent<AccessoryCell>();
			accessoryCell.Init(accessories[i], gadgets);
			accessoryCells.Add(accessoryCell);
		}
	}
}
