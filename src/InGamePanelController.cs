/*
 * Main in-game HUD. Init caches the player's power-ups and the current run, then initialises every
 * sub-widget and fills all labels at once. DoUpdate refreshes coins, score, fury button,
 * power-ups, backgrounds and mission notices each frame. Dying only advances the death background.
 * The energy drink button has a cooldown: BlinkEnergyDrinkButton sets the waiting flag, which
 * blocks drinking and greys the icon until StopBlink runs five seconds later.
 */
using UnityEngine;
using GA.API;
using Database.Objects;

public class InGamePanelController : PanelController {

	private PowerUpEffects powerups;
	private Run run;
    private Game m_Game;
	private bool m_WaitingNextCharge;
	
	public BloodBackground bloodBackground;
	public BloodBackground deathBackground;
    public FlashBackground flashBackground;
	public InGameGuiPowerups guiPowerups;
	public MissionCompletedCell missionCompletedCell;
	public UILabel coinsLabel;	
	public UILabel m_ScoreValue;
	public UILabel m_RankMultiplier;
	public GameObject pauseButton;
    public GameObject furyButton;
    public UIWidget furyPanel;
	public UISprite furyButtonSprite;
	public TweenScale furyButtonAnimation;
	public InGamePanelTutorial inGameTutorial;
	public GameObject furyLeftPosition;
	public GameObject furyRightPosition;

    public UISprite m_ComboBG;
    public TweenAlpha m_ComboTweenAlpha;
    public TweenScale m_ComboTweenScale;
    public ParticleSystem m_ComboParticle;

	public TweenColor m_FuryButtonTween;
	

	public void Init(Game game)
	{		
		m_Game = game;

		powerups = m_Game.player.GetPowerups();
		run = m_Game.GetRun();

        // Resets the score-event timer so a new run does not start with time left over.
        m_PushEventTime = 0;
		
		DeactivateTutorialAnimation();
		bloodBackground.Init(m_Game.player);
		deathBackground.Init(m_Game.player);
		flashBackground.Init(m_Game.player);
		guiPowerups.Init(powerups);
		missionCompletedCell.Init(BaseData.missionEngine);
		
		// The pause button and fury panel start hidden, and ShowPauseButton reveals them.
		HidePauseButton();
		
		// A zero delta fills the labels right away without advancing the score-event timer.
		DoUpdate(0.0f);

        // The fury panel is anchored to the player's chosen hand side.
        if (BaseData.playerConfig.IsRightHand)
        {
            furyPanel.SetAnchor(furyRightPosition.transform);
        }
        else
            furyPanel.SetAnchor(furyLeftPosition.transform);

		// Clears any cooldown state left over from an earlier run, so the button starts usable and
		// white.
		StopBlink ();

        m_ComboBG.gameObject.SetActive(false);
	}

    public void ShowCombo(ZombieKillerTitle zkt)
	{
        // None and FirstKill show no combo.
        if (zkt ==  ZombieKillerTitle.None || zkt == ZombieKillerTitle.FirstKill) return;

        Sound.PlayComboSound(zkt);

        // The sprite name is the enum value's name, so each shown title needs a sprite with the
        // same name.
        m_ComboBG.spriteName = zkt.ToString();
        m_ComboBG.gameObject.SetActive(true);
        // Disabling, resetting and then re-enabling restarts both tweens, even when a combo is
        // shown while the last one is still animating.
        m_ComboTweenAlpha.enabled = false;
        m_ComboTweenAlpha.ResetToBeginning();
        m_ComboTweenAlpha.enabled = true;
        m_ComboTweenScale.enabled = false;
        m_ComboTweenScale.ResetToBeginning();
        m_ComboTweenScale.enabled = true;
    }

    public void OnComboEndShow()
    {
        m_ComboParticle.Play();
    }

    public void FinishCombo()
    {
        m_ComboBG.gameObject.SetActive(false);
    }

	public override void DoUpdate (float deltaTime)
	{
		base.DoUpdate (deltaTime);

		SetCoins();
		SetScore(deltaTime);
		UpdateFuryButtonAnimation ();
		guiPowerups.DoUpdate();
		bloodBackground.DoUpdate(deltaTime);
		flashBackground.DoUpdate(deltaTime);
		missionCompletedCell.CheckForCompletedMission();
	}

	public void ShowAnimationByTutorialAction(TutorialAction tutorialAction)
	{
		inGameTutorial.ShowAnimationByTutorialAction(tutorialAction);
	}

	public void DeactivateTutorialAnimation()
	{
		inGameTutorial.DeactivateTutorialAnimation();
	}

	public void Dying(float deltaTime)
	{
		deathBackground.DoUpdate(deltaTime);
	}

	void UpdateFuryButtonAnimation ()
	{
		int numberOfEnergyDrinks = powerups.GetNumberOfEnergyDrinks();
		// The icon is coloured only with drinks in stock and no cooldown, but the pulse depends
		// only on stock. During cooldown with drinks left, the grey icon still pulses.
		furyButtonSprite.spriteName = numberOfEnergyDrinks > 0 && !m_WaitingNextCharge ? "raio" : "raio_cinza";
		furyButtonAnimation.enabled = numberOfEnergyDrinks > 0;
	}

	void SetCoins()
	{
		coinsLabel.text = run.coins.ToString();
	}
	
	float m_PushEventTime;

	void SetScore(float deltaTime)
	{
		// The rank ID indexes the multiplier table directly, so it must be a valid index.
		int rankMultiplier = Constants.RANK_MULTIPLIER[BaseData.missionEngine.GetMilitaryRank().ID];
		m_RankMultiplier.text = "x" + rankMultiplier;
		
		int value = run.GetScore();
		// D8 pads with zeros to eight digits, so 1234 shows as "00001234".
		m_ScoreValue.text = value.ToString("D8");
                
        // The score event fires about once per second. With 0.3 s frames the timer runs 0.3, 0.6,
        // 0.9, 1.2, fires on the fourth frame and drops the 0.2 overshoot by resetting to zero.
        m_PushEventTime += deltaTime;

        if (m_PushEventTime > 1.0f)
        {
            InstanceEvents.PushEvent(InstanceEvents.scoreReachedEvent.Setup(value));
            m_PushEventTime = 0.0f;
        }
	}
	
	public void ShowPauseButton()
	{
		// During the tutorial the pause button stays hidden, but the fury panel is still shown.
		pauseButton.SetActive(!Tutorial.IsActive());
		furyPanel.gameObject.SetActive(true);
	}	
	
	public void HidePauseButton()
	{
		pauseButton.SetActive(false);		
		furyPanel.gameObject.SetActive(false);		
	}

    #region ["Actions"]

    public void OnPauseBtnClick()
    {
        // The pause panel opens before the game is paused, and the HUD is deactivated last.
        this.GuiController.OpenPausePanel();
        Game.GetGame().Pause();

        this.GuiController.DeactivateInGamePanel();
    }

	public void OnEnergyDrinkClick()
	{
		// Taps during the cooldown are ignored.
		if (m_WaitingNextCharge)
		{
			return;
		}

		// Drinking is allowed only while running, or while the tutorial is paused on the fury
		// attack step.
		if (m_Game.GetState() == Core.States.Running ||
		   (m_Game.GetState() == Core.States.PauseTutorial && Tutorial.GetTutorialAction() == TutorialAction.ActivateFuryAttack))
		{
			powerups.DrinkEnergyDrink();
			GA.API.Design.NewEvent("Player:Use:EnergyDring");
		}
	}

	public void BlinkEnergyDrinkButton()
	{
		m_WaitingNextCharge = true;
		m_FuryButtonTween.enabled = true;
		// Invoke finds StopBlink by name after five seconds, so renaming that method silently
		// breaks the cooldown.
		Invoke("StopBlink", 5);
	}

	void StopBlink()
	{
		m_FuryButtonTween.enabled = false;
		// The colour tween may stop mid-colour, so the sprite is set back to white explicitly.
		furyButtonSprite.color = new Color(1f,1f,1f);
		m_WaitingNextCharge = false;
	}

    #endregion
}
