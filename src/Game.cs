/*
 * Drives the whole game as a state machine on one scene object. Awake sets up the data, the
 * timers, the tutorial mode and the input callback, Start wires the player, camera and GUI
 * together, and Update acts on the current state each frame. A run passes through PreparingToRun,
 * RunningInBase and Running until the player dies. It then goes through Dying to OnDead, which
 * scores and saves the Run, reports it, picks a follow-up panel or ad and returns to MainMenu.
 * Finished runs are queued to the game server, marked as scheduled, and dropped from storage once
 * the server echoes their start time.
 */
using Connectors;
using Core;
using Database.Objects;
using GameServer;
using LitJson;
using Subsystems.Dlc;
using Subsystems.Telemetry;
using Subsystems.Roads;
using Subsystems.Advertisement;
using System;
using System.Linq;
using UnityEngine;

public class Game : BaseBehaviour
{
    public enum InitialGameState
    {
        AS_PRODUCTION = 0,
        TUTORIAL = 1,
        GAMEPLAY = 2,
    }

    /// <summary>
    /// Cached instance that GetGame fills the first time it is called.
    /// </summary>
    private static Game _game;
    public BreakLoosePlayer player;
    public PlayerAnimator playerAnimator;
    public PlayerGadgets playerGadgets;
    public GuiController guiController;
    public BreakLooseCamera m_MainCamera;
    public GameInput gameInput;
    /// <summary>
    /// These fields are skipped by Unity's serializer and assigned in code, most of them in Awake.
    /// </summary>
    [NonSerialized]public GameClient gameClient;
    [NonSerialized]public FBook facebook;
    [NonSerialized]public InAppPurchases inAppPurchases;
    [NonSerialized]public NotificationsPanel notifications;
    [NonSerialized]public CompetitionNetwork competitionNetwork;
    /// <summary>
    /// Appended to the analytics death event name in OnDead.
    /// </summary>
    [NonSerialized]public string lastCollisionBlock;
    /// <summary>
    /// When ticked, Awake wipes PlayerPrefs before any Init call reads them.
    /// </summary>
    public bool clearPlayerPrefs;
    /// <summary>
    /// The run in progress. Play replaces it, and OnDead and GetRun read it.
    /// </summary>
    private Run run;
    private Timer preparingToRunTimer;
    private Timer resumeRunTimer;
    private Timer runningInBaseTimer;

    /// <summary>
    /// TUTORIAL forces the tutorial on and GAMEPLAY forces it off. AS_PRODUCTION turns it on only
    /// while the tutorial is unfinished.
    /// </summary>
    public InitialGameState initialGameState = InitialGameState.AS_PRODUCTION;

    public Subsystems.Advertisement.Ads ads;


    public Game()
    {

    }

    public static Game GetGame()
    {
        if (_game == null)
        {
            // Looks the object up by its name "_Game" once and then reuses the cached component.
            _game = GameObject.Find("_Game").GetComponent<Game>();
        }
        return _game;
    }

    private void Awake()
    {
        if (clearPlayerPrefs)
        {
            PlayerPrefs.DeleteAll();
        }
        Pool.Init(true);
        DailyEvents.Init();
        BaseData.Init();
        Constants.Init();
        // Must come after BaseData.Init, because it reads playerConfig.
        Localization.language = BaseData.playerConfig.Language;
        PersistentConditions.Init();

        competitionNetwork = CompetitionNetwork.Instantiate();

        // When these two timers stop, they call BeginToRun and ResumeRun. runningInBaseTimer has
        // no callback, and RunningInBaseLoop polls it instead.
        preparingToRunTimer = new Timer(1.95f);
        preparingToRunTimer.SetOnStop(BeginToRun);
        resumeRunTimer = new Timer(1.95f);
        resumeRunTimer.SetOnStop(ResumeRun);
        runningInBaseTimer = new Timer(1.2f);

        facebook = gameObject.AddComponent<FBook>();
        gameClient = gameObject.AddComponent<GameClient>();
        Tutorial.Init();

        if (initialGameState == InitialGameState.TUTORIAL ||
            (initialGameState == InitialGameState.AS_PRODUCTION &&
            !Tutorial.IsFinished()))
        {
            Tutorial.Activate();
        }
        else if (initialGameState == InitialGameState.GAMEPLAY)
        {
            Tutorial.Deactivate();
        }

        // The input callback is chosen once here. CheckIfPlayerHasFinishedTutorial swaps in
        // OnGesture when the tutorial ends.
        if (Tutorial.IsActive())
        {
            gameInput = new GameInput(OnGestureTutorial);
        }
        else
        {
            gameInput = new GameInput(OnGesture);
        }

        inAppPurchases = new InAppPurchases();

        GA.SettingsGA.SetKeys("YOUR_GAME_KEY", "YOUR_SECRET_KEY");
        GA.SettingsGA.SetCustomUserID(Util.GameUtils.GetDeviceId());
        GA.SettingsGA.Build = "1.1.3";

    }

    private void Start()
    {
        // Every subsystem that depends on the player is set up before guiController.Init receives
        // them.
        Road.Init(player);
        BreakLoosePlayerInitializer.Init(player);
        playerGadgets.Init(player);
        playerAnimator.Init(player, playerGadgets);
        BaseData.mainCamera = m_MainCamera;
        BaseData.mainCamera.Init(player);
        guiController.Init(this, player, playerGadgets, facebook);
        guiController.NewOpenMainPanel();
        Sound.Init();

        if (!Tutorial.IsActive())
        {
            // During the tutorial this step is put off until CheckIfPlayerHasFinishedTutorial
            // finds the tutorial inactive.
            BaseData.missionEngine.PrepareForGameplay();
        }
        ads = new Subsystems.Advertisement.Ads();
        // An InstallationID of 0 means none has been assigned yet. OnReturnInstallationId stores
        // the reply, and OnHttpSend saves the config.
        if (BaseData.playerConfig.InstallationID == 0)
        {
            gameClient.Add(new RequestInstallation(SystemInfo.deviceUniqueIdentifier, SystemInfo.deviceModel, OnReturnInstallationId));
            gameClient.Send(OnHttpSend);
        }

        SetState(States.MainMenu);
    }

    private void Update()
    {
        // Input is read every frame in every state. The callbacks decide whether a gesture counts.
        gameInput.Read();


        float deltaTime = Time.deltaTime;
        if (GetState() == States.Running)
        {
            // Daily challenge time builds up only while the state is Running.
            BaseData.inventory.m_DailyChallengesElapsedTime += deltaTime;
            MainInGameLoop(deltaTime);
            // The distance is refreshed from the player's Z position every frame, and OnDead sets
            // it once more.
            run.SetDistance(player.GetZ());

        }
        else if (GetState() == States.Dying)
        {
            CheckIfPlayerIsDead();
        }
        else if (GetState() == States.Unpausing)
        {
            // Each timer advances only in its own state, so the countdown freezes in any other
            // state.
            resumeRunTimer.Update(deltaTime);
            guiController.UpdateCurrentPanel(deltaTime);
        }
        else if (GetState() == States.PreparingToRun)
        {
            preparingToRunTimer.Update(deltaTime);
            guiController.UpdateCurrentPanel(deltaTime);
        }
        else if(GetState() == States.RunningInBase)
        {
            RunningInBaseLoop(deltaTime);
        }
        else if (GetState() == States.RunningTutorial ||
                GetState() == States.PauseTutorial)
        {
            MainInGameLoopWithTutorialInput(deltaTime);
            CheckIfPlayerHasFinishedTutorial();
        }
        else if (GetState() == States.MainMenu)
        {
            guiController.UpdateCurrentPanel(deltaTime);
        }
    }

    public void OnGesture(GestureType gesture)
    {
        // Gestures are dropped in every state other than Running.
        if (state == States.Running)
        {
            player.HandleGesture(gesture);
        }
    }

    private GestureType tutorialGesture;

    public void OnGestureTutorial(GestureType gesture)
    {
        // A gesture is stored only while the tutorial accepts input.
        // MainInGameLoopWithTutorialInput uses it and then clears it back to none.
        if (Tutorial.CanRead())
        {
            tutorialGesture = gesture;
        }
    }

    private void CheckFinishedPresentation(float deltaTime)
    {
        guiController.UpdateTimerPresentation(deltaTime);
        if (!guiController.PresentationPanelIsActive())
        {
            guiController.ClosePresentationPanel();
            guiController.NewOpenMainPanel();
            SetState(States.MainMenu);
        }
        
    }

    private void MainInGameLoopWithTutorialInput(float deltaTime)
    {
        if (Tutorial.CanRead())
        {
            // When the tutorial asks for an action, play pauses and the hint animation for that
            // action is shown.
            if (Tutorial.GetTutorialAction() != TutorialAction.None)
            {
                SetState(States.PauseTutorial);
                playerAnimator.PauseTutorialAnimation();
                Sound.StopFootsteps();
                guiController.ShowAnimationByTutorialAction(Tutorial.GetTutorialAction());
                
            }
            // A correct gesture resumes play, applies that gesture to the player and closes input
            // until the tutorial reopens it. A wrong gesture leaves the game paused.
            if (Tutorial.CorrectGesture(tutorialGesture,player))
            {
                if (Tutorial.GetTutorialAction() != TutorialAction.None)
                {
                    GetGame().notifications.Hide(0.1f);
                }
                SetState(States.RunningTutorial);
                
                guiController.DeactivateTutorialAnimation();
                player.HandleGesture(tutorialGesture);
                Tutorial.SetCanRead(false);
                playerAnimator.PlayAnimationBasedOnPriority();
                Sound.PlayFootstepsOnGround();
                tutorialGesture = GestureType.none;
                
            }
        }
        else
        {
            // While the tutorial is not reading input, the normal loop runs, including the dying
            // check.
            MainInGameLoop(deltaTime);
        }
    }

    private void MainInGameLoop(float deltaTime)
    {
        guiController.UpdateCurrentPanel(deltaTime);
        playerAnimator.PlayAnimationBasedOnPriority();
        CheckIfPlayerIsDying();
    }

    public void RunningInBaseLoop(float deltaTime)
    {
        // runningInBaseTimer was started in Play, but it only advances here. Its countdown
        // therefore begins once BeginToRun has switched to RunningInBase.
        if (runningInBaseTimer.IsRunning())
        {
            runningInBaseTimer.Update(deltaTime);
        }
        else
        {
            runningInBaseTimer.Reset();
            if (Tutorial.IsActive())
            {
                SetState(States.RunningTutorial);
            }
            else
            {
                // The run-input-begin event is pushed only for normal gameplay, not for the
                // tutorial.
                InstanceEvents.PushEvent(InstanceEvents.runInputBeginEvent.Setup());
                SetState(States.Running);
            }
        }
        // The main loop runs in both branches, so the player can die while still in the base.
        MainInGameLoop(deltaTime);
    }

    public void Play()
    {
        GA_Queue.EndSubmit();
        BaseData.inventory.TempCoin();
        Handheld.ClearShaderCache();
        // The run starts with the current rank. OnDead overwrites it with the rank obtained by the
        // end of the run.
        run = new Run(DateTime.UtcNow, BaseData.missionEngine.GetMilitaryRank());
        guiController.OpenInGamePanel();
        preparingToRunTimer.Start();
        // Both timers start together, but each only advances in its own state (see
        // RunningInBaseLoop).
        runningInBaseTimer.Start();
        playerAnimator.PlayOpeningCutsceneAnimation();
        BaseData.mainCamera.PlayCutsceneAnimation();
        SetState(States.PreparingToRun);
    }

    public void Pause()
    {
        playerAnimator.PauseAnimation();
        Sound.StopFootsteps();
        // The fury sounds are paused only when a fury attack is active, and ResumeRun resumes them
        // under the same check.
        if (player.WithFuryAttack())
        {
            Sound.PauseFuryAttack();
            Sound.PauseFuryAttackBar();
        }
        SetState(States.Pause);
        System.GC.Collect();
    }

    public void Resume()
    {
        
        guiController.ReOpenInGamePanel();
        guiController.HidePauseButton();
        // In Unpausing, Update advances resumeRunTimer, and ResumeRun is called when that timer
        // stops.
        SetState(States.Unpausing);
        
    }

    private void BeginToRun()
    {
        player.OnRunBegin();
        playerAnimator.BeginInGameAnimation();
        // The pause button appears after a delay of 1 (passed to Invoke), not at once.
        guiController.Invoke("ShowPauseButton", 1f);
        SetState(States.RunningInBase);
    }

    public void ResumeRun()
    {

        player.ResumeRun();
        gameInput.ResetValues();
        playerAnimator.ResumeAnimation();
        guiController.ShowPauseButton();
        if (player.WithFuryAttack())
        {
            Sound.ResumeFuryAttack();
            Sound.ResumeFuryAttackBar();
        }
        SetState(States.Running);
    }

    private void CheckIfPlayerIsDying()
    {
        if (player.IsDying())
        {
            // Switches to Dying, where Update polls IsDead instead of running the main loop.
            OnDying();
        }
    }

    private void OnDying()
    {
        System.GC.Collect();
        player.OnDying();
        guiController.HidePauseButton();
        SetState(States.Dying);
    }

    private void CheckIfPlayerIsDead()
    {
        if (player.IsDead())
        {
            OnDead();
        }
    }
    private void OnDead()
    {
        // The data files download asynchronously, and Constants reloads only when the download
        // succeeds. This can happen after the rest of OnDead has finished.
        if (PersistentConditions.CanDownloadDataFiles(false))
        {
            StartCoroutine(ResourceManager.DownloadDataFiles(false, delegate(bool success)
            {
            if (success)
            {
                Constants.Init();
            }
            }));
        }
        guiController.DeactivateInGamePanel();
        InstanceEvents.PushEvent(InstanceEvents.runEndEvent.Setup());
        // Coins, distance, end time and rank are all set before GetScore, because the rank picks
        // the score multiplier.
        BaseData.inventory.CreditCoins(run.coins);
        run.SetDistance(player.GetZ());
        run.SetEnd(DateTime.UtcNow);
        run.Rank = BaseData.missionEngine.GetObtainedMilitaryRank();
        // Hands every run's score to HighScore; the comparison with the old value is in its setter.
        BaseData.playerConfig.HighScore = run.GetScore();
        // Add already saves the runs list, and BaseData.Save then stores the rest of the game
        // data.
        BaseData.runs.Add(run);
        BaseData.Save();
        // The zombie count is reported only when it beats the last stored value.
        if (PersistentConditions.IsBiggerThanLast("zombies",run.zombies))
        {
            competitionNetwork.ReportScore(run.zombies, "zombies");
        }
        // Queues every run not yet scheduled, including the one just added, when an installation
        // ID exists.
        SendPlayerRuns();
        if (run.coins > 0)
        {
            GA.API.Design.NewEvent("Player:PickUp:Coins", run.coins);
        }
        GA.API.Design.NewEvent("Player:Die:" + lastCollisionBlock, 1);
        // After the score, one follow-up is chosen. The tutorial always leads to game over.
        // Pending stamps update the rank and open mission complete. Otherwise game over opens, and
        // without a new high score a rate prompt, a static banner or a video offer may follow.
        if (Tutorial.IsActive())
        {
            guiController.DeactivateInGamePanel();
            guiController.OpenGameOverPanel(run);
        }
        else if (BaseData.missionEngine.HasStampsToReceive())
        {
            MissionStampingResult missionResult = BaseData.missionEngine.UpdateRankAndMissionSet();
            guiController.OpenMissionCompletePanel(missionResult, run, Util.MissionCompleteContinueCallback.None);
        }
        else
        {
            bool newHighScore = BaseData.HasNewHighScore;
            guiController.OpenGameOverPanel(run);
            if (!newHighScore)
            {
                if (guiController.Rate(Constants.PC_RATE_REWARD, false, OnRate))
                {
                    GA.API.Design.NewEvent("RateWindow:Show", 1);
                    GA.API.Design.NewEvent("RateWindow:Show:Android", 1);
                }
                else if (PersistentConditions.CanShowAdsOnDead(false))
                {
                    
                        Subsystems.Advertisement.AdSystems[] loadedSystems = ads.LoadedSystems();
                        // For each loaded ad system, a missing banner is requested for caching and
                        // the loop moves on. The first system whose banner is ready is shown, and
                        // the loop stops, so at most one banner appears.
                        for (int index = 0; index < loadedSystems.Length; index++)
                        {
                            if (!ads.IsStaticBannerAvailable(loadedSystems[index], "Game Over"))
                            {
                                ads.CacheStatic(loadedSystems[index], "Game Over");
                            }
                            else
                            {
                                Subsystems.Advertisement.AdSystems adSystem = loadedSystems[index];
                                
                                    ads.ShowStaticBanner(adSystem, "Game Over", delegate(Subsystems.Advertisement.ShowResult result, string location, int amount)
                                    {
                                        // A finished banner covers the screen with the black panel
                                        // and records the ad. Any other result closes the panel
                                        // and offers the reward video. In both cases the banner is
                                        // cached again.
                                        if (result == Subsystems.Advertisement.ShowResult.Finished)
                                        {
                                            guiController.OpenBlackPanel();
                                            PersistentConditions.CanShowAdsOnDead(true);
                                            GA.API.Design.NewEvent("AdShow:StaticBanner:" + adSystem.ToString(), 1);
                                        }
                                        else
                                        {
                                            guiController.CloseBlackPanel();
                                            ShowVideoRewardAsk();
                                        }
                                        ads.CacheStatic(adSystem, "Game Over");
                                    });
                                
                                break;
                            }
                        }
                    
                }
                else
                {
                    ShowVideoRewardAsk();
                }
            }
        }
        // This runs at once, whatever panel or ad was chosen, so ad callbacks may arrive after the
        // state is already MainMenu.
        ResetForNextRun();
        SetState(States.MainMenu);
    }

    private void ShowVideoRewardAsk()
    {
        // Compares against the state's name, so any state whose name contains "Run" blocks the
        // offer.
        if (state.ToString().Contains("Run"))
        {
            return;
        }
        if (PersistentConditions.CanWatchGameOverVideo(false))
        {
            guiController.Alert
                (
                    string.Format(Localization.Get("VideoRewardDescription"), 1500, Localization.Get("Coins")),
                    Localization.Get("VideoRewardTitle"),
                    OnVideoReward
                );
        }
    }

    private void OnVideoReward(bool yes)
    {
        if (yes)
        {
            // The reward depends on the location in the callback: "Game Over" credits coins, and
            // "Main Menu" credits instant rage, both using the amount returned by the ad.
            ads.ShowVideoRewarded(AdSystems.Chartboost, "Game Over", delegate(Subsystems.Advertisement.ShowResult result, string location, int amount)
            {
                if (result == Subsystems.Advertisement.ShowResult.Finished)
                {
                    if (location == "Game Over")
                    {
                        BaseData.inventory.CreditCoins(amount);
                        notifications.Show("com.breakloose.coinspack10000", string.Format(Localization.Get("YouReceive"), amount, Localization.Get("Coins")), 3f, "mike_Hey");
                    }
                    else if (location == "Main Menu")
                    {
                        BaseData.inventory.CreditInstantRage(amount);
                        notifications.Show("shop_icon_drink", string.Format(Localization.Get("YouReceive"), amount, Localization.Get("EnergyDrinks")), 3f, "mike_Hey");
                    }
                    GA.API.Design.NewEvent("AdShow:AskVideo:Chartboost", 1);
                }
            });
        }
    }

    private void OnRate(int index)
    {
        // The game over panel becomes the current panel again if it still exists.
        GameObject gameOverPanel = GameObject.Find("GameOverPanel");
        if (gameOverPanel != null)
        {
            guiController.SetCurrentPanel(gameOverPanel);
        }
        // An index of -1 returns without logging. Indexes 0, 1 and 2 log Now, Later and Never.
        if (index == -1)
        {
            return;
        }
        switch (index)
        {
            case 0:
                GA.API.Design.NewEvent("RateWindow:Now", 1);
                GA.API.Design.NewEvent("RateWindow:Now:Android", 1);
                break;
            case 1:
                GA.API.Design.NewEvent("RateWindow:Later", 1);
                GA.API.Design.NewEvent("RateWindow:Later:Android", 1);
                break;
            case 2:
                GA.API.Design.NewEvent("RateWindow:Never", 1);
                GA.API.Design.NewEvent("RateWindow:Never:Android", 1);
                break;
            default:
                break;
        }
    }

    public void CancelCurrentRun()
    {
        // Unlike OnDead, this resets the game without scoring or saving the run.
        ResetForNextRun();
        guiController.NewOpenMainPanel();
        SetState(States.MainMenu);
    }

    private void ResetForNextRun()
    {
        Road.Reset();
        // The fury attack is ended before player.Reset and playerAnimator.Reset.
        playerAnimator.OnFuryAttackEnd();
        BaseData.mainCamera.Reset();
        player.Reset();
        playerGadgets.Reset();
        playerAnimator.Reset();
        if (!Tutorial.IsActive())
        {
            BaseData.missionEngine.PrepareForNextRun();
        }
        System.GC.Collect();
    }

    private void CheckIfPlayerHasFinishedTutorial()
    {
        // Once the tutorial is inactive, missions are prepared. Only when the tutorial is also
        // finished do input and state switch to normal gameplay.
        if (!Tutorial.IsActive())
        {
            BaseData.missionEngine.PrepareForGameplay();
            if (Tutorial.IsFinished())
            {
                gameInput = new GameInput(OnGesture);
                SetState(States.Running);
            }
        }
    }
    public Run GetRun()
    {
        return run;
    }

    //
    // Server
    //

    private void SendPlayerRuns()
    {
        // Each queued run is marked scheduled so that a later call does not queue it again.
        // OnHttpSend saves that flag in memory only, because Run.Save does not write it.
        if (BaseData.playerConfig.InstallationID > 0)
        {
            var runs = BaseData.runs.GetAll().Where(run => run.scheduled == false);
            foreach (var run in runs)
            {
                gameClient.Add(new RequestRun(run, OnReturnRun));
                run.scheduled = true;
            }
            gameClient.Send(OnHttpSend);
        }
    }

    /// <summary>
    /// Stores the server-assigned ID, which OnHttpSend then saves.
    /// </summary>
    private bool OnReturnInstallationId(int installationId)
    {
        BaseData.playerConfig.InstallationID = installationId;
        return true;
    }

    private bool OnHttpSend(bool success)
    {
        // Nothing is saved on failure. On success, the config and the runs removed by OnReturnRun
        // are written to disc.
        if (success)
        {
            BaseData.playerConfig.Save();
            BaseData.runs.Save();
        }
        return success;
    }

    private bool OnReturnRun(string startTime)
    {
        // Matches by the second-resolution start string, so when two runs share it, Find removes
        // only the first.
        var run = BaseData.runs.GetAll().Find(r => r.startTime == startTime);
        if (run != null)
        {
            BaseData.runs.Remove(run);
        }
        return true;
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus && state == States.Running && guiController.inGamePanel != null)
        {
            // Goes through the pause button's handler, so leaving the app takes the same path as
            // tapping pause.
            guiController.inGamePanel.OnPauseBtnClick();
        }
    }

    protected override void OnChangeState(States state)
    {
        // Analytics submission restarts in Dead, Pause and MainMenu and stops in every other
        // state.
        if (state == States.Dead || state == States.Pause || state == States.MainMenu)
        {
            GA_Queue.RestartSubmit();
        }
        else
        {
            GA_Queue.EndSubmit();
        }

        Sound.OnChangeState(state);

        // The black panel is closed on every state change.
        guiController.CloseBlackPanel();

    }
}
