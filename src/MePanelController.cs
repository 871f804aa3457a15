using System.Collections.Generic;
using UnityEngine;
using Util;

/// <summary>
/// The character's accessories, one tab per body part. The model stands beside the lists and wears
/// the accessory nearest the centre of the shown list whenever a drag ends.
/// </summary>
public class MePanelController : PanelController
{
	public UILabel m_RankName;

	public UISprite m_HeadButton;
	public UISprite m_ChestButton;
	public UISprite m_LegsButton;

	public HeadScrollView m_HeadScrollView;
	public AccessoryScrollView m_ChestScrollView;
	public LegsScrollView m_LegsScrollView;

	private PlayerGadgets m_Gadgets;
	private MeType m_Type;

	/// <summary>
	/// A continue callback from a purchase of a torso or legs accessory opens that tab instead.
	/// </summary>
	public void Init(MeType type, PlayerGadgets gadgets, string rankName, MissionCompleteContinueCallback continueCallback)
	{
		m_Gadgets = gadgets;
		game.player.AdjustModelForAccessoryGUI(Vector3.zero);
		m_RankName.text = Localization.Get(rankName).ToUpper();

		if (continueCallback == MissionCompleteContinueCallback.MeTorso)
		{
			type = MeType.Chest;
		}
		else if (continueCallback == MissionCompleteContinueCallback.MeLegs)
		{
			type = MeType.Legs;
		}
		ShowType(type);
	}

	private void ShowType(MeType type)
	{
		m_Type = type;
		ClearCells();

		m_HeadScrollView.gameObject.SetActive(type == MeType.Head);
		m_ChestScrollView.gameObject.SetActive(type == MeType.Chest);
		m_LegsScrollView.gameObject.SetActive(type == MeType.Legs);

		// Init raises onDragFinished before it initialises the cells, so the handler is attached
		// after it and then run once for the cell in the centre.
		AccessoryScrollView scrollView = GetScrollView(type);
		scrollView.onDragFinished = null;
		scrollView.Init(GetAccessories(type), m_Gadgets);
		scrollView.onDragFinished = OnDragFinished;
		OnDragFinished();

		UpdateButtons(type);
	}

	private AccessoryScrollView GetScrollView(MeType type)
	{
		switch (type)
		{
			case MeType.Chest: return m_ChestScrollView;
			case MeType.Legs: return m_LegsScrollView;
			default: return m_HeadScrollView;
		}
	}

	/// <summary>
	/// The rows of the accessory table for the player's character and this body part; the row index
	/// is the accessory id.
	/// </summary>
	private IList<Accessory> GetAccessories(MeType type)
	{
		List<Accessory> accessories = new List<Accessory>();
		for (int id = 0; id < Constants.ACESSORIES.GetLength(0); id++)
		{
			if (Constants.ACESSORIES[id, 1] == BaseData.playerConfig.Character && Constants.ACESSORIES[id, 2] == (int)type)
			{
				accessories.Add(new Accessory(id));
			}
		}
		return accessories;
	}

	private void OnDragFinished()
	{
		Transform cell = GetScrollView(m_Type).GetClosestCellToCenter();
		if (cell != null)
		{
			cell.GetComponent<AccessoryCell>().Preview();
		}
	}

	private void UpdateButtons(MeType type)
	{
		UpdateButton(m_HeadButton, type == MeType.Head);
		UpdateButton(m_ChestButton, type == MeType.Chest);
		UpdateButton(m_LegsButton, type == MeType.Legs);
	}

	/// <summary>
	/// The shown tab is white and its collider is disabled so it cannot be clicked again.
	/// </summary>
	private void UpdateButton(UISprite button, bool selected)
	{
		button.gameObject.GetComponent<UIButton>().normalSprite = selected ? "button_white" : "button_black";
		button.collider.enabled = !selected;
	}

	private void ClearCells()
	{
		Clear(m_HeadScrollView.gameObject);
		Clear(m_ChestScrollView.gameObject);
		Clear(m_LegsScrollView.gameObject);
	}

	public void OnHeadBtnClick()
	{
		ShowType(MeType.Head);
	}

	public void OnChestBtnClick()
	{
		ShowType(MeType.Chest);
	}

	public void OnLegsBtnClick()
	{
		ShowType(MeType.Legs);
	}

	/// <summary>
	/// Opens no panel: Accessory opens the coin shop right after it.
	/// </summary>
	public override void OnClose()
	{
		ClearCells();
		// Takes off the accessories only previewed.
		m_Gadgets.SetAccessory();
		base.OnClose();
	}

	public void OnCloseBtnClick()
	{
		// The main panel is opened while this panel is still under the GuiController.
		GuiController.NewOpenMainPanel();
		OnClose();
	}

	public override void OnAndroidBackButton()
	{
		OnCloseBtnClick();
	}
}
