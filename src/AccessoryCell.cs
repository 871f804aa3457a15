/*
 * A shop cell for one accessory. Init binds it to the accessory and the player's gadgets, sets the
 * icon and fills the button label, so it must run before any other member. The button label shows
 * Equip or Unequip once the accessory is owned, and its price with a coin tag otherwise. A click
 * toggles equipping or buys, then tells every sibling cell to refresh its label. Preview passes
 * this accessory to the gadgets, while the click handlers call SetAccessory with no argument.
 */
using UnityEngine;

public class AccessoryCell : MonoBehaviour
{
	Accessory accessory;
	PlayerGadgets gadgets;

    public UISprite m_Icon;
    public UILabel m_Cost;
    public GameObject buyEquipButton;

	public void Init(Accessory accessory, PlayerGadgets gadgets)
	{
		this.accessory = accessory;
		this.gadgets = gadgets;
		// The button is shown only for a cost above zero, so a free accessory gets no buy or equip
		// button.
		buyEquipButton.SetActive(accessory.GetCost() > 0);
		m_Icon.spriteName = accessory.GetImageName();
		UpdateButton();
		gameObject.SetActive(true);
	}

	public void UpdateButton()
	{
		if (accessory.IsOwned())
		{
			m_Cost.text = accessory.IsEquiped() ? @Localization.Get("Unequip")
												: @Localization.Get("Equip");
		}
		else
		{
			m_Cost.text = string.Format("{0}{1}", accessory.GetCost().ToString(), " :coin:");
		}
	}

	public void Preview()
	{
		gadgets.SetAccessory(accessory);
		GA.API.Design.NewEvent("Me:" + accessory.GetTypeName() + ":Wear", accessory.id);
	}

	#region Actions

	public void OnBuyEquipClick()
	{		
		if (accessory.IsOwned())
		{
			if (accessory.IsEquiped())
			{	
				accessory.Unequip();
				GA.API.Design.NewEvent("Me:" + accessory.GetTypeName() + ":Unequip", accessory.id);
			}
			else
			{
				accessory.Equip();
				GA.API.Design.NewEvent("Me:" + accessory.GetTypeName() + ":Equip", accessory.id);
			}
			// BroadcastMessage reaches the parent and all its children, so every sibling cell
			// re-reads its own accessory state, not just this one.
			transform.parent.BroadcastMessage("UpdateButton");
			gadgets.SetAccessory();
		}
		else if (accessory.Buy())
		{			
			// The refresh and the analytics event run only when Buy returns true, so a failed
			// purchase changes nothing here.
			transform.parent.BroadcastMessage("UpdateButton");
			gadgets.SetAccessory();
			GA.API.Design.NewEvent("Me:" + accessory.GetTypeName() + ":Buy", accessory.id);
		}
	}

	#endregion
}
