/*
 * Behaves exactly like AccessoryScrollView and adds no members of its own.
 */
using UnityEngine;

public class HeadScrollView : AccessoryScrollView
{	
}
