/*
 * Pause screen: Init shows the player's rank and current missions, saves missions and inventory,
 * and sets the music and effects toggles from the sound settings. Toggling flips a setting and
 * redraws its button. Home cancels the run and Continue resumes it, and both clear the mission
 * table and return the panel to the pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PausePanelController : PanelController
{
    private UIMissionTable missionTable;
    public UISprite m_MusicSprite;
    public UILabel m_MusicLabel;
    public GameObject m_MusicSpriteDisabled;
    public UISprite m_FxSprite;
    public UILabel m_FxLabel;
    public GameObject m_FxSpriteDisabled;
    public UISprite m_RankSprite;
    public UISprite m_RankSpriteAnimated;
    public UILabel m_RankName;
    public UILabel m_RankMultiplier;

    protected override void Awake()
    {
        base.Awake();
        missionTable = gameObject.GetComponentInChildren<UIMissionTable>();
    }

    public void Init(IList<IMission> currentMissions, MilitaryRank rank)
    {
        // Rank sprites are named by id, so rank ID 3 uses level_3; the multiplier comes from the
        // same index of RANK_MULTIPLIER and shows as x followed by the number.
        m_RankSprite.spriteName = "level_" + rank.ID;
        m_RankSpriteAnimated.spriteName = "level_" + rank.ID;
        m_RankName.text = Localization.Get(rank.Name).ToUpper();
        int rankMultiplier = Constants.RANK_MULTIPLIER[rank.ID];
        m_RankMultiplier.text = "x" + rankMultiplier;
        missionTable.Init(currentMissions);
        BaseData.missionEngine.SaveCurrentMissions();
        BaseData.inventory.Save();
        UpdateFxSprite();
        UpdateMusicSprite();
    }
        
    private void UpdateFxSprite()
    {
        // When effects are off, the sprite name is left as it is and the disabled overlay is shown
        // over it instead.
        if (Sound.IsFxEnabled())
        {
            m_FxSprite.spriteName = "icon_fx";
            m_FxLabel.text = Localization.Get("FxOn");
        }
        else
        {
            m_FxLabel.text = Localization.Get("FxOff");
        }
        m_FxSpriteDisabled.SetActive(!Sound.IsFxEnabled());
    }

    private void UpdateMusicSprite()
    {
        if (Sound.IsMusicEnabled())
        {
            m_MusicSprite.spriteName = "icon_music";
            m_MusicLabel.text = Localization.Get("MusicOn");
        }
        else
        {
            m_MusicLabel.text = Localization.Get("MusicOff");
        }
        m_MusicSpriteDisabled.SetActive(!Sound.IsMusicEnabled());
    }

    public void ToggleMusic()
    {
        Sound.ToggleMusic();
        UpdateMusicSprite();
    }

    public void ToggleFx()
    {
        Sound.ToggleFx();
        UpdateFxSprite();
    }

    public void OnHomeBtnClick()
    {
        Game.GetGame().CancelCurrentRun();
        Clear(missionTable.gameObject);
        Pool.DropObject(gameObject);
    }

    public void OnContinueBtnClick()
    {
        Game.GetGame().Resume();
        Clear(missionTable.gameObject);
        Pool.DropObject(gameObject);
    }

    /// <summary>
    /// Back acts like Continue and resumes play.
    /// </summary>
    public override void OnAndroidBackButton()
    {
        OnContinueBtnClick();
    }
}
