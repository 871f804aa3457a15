/*
 * Owns the game's UI panels. One pooled panel at a time is tracked as current, along with its
 * PanelController, which receives per-frame updates and the back key. Init must run first: it
 * builds the in-game panel, which is kept alive and only toggled, and the global panel, which
 * stays hidden until shown. Screens open either through InstantiatePanel, which disposes of the
 * previous current panel, or by picking from the pool and making the result current without
 * touching the previous one. Dialogs and the notifications panel never become current.
 */
using UnityEngine;
using Core;
using Database.Objects;
using Util;

public class GuiController: MonoBehaviour 
{
	private Game game;
	private BreakLoosePlayer player;
	private PlayerGadgets gadgets;
	private FBook facebook;
	private Run run;
	private GameObject currentPanel;
	private PanelController m_CurrentPanelController;
	public InGamePanelController inGamePanel;
	private GlobalPanelController globalPanel;
	private MainPanelController m_MainPanel;
	private MePanelController m_MePanel;
	private FriendsPanelController m_FriendsPanel;
	private PresentationPanel m_PresentationPanel;

    public GuiController() {
    }

	public void Init(Game game, BreakLoosePlayer player, PlayerGadgets gadgets, FBook facebook) {
		this.game = game;
		this.player = player;
		this.gadgets = gadgets;
		this.facebook = facebook;
		// The in-game panel is created first so that instantiating the global panel finds it as
		// current and only deactivates it. SetCurrentPanel(null) then leaves no panel current
		// after Init.
		PreInstantiateInGamePanel();
        PreInstantiateGlobalPanel();
        game.notifications = Pool.PickObject("NotificationsPanel", this.gameObject).GetComponent<NotificationsPanel>();
		game.notifications.transform.localScale = Vector3.one;
        game.notifications.GetComponent<UIPanel>().ResetAnchors();
	}

	/// <summary>
	/// Caches the panel's PanelController alongside it. A panel without one leaves the controller
	/// null, which UpdateCurrentPanel and Update both check.
	/// </summary>
	public void SetCurrentPanel(GameObject panel)
	{
		if (panel != null)
		{
			currentPanel = panel;
			m_CurrentPanelController = currentPanel.GetComponent<PanelController>();
		}
		else
		{
			currentPanel = null;
			m_CurrentPanelController = null;
		}
	}

	public void ShowCombo(ZombieKillerTitle zkt) {
		// Combos appear only while the in-game panel is current and the game state is Running.
		if ((currentPanel == inGamePanel.gameObject) && (game.GetState() == States.Running)) {
			inGamePanel.ShowCombo(zkt);
		}
	}
	
	/// <summary>
	/// Dialogs are picked from the pool without calling SetCurrentPanel, so the current panel keeps
	/// receiving updates and the back key.
	/// </summary>
	public void Alert(string message, string title, SuccessResultCallback callback) 
    {
        GameObject go = Pool.PickObject("ConfirmWindow", this.gameObject);
		go.transform.localScale = Vector3.one;
        go.GetComponent<UIPanel>().ResetAnchors();
        go.GetComponent<ConfirmWindow>().Alert(message, title, callback);
	}

    public bool Rate(int reward, bool force, IndexResultCallback callback)
    {
        // When PersistentConditions refuse, no window is created and false is returned, so the
        // caller can carry on without it.
        if(PersistentConditions.CanShowRateWindow(force))
        {
            GameObject go = Pool.PickObject("RateWindow", this.gameObject);
		    go.transform.localScale = Vector3.one;
            go.GetComponent<UIPanel>().ResetAnchors();
            go.GetComponent<RateWindow>().Rate(reward, callback);
            
            return true;
        }

        return false;
    }

    public WaitWindow Wait() {
        GameObject go = Pool.PickObject("WaitWindow", this.gameObject);
		go.transform.localScale = Vector3.one;
        go.GetComponent<UIPanel>().ResetAnchors();
        return go.GetComponent<WaitWindow>();
    }
	
	/// <summary>
	/// Panels opened this way become current, but the previous current panel is not dropped,
	/// destroyed or deactivated here.
	/// </summary>
	public void OpenDailyEventsPanel() {
		GameObject go = Pool.PickObject("DailyEventsPanel", this.gameObject);
		SetCurrentPanel(go);
		go.transform.localScale = Vector3.one;
        go.GetComponent<UIPanel>().ResetAnchors();
		go.GetComponent<DailyEventsPanelController>().Init(RewardPanelType.DailyChallenges);
		GA.API.Design.NewEvent("DailyEvents:Open", 1);
	}
	
	public void OpenDoubleCoinsPanel() {
		GameObject go = Pool.PickObject("DoubleCoinsPanel", this.gameObject);
		SetCurrentPanel(go);
		go.transform.localScale = Vector3.one;
        go.GetComponent<UIPanel>().ResetAnchors();
		go.GetComponent<DoubleCoinsPanelController>().Init();
	}

    public void OpenNewHighScorePanel(int highscore) {
        GameObject go = Pool.PickObject("NewHighScorePanel", this.gameObject);
        SetCurrentPanel(go);
        go.transform.localScale = Vector3.one;
        go.GetComponent<UIPanel>().ResetAnchors();
        go.GetComponent<NewHighScorePanelController>().Init(highscore);
    }

	public void OpenShopPanel(ShopType type) { 
		GameObject go = Pool.PickObject("ShopPanel", this.gameObject);
		SetCurrentPanel(go);
		go.transform.localScale = Vector3.one;
        go.GetComponent<UIPanel>().ResetAnchors();
		go.GetComponent<ShopPanelController>().Init(type);
		GA.API.Design.NewEvent("Shop:Open", 1);
	}

	public void OpenMissionsPanel() {
		GameObject go = Pool.PickObject("MissionsPanel", this.gameObject);
		SetCurrentPanel(go);
		go.transform.localScale = Vector3.one;
        go.GetComponent<UIPanel>().ResetAnchors();
		go.GetComponent<MissionsPanelController>().Init(BaseData.missionEngine.CurrentMissions, BaseData.missionEngine.GetMilitaryRank());
	}
	
	public void OpenSettingsPanel() { 
		GameObject go = Pool.PickObject("SettingsPanel", this.gameObject);
		SetCurrentPanel(go);
		go.transform.localScale = Vector3.one;
        go.GetComponent<UIPanel>().ResetAnchors();
		go.GetComponent<SettingsPanelController>().Init();
	}
	
	public void OpenFriendsPanel() {
		GameObject go = Pool.PickObject("FriendsPanel", this.gameObject);
		SetCurrentPanel(go);
		go.transform.localScale = Vector3.one;
        go.GetComponent<UIPanel>().ResetAnchors();
		go.GetComponent<FriendsPanelController>().Init(facebook);
	}

	public void OpenMePanel(MissionCompleteContinueCallback continueCallback = MissionCompleteContinueCallback.None) {
		GameObject go = Pool.PickObject("MePanel", this.gameObject);
		SetCurrentPanel(go);
		go.transform.localScale = Vector3.one;
        go.GetComponent<UIPanel>().ResetAnchors();
		go.GetComponent<MePanelController>().Init(MeType.Head, gadgets, BaseData.missionEngine.GetMilitaryRankName(), continueCallback);
	}

	/// <summary>
	/// The run is stored so that OpenInitializedGameOverPanel can later rebuild the screen from the
	/// same run. Calling that method before any run is stored passes null.
	/// </summary>
	public void OpenGameOverPanel(Run run) {
		player.AdjustModelForGameplay();
		this.run = run;
		OpenInitializedGameOverPanel();		
	}

	public void OpenInitializedGameOverPanel() {
		GameObject go = Pool.PickObject("GameOverPanel", this.gameObject);
		SetCurrentPanel(go);
		go.transform.localScale = Vector3.one;
        go.GetComponent<UIPanel>().ResetAnchors();
        go.GetComponent<GameOverPanelController>().Init(run, facebook, BaseData.missionEngine.GetMilitaryRank());
        CloseGlobalPanel();
	}

    public void OpenPausePanel() {
        GameObject go = Pool.PickObject("PausePanel", this.gameObject);
		SetCurrentPanel(go);
		go.transform.localScale = Vector3.one;
        go.GetComponent<UIPanel>().ResetAnchors();
        go.GetComponent<PausePanelController>().Init(BaseData.missionEngine.CurrentMissions, BaseData.missionEngine.GetMilitaryRank());
    }

	/// <summary>
	/// Unlike OpenMainPanel, this leaves the previous current panel in place and does not store the
	/// controller in m_MainPanel.
	/// </summary>
	public void NewOpenMainPanel() { 
		player.AdjustModelForGameplay();
		gadgets.SetAccessory();
		GameObject go = Pool.PickObject("MainPanel", this.gameObject);
		SetCurrentPanel(go);
		go.transform.localScale = Vector3.one;
        go.GetComponent<UIPanel>().ResetAnchors();
		go.GetComponent<MainPanelController>().Init(BaseData.missionEngine.GetMilitaryRank());
		CloseGlobalPanel();
	}

	public void OpenInGamePanel() {
		ActivateInGamePanel();
		inGamePanel.Init(game);
		CloseGlobalPanel();
	}

	public void OpenBlackPanel() 
	{
		GameObject go = Pool.PickObject("AdsBlackPanel", this.gameObject);
		go.transform.localScale = Vector3.one;
        go.GetComponent<UIPanel>().ResetAnchors();
	}

	public void CloseBlackPanel() 
	{
		// GameObject.Find only returns an active object with exactly this name, so a renamed or
		// inactive instance is not dropped.
		GameObject panel = GameObject.Find("AdsBlackPanel");
		if (panel != null) {
			Pool.DropObject(panel);
		}
	}

	/// <summary>
	/// Goes through InstantiatePanel, so the previous current panel is destroyed, or only
	/// deactivated if it is the in-game panel.
	/// </summary>
	public void OpenMainPanel () {
		player.AdjustModelForGameplay();
		gadgets.SetAccessory();
		InstantiatePanel("MainPanel");
		m_MainPanel = currentPanel.GetComponent<MainPanelController>();
		m_MainPanel.Init(BaseData.missionEngine.GetMilitaryRank());
		CloseGlobalPanel();
	}

	private void PreInstantiateInGamePanel() 
	{
		InstantiatePanel("InGamePanel");
		inGamePanel = currentPanel.GetComponent<InGamePanelController>();
		DeactivateInGamePanel();
	}

    private void PreInstantiateGlobalPanel() 
	{
		InstantiatePanel("GlobalPanel");
		globalPanel = currentPanel.GetComponent<GlobalPanelController>();
        globalPanel.Hide();
        SetCurrentPanel(null);
	}

	public void OpenPresentationPanel () {
		InstantiatePanel("PresentationPanel");
		m_PresentationPanel = currentPanel.GetComponent<PresentationPanel>();
		m_PresentationPanel.Init();
		m_PresentationPanel.Start();
	}

	/// <summary>
	/// This method and PresentationPanelIsActive dereference m_PresentationPanel, so
	/// OpenPresentationPanel must have run first.
	/// </summary>
	public void UpdateTimerPresentation(float deltaTime) {
		m_PresentationPanel.UpdateTimer(deltaTime);
	}

	public bool PresentationPanelIsActive () {
		return m_PresentationPanel.IsActive();
	}

	/// <summary>
	/// Only clears the current-panel reference; the presentation panel object itself is left as it
	/// is.
	/// </summary>
	public void ClosePresentationPanel() {
		SetCurrentPanel(null);
	}

    public void ReOpenInGamePanel()
    {
        ActivateInGamePanel();
        CloseGlobalPanel();
    }

    public void UpdateCurrentPanel(float deltaTime) {
		if (m_CurrentPanelController != null) {
			m_CurrentPanelController.DoUpdate(deltaTime);
		}
        // The global panel is updated on every call, whether or not a current panel exists or the
        // global panel is shown.
        globalPanel.DoUpdate(deltaTime);
	}

	public void ShowAnimationByTutorialAction (TutorialAction tutorialAction) {
		inGamePanel.ShowAnimationByTutorialAction(tutorialAction);
	}

	public void DeactivateTutorialAnimation() {
		inGamePanel.DeactivateTutorialAnimation();
	}

	public void Dying(float deltaTime)
	{
		inGamePanel.Dying(deltaTime);
	}

	public void ShowPauseButton()
	{
		inGamePanel.ShowPauseButton();
	}

	public void HidePauseButton()
	{
		inGamePanel.HidePauseButton();
	}

	public void OpenMissionCompletePanel(MissionStampingResult result, Run run, MissionCompleteContinueCallback callback = MissionCompleteContinueCallback.None) {
		player.AdjustModelForGameplay();
		this.run = run;
		// destroyCurrent is false, so the previous screen stays alive beneath the mission-complete
		// panel, which then becomes current.
		InstantiatePanel("MissionCompletePanel", false);
		MissionCompletePanelController missionCompletePanel = currentPanel.GetComponent<MissionCompletePanelController>();
		missionCompletePanel.Init(game, result, globalPanel, callback);
		// The global panel is shown before its side buttons are hidden, which leaves it visible
		// without left or right buttons.
		OpenGlobalPanel();
		globalPanel.HideLeftButton();
		globalPanel.HideRightButton();
	}

	public void OpenGlobalPanel () {
		globalPanel.Show();
	}

	public void CloseGlobalPanel () {
		globalPanel.Hide();
	}

	/// <summary>
	/// Every panel picked here is reset to unit scale and has its anchors recalculated after being
	/// picked under this object.
	/// </summary>
	private void InstantiatePanel(string name, bool destroyCurrent = true) {
		if (destroyCurrent) {
			DestroyOrDeactivateCurrentPanel();
		}
		SetCurrentPanel(Pool.PickObject(name, this.gameObject));
		currentPanel.transform.localScale = Vector3.one;
        currentPanel.GetComponent<UIPanel>().ResetAnchors();
	}

	/// <summary>
	/// The in-game panel is only deactivated and stays current so it can be reused. Any other
	/// current panel is destroyed with Destroy rather than returned to the pool, and the reference
	/// is cleared.
	/// </summary>
	private void DestroyOrDeactivateCurrentPanel() {
		if (currentPanel != null) {
			if (currentPanel == inGamePanel.gameObject) {
				DeactivateInGamePanel();
			} else {
				Destroy(currentPanel);
				SetCurrentPanel(null);
			}			
		}
	}

	private void ActivateInGamePanel() 
	{
		DestroyOrDeactivateCurrentPanel();
		SetCurrentPanel(inGamePanel.gameObject);
		inGamePanel.gameObject.SetActive(true);
	}

	public void DeactivateInGamePanel() 
	{
		inGamePanel.gameObject.SetActive(false);
	}

	public GameObject GetCurrentPanel() {
		return currentPanel;
	}

    void Update() 
	{
       	// Unity reports the Android back button as Escape. The key is forwarded only to an active
       	// current panel that has a controller, and only while no ad is visible.
       	if(Input.GetKeyUp(KeyCode.Escape) && (currentPanel != null) && currentPanel.activeSelf && m_CurrentPanelController != null && !game.ads.IsAnyAdsVisible()) {
			m_CurrentPanelController.OnAndroidBackButton();
		}
    }
}
