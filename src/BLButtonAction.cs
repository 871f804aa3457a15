/*
 * Pairs a button label, stored upper-cased, with the click callback that a BLButton runs.
 */
using UnityEngine;

public class BLButtonAction
{	
	public BLButtonAction(string name, BLButton.OnClickMethod method)
	{
		// A null name throws here, because ToUpper is called on it.
		Name = name.ToUpper();
		Method = method;
	}

	public string Name { get; set; }
	public BLButton.OnClickMethod Method { get; set; }

}
