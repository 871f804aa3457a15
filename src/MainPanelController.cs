/*
 * Main menu panel. Init hides the buttons listed for the tutorial when one applies, sets both rank
 * icons and checks the daily events reset. Each menu handler opens its target panel through
 * GuiController, logs an analytics event and returns this panel to the pool, while Play starts the
 * game instead. The Android back button asks before quitting.
 */
using UnityEngine;
using GA.API;

public class MainPanelController : PanelController
{	
	public UISprite levelIcon;
    public UISprite levelIconAnimated;

	public GameObject m_MissionsButton;	
	public GameObject[] m_DisableInTutorial;

	public void UpdateButtons()
	{
		// Tutorial mode applies when the game is forced into it, or in production mode while the
		// tutorial is unfinished.
		bool isTutorial = (game.initialGameState == Game.InitialGameState.TUTORIAL) || (game.initialGameState == Game.InitialGameState.AS_PRODUCTION && !Tutorial.IsFinished());
		for(int i=0; i < m_DisableInTutorial.Length; i++)
		{
			m_DisableInTutorial[i].SetActive(!isTutorial);
		}
	}

	public void Init(MilitaryRank rank)
	{
		UpdateButtons();
		// The rank ID forms the sprite name, so rank 3 uses "level_3" for both the static and the
		// animated icon.
		levelIcon.spriteName = "level_" + rank.ID;
        levelIconAnimated.spriteName = "level_" + rank.ID;

        DailyEvents.CheckReset();
	}

	#region Actions

	public void OnPlayBtnClick()
	{
		Game.GetGame().Play();
		// The panel goes back to the pool right after play starts, as with every other menu
		// action.
		Pool.DropObject(gameObject);
	}

	public void OnDailyEventsBtnClick()
	{
		this.GuiController.OpenDailyEventsPanel();
		GA.API.Design.NewEvent("MainPanel:DailyRunningsPanel");
		Pool.DropObject (this.gameObject);
	}
	
	public void OnMissionsBtnClick()
	{
		this.GuiController.OpenMissionsPanel();
		GA.API.Design.NewEvent("MainPanel:MissionsPanel");
		Pool.DropObject (this.gameObject);
	}
	
	public void OnSettingsBtnClick()
	{
		this.GuiController.OpenSettingsPanel();
		GA.API.Design.NewEvent("MainPanel:SettingsPanel");
		Pool.DropObject (this.gameObject);
	}
	
	public void OnMeBtnClick()
	{
		this.GuiController.OpenMePanel();
		GA.API.Design.NewEvent("MainPanel:MePanel");
		Pool.DropObject (this.gameObject);
	}

    public void OnFriendsBtnClick()
    {
        this.GuiController.OpenFriendsPanel();
        GA.API.Design.NewEvent("MainPanel:FriendsPanel");
        Pool.DropObject(this.gameObject);
    }
	
	public void OnShopBtnClick()
	{
		this.GuiController.OpenShopPanel(ShopType.Boosts);
		GA.API.Design.NewEvent("MainPanel:ShopPanel");
		Pool.DropObject (this.gameObject);
	}

	public override void OnAndroidBackButton ()
	{		
		Game.GetGame().guiController.Alert(@Localization.Get("QuitGameMessage"), @Localization.Get("QuitGameTitle"), delegate(bool success) {
			// This panel becomes current again whichever answer is given, before quitting or
			// staying.
			game.guiController.SetCurrentPanel(this.gameObject);
			if (success)
			{
				GA.API.Design.NewEvent("Main:Quit:Yes");
				Application.Quit();
			}
			else
			{
				GA.API.Design.NewEvent("Main:Quit:No");
			}
		});
	}

	#endregion
}
