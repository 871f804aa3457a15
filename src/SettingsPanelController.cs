/*
 * Settings panel: Init and every action refresh the labels and buttons from the current sound,
 * language, hand and login state. Music and effects toggle in place, and the language list and
 * privacy note open as sub-windows. Credits ask for confirmation first, and closing reopens the
 * main panel and returns this one to the pool. Most actions also log an analytics event.
 */
using System;
using UnityEngine;

public class SettingsPanelController : PanelController
{
    private const string PRIVACY_POLICY_URL = "http://privacy.example/en/privacy";
    private const string CREDITS_URL = "http://game.example/credits";
    public UILabel fx;
    public UILabel music;
    public UISprite m_MusicSprite;
    public GameObject m_MusicSpriteDisabled;
    public UISprite m_FxSprite;
    public GameObject m_FxSpriteDisabled;
    public UIPlayTween privacyTween;
    public GameObject m_LanguageWindow;
    public UILabel m_LanguageTitle;
    public GameObject m_PrivacyWindow;
    public UILabel m_PrivacyTitle;
    public UISprite m_HandChangeSprite;
    public UILabel m_HandChangeTitle;
    public GameObject m_btnFacebook;
    public GameObject m_btnTutorial;

    public UITable m_SettingsTable;

    public void Init()
    {
        UpdateFxLabel();
        UpdateMusicLabel();
        m_LanguageWindow.SetActive(false);
        m_PrivacyWindow.SetActive(false);
        UpdateDynamicButtons();
    }

    /// <summary>
    /// Shows the Facebook button only while logged in, and the tutorial button only outside a
    /// gameplay start with no tutorial running; the table is laid out again because hidden buttons
    /// change its rows.
    /// </summary>
    private void UpdateDynamicButtons()
    {
        m_btnFacebook.SetActive(FB.IsLoggedIn);
        m_btnTutorial.SetActive(game.initialGameState != Game.InitialGameState.GAMEPLAY && !Tutorial.IsActive());
        m_SettingsTable.Reposition();
        // The left hand mirrors the hand sprite horizontally.
        if (BaseData.playerConfig.IsRightHand)
        {
            m_HandChangeTitle.text = Localization.Get("UsingRightHand");
            m_HandChangeSprite.flip = UIBasicSprite.Flip.Nothing;
        }
        else
        {
            m_HandChangeTitle.text = Localization.Get("UsingLeftHand");
            m_HandChangeSprite.flip = UIBasicSprite.Flip.Horizontally;
        }
    }

    private void UpdateFxLabel()
    {
        if (Sound.IsFxEnabled())
        {
            fx.text = Localization.Get("FxOn");
            m_FxSprite.spriteName = "icon_fx";
        }
        else
        {
            fx.text = Localization.Get("FxOff");
        }
        // When effects are off, the icon name is not touched and the disabled overlay covers it.
        m_FxSpriteDisabled.SetActive(!Sound.IsFxEnabled());
    }


    private void UpdateMusicLabel()
    {
        if (Sound.IsMusicEnabled())
        {
            music.text = Localization.Get("MusicOn");
            m_MusicSprite.spriteName = "icon_music";
        }
        else
        {
            music.text = Localization.Get("MusicOff");
        }
        m_MusicSpriteDisabled.SetActive(!Sound.IsMusicEnabled());
    }

    public void OnFacebookButtonClick()
    {
        FB.Logout();
        UpdateDynamicButtons();
        GA.API.Design.NewEvent("Facebook:Logout", 1.0f);
    }

    public void OnFxButtonClick()
    {
        Sound.ToggleFx();
        UpdateFxLabel();
        // The event reads the state after the toggle, so turning effects off logs Settings:Fx:Off.
        GA.API.Design.NewEvent("Settings:Fx:" + (Sound.IsFxEnabled() ? "On" : "Off"), 1.0f);
    }

    public void OnMusicButtonClick()
    {
        Sound.ToggleMusic();
        UpdateMusicLabel();
        GA.API.Design.NewEvent("Settings:Music:" + (Sound.IsMusicEnabled() ? "On" : "Off"), 1.0f);
    }

    public void OnResetTutorialButtonClick()
    {
        // The tutorial and road are reset first, so the button refresh sees the resulting tutorial
        // state.
        Tutorial.Activate();
        Subsystems.Roads.Road.Reset();
        UpdateDynamicButtons();
    }

    public void OpenPrivacyPolicy()
    {
        Application.OpenURL(PRIVACY_POLICY_URL);
        ClosePrivacyWindow();
    }

    public void OnCreditsClick()
    {
        // Alert makes the confirm window current, so the callback hands the current-panel role
        // back here before acting.
        Game.GetGame().guiController.Alert(Localization.Get("CreditsConfirmation"), Localization.Get("Credits").ToUpper(), delegate(bool success)
        {
            game.guiController.SetCurrentPanel(gameObject);

            if (success)
            {
                Application.OpenURL(CREDITS_URL);
                GA.API.Design.NewEvent("Settings:Credits:Yes", 1.0f);
            }
            else
            {
                GA.API.Design.NewEvent("Settings:Credits:No", 1.0f);
            }
        });
    }

	public void PlayPrivacyTweenBackwards()
	{
		// Play(false) runs the privacy tween in reverse.
		privacyTween.Play(false);
	}

    public void OnCloseButtonClick()
    {
		// Closing the language window first also logs its close event, even when it was not open.
		CloseLanguageWindow ();
        this.GuiController.NewOpenMainPanel();
        Pool.DropObject(gameObject);
    }

    public void OpenLanguageWindow()
    {
        m_LanguageTitle.text = Localization.Get("Language").ToUpper();
        m_LanguageWindow.SetActive(true);
        LanguageScrollView languageScrollView = m_LanguageWindow.GetComponentInChildren<LanguageScrollView>();
        // The player's saved language is passed so that its row gets the tick.
        languageScrollView.ShowLanguages(BaseData.playerConfig.Language);
        GA.API.Design.NewEvent("Language:Window:Open", 1.0f);
	}

    public void CloseLanguageWindow()
    {
        m_LanguageWindow.SetActive(false);
        GA.API.Design.NewEvent("Language:Window:Close", 1.0f);
    }

    public void OpenPrivacyWindow()
    {
        m_PrivacyTitle.text = Localization.Get("Privacy").ToUpper();
        m_PrivacyWindow.SetActive(true);
    }

    public void ClosePrivacyWindow()
    {
        m_PrivacyWindow.SetActive(false);
    }

    /// <summary>
    /// Called by LanguageCell; the labels and buttons are rebuilt so their localized texts follow
    /// the new language.
    /// </summary>
    public void SetLanguage(string language)
    {
        BaseData.playerConfig.Language = language;
        CloseLanguageWindow();
        UpdateFxLabel();
        UpdateMusicLabel();
        UpdateDynamicButtons();
        // The Flag entry is read after the language is set.
        GA.API.Design.NewEvent("Language:Set:" + Localization.Get("Flag"), 1.0f);
    }

    public void OnChangeHandClick()
    {
        BaseData.playerConfig.IsRightHand = !BaseData.playerConfig.IsRightHand;
        // The hand choice is saved at once, before the buttons are redrawn.
        BaseData.playerConfig.Save();
        UpdateDynamicButtons();
        GA.API.Design.NewEvent("Settings:Hand:" + (BaseData.playerConfig.IsRightHand ? "Right" : "Left"), 1.0f);
    }

    /// <summary>
    /// Back closes the innermost open part first: the language window, then the privacy window,
    /// then the panel itself. It does nothing unless this panel is current.
    /// </summary>
    public override void OnAndroidBackButton()
    {
        if (game.guiController.GetCurrentPanel() != gameObject)
        {
            return;
        }
        if (m_LanguageWindow.activeSelf)
        {
            CloseLanguageWindow();
        }
        else if (m_PrivacyWindow.activeSelf)
        {
            ClosePrivacyWindow();
        }
        else
        {
            OnCloseButtonClick();
        }
    }
}
