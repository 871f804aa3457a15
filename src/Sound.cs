/*
 * Plays sound effects and music through MasterAudio, naming sound groups and the "FX" and "Music"
 * buses. Init clears the music and footstep tracking and mutes or unmutes each bus from the saved
 * player settings; the toggles flip the bus and the saved flag together. OnChangeState maps game
 * states to music, pause and footstep actions. In-game music alternates between two tracks and
 * chains the next one from the playing variation's finished event, except while the game is dying
 * or in the main menu. Footstep methods share one field holding the current footstep group, so the
 * previous group can be faded out when the surface changes.
 */
using System;
using UnityEngine;

/// <summary>
/// Classe responsavel por tocar os sons MESMO.
/// Animacoes nao sao sempre sync com sons.
/// </summary>
public static class Sound
{
    /// <summary>
    /// Result of the last in-game music PlaySound call; its acting variation's finished event
    /// starts the next track.
    /// </summary>
    private static PlaySoundResult m_MusicResult;
    /// <summary>
    /// Empty, "InGameMusic01" or "InGameMusic02". StopMusic clears it, so the next in-game play
    /// starts again from track 01.
    /// </summary>
    private static string m_CurrentMusic;
    /// <summary>
    /// Name of the footstep group started last, or empty before any has started; StopFootsteps
    /// stops the groups but leaves this name set.
    /// </summary>
    private static string m_CurrentFootstepsSound;
    /// <summary>
    /// inicializador do componente de som.
    /// </summary>
    public static void Init()
    {
        m_CurrentMusic = string.Empty;
        m_CurrentFootstepsSound = string.Empty;
        // After Init, tutorial music can start once more.
        m_HaltTutorial = false;
        m_MusicStarted = false;
        if (Sound.IsFxEnabled() == true)
        {
            MasterAudio.UnmuteBus("FX");
        }
        else
        {
            MasterAudio.MuteBus("FX");
        }

        if (Sound.IsMusicEnabled() == true)
        {
            MasterAudio.UnmuteBus("Music");
        }
        else
        {
            MasterAudio.MuteBus("Music");
        }
    }

    public static void PlayTutorialSound(string sound)
    {
        MasterAudio.PlaySoundAndForget(sound);
    }
    
    /// <summary>
    /// Every combo group is stopped first so combo announcements never overlap. The played group
    /// name is "Combo" plus the enum value's name, so a value such as DoubleKill needs a group
    /// named "ComboDoubleKill".
    /// </summary>
    public static void PlayComboSound(ZombieKillerTitle title)
    {
        // stop all
        MasterAudio.StopAllOfSound("ComboDoubleKill");
        MasterAudio.StopAllOfSound("ComboTripleKill");
        MasterAudio.StopAllOfSound("ComboMultiKill");
        MasterAudio.StopAllOfSound("ComboUltraKill");
        MasterAudio.StopAllOfSound("ComboFantastic");
        MasterAudio.StopAllOfSound("ComboUnbelievable");
        MasterAudio.StopAllOfSound("ComboLegend");
        
        MasterAudio.PlaySoundAndForget("Combo" + title.ToString());
    }

    /// <summary>
    /// Executa um som dependendo do state do jogo.
    /// Pode OPCIONALMENTE PARAR DE TOCAR SONS.
    /// </summary>
    public static void OnChangeState(Core.States state)
    {
        switch (state)
        { 
            case Core.States.MainMenu:
                StopMusic();              
                Sound.PlayMainMenuMusic();
                break;

            // Music starts only on the first tutorial entry after Init; later entries into this
            // state return at once, even after StopMusic.
            case Core.States.RunningTutorial:
                if (m_HaltTutorial == true)
                {
                    return;
                }
                StopMusic();
                Sound.PlayInGameMusic();
                m_HaltTutorial = true;
                break;

            // If in-game music is already playing, entering Running again leaves it alone. After a
            // StopMusic from MainMenu or PreparingToRun, the flag is false and play restarts from
            // track 01.
            case Core.States.Running:
                if (m_MusicStarted == true)
                {
                    return;
                }
                StopMusic();
                Sound.PlayInGameMusic();
                break;

            case Core.States.RunningInBase:
                Sound.PlayFootstepsOnGround();
                break;

            case Core.States.PreparingToRun:
                StopMusic();
                break;

            case Core.States.Dying:
                StopFootsteps();
                break;

            case Core.States.Pause:
                // Pausing fades the Music bus down to 0.15 over 0.5; Unpausing fades it back to 1.
                MasterAudio.FadeBusToVolume("Music", 0.15f, 0.5f);
                break;

            case Core.States.Unpausing:
                MasterAudio.FadeBusToVolume("Music", 1, 0.5f);
                break;
        }
    }

    /// <summary>
    /// retorna se o som esta habilitado no jogo.
    /// </summary>
    public static bool IsFxEnabled()
    {
        // Reads the saved config on every call, so Init and the toggles always act on the stored
        // setting.
        return BaseData.playerConfig.SoundFxEnabled;
    }

    public static bool IsMusicEnabled()
    {
        return BaseData.playerConfig.MusicEnabled;
    }

    public static void ToggleFx()
    {
        // The flag is read before the bus is changed and then negated. For example, enabled true
        // mutes the bus and stores false, keeping the bus and the setting in step.
        if (Sound.IsFxEnabled() == true)
        {
            MasterAudio.MuteBus("FX");
        }
        else
        {
            MasterAudio.UnmuteBus("FX");
        }

        BaseData.playerConfig.SoundFxEnabled = !Sound.IsFxEnabled();
        BaseData.playerConfig.Save();
    }

    public static void ToggleMusic()
    {
        // Same read-then-negate order as ToggleFx, applied to the Music bus and MusicEnabled.
        if (Sound.IsMusicEnabled() == true)
        {
            MasterAudio.MuteBus("Music");
        }
        else
        {
            MasterAudio.UnmuteBus("Music");
        }

        BaseData.playerConfig.MusicEnabled = !Sound.IsMusicEnabled();
        BaseData.playerConfig.Save();
    }

    public static void PlayAmmoPick()
    {
        MasterAudio.PlaySoundAndForget("AmmoPick");
    }

    public static void PlayEnergyDrinkPick()
    {
        MasterAudio.PlaySoundAndForget("EnergyDrinkPick");
    }

    public static void PlayMagnetPick()
    {
        MasterAudio.PlaySoundAndForget("MagnetPick");
    }

    public static void PlayJetBootsPick()
    {
        MasterAudio.PlaySoundAndForget("JetBootsPick");
    }

    public static void PlayFuryAttack()
    {
        MasterAudio.PlaySoundAndForget("FuryAttack");
    }

    public static void StopFuryAttack()
    {
        MasterAudio.StopAllOfSound("FuryAttack");
    }
	
	public static void PauseFuryAttack()
    {
        MasterAudio.PauseSoundGroup("FuryAttack"); 
    }
	
	/// <summary>
	/// Resuming starts a new play of the group with PlaySoundAndForget instead of unpausing the
	/// paused one.
	/// </summary>
	public static void ResumeFuryAttack()
    {
        Sound.PlayFuryAttack(); 
    }

    public static void PlayFuryAttackBar()
    {
        MasterAudio.PlaySoundAndForget("FuryAttackBar");
    }

    public static void StopFuryAttackBar()
    {
        MasterAudio.StopAllOfSound("FuryAttackBar");
    }

	public static void PauseFuryAttackBar()
    {
        MasterAudio.PauseSoundGroup("FuryAttackBar");
    }
	
	public static void ResumeFuryAttackBar()
    {
        Sound.PlayFuryAttackBar(); 
    }
	
	public static void PlayZombieDeath()
    {
        // The death sound depends on whether the player has a fury attack active at the moment of
        // the kill.
        if (Game.GetGame().player.WithFuryAttack() == true)
        {
            MasterAudio.PlaySoundAndForget("ZombieDeathByFury");
        }
        else
        {
            MasterAudio.PlaySoundAndForget("ZombieDeath");
        }
    }

    public static void PlayGritoZumbi()
    {
        MasterAudio.PlaySoundAndForget("ZombieScream");
    }

    public static void PlayHighscore()
    {
        MasterAudio.PlaySoundAndForget("NewRecord");
    }

    public static void PlayFootstepsOnGround()
    {
        // The old group is faded to 0 over 0.5 while the new one is started and faded up to 1, so
        // changing surface crossfades between footstep loops.
        if (m_CurrentFootstepsSound != string.Empty)
        {
            MasterAudio.FadeSoundGroupToVolume(m_CurrentFootstepsSound, 0f, 0.5f);
        }
        m_CurrentFootstepsSound = "RunOnGround";
        MasterAudio.PlaySoundAndForget(m_CurrentFootstepsSound);
        MasterAudio.FadeSoundGroupToVolume(m_CurrentFootstepsSound, 1f, 0.5f);
    }

    public static void PlayFootstepsInContainer()
    {
        if (m_CurrentFootstepsSound != string.Empty)
        {
            MasterAudio.FadeSoundGroupToVolume(m_CurrentFootstepsSound, 0f, 0.5f);
        }
        m_CurrentFootstepsSound = "RunOnContainer";
        MasterAudio.PlaySoundAndForget(m_CurrentFootstepsSound);
        MasterAudio.FadeSoundGroupToVolume(m_CurrentFootstepsSound, 1f, 0.5f);
    }

    public static void PlayFootstepsInCar()
    {
        if (m_CurrentFootstepsSound != string.Empty)
        {
            MasterAudio.FadeSoundGroupToVolume(m_CurrentFootstepsSound, 0f, 0.5f);
        }
        m_CurrentFootstepsSound = "RunOnCar";
        MasterAudio.PlaySoundAndForget(m_CurrentFootstepsSound);
        MasterAudio.FadeSoundGroupToVolume(m_CurrentFootstepsSound, 1f, 0.5f);
    }

    public static void StopFootsteps()
    {
        // All three footstep groups are stopped whichever one is current.
        MasterAudio.StopAllOfSound("RunOnGround");
        MasterAudio.StopAllOfSound("RunOnContainer");
        MasterAudio.StopAllOfSound("RunOnCar");
    }

    public static void PlayJump()
    {
        StopFootsteps(); // se nao parar, pode ficar emboladinho com o som do pulo.

        // da uma chance de 20% de tocar um som de Jump, para ficar um pouco mais bacana e nao parecer repetitivo.
        if (UnityEngine.Random.Range(0, 100) >= 80)
        {
            MasterAudio.PlaySoundAndForget("JumpPlayer01");
        }
    }

    public static void PlayJetBootsFall()
    {
        MasterAudio.PlaySoundAndForget("CaindoComBota");
    }

    public static void PlayRoll()
    {
        MasterAudio.PlaySoundAndForget("Rolando");
    }

    public static void PlayLaneSwitch()
    {
        MasterAudio.PlaySoundAndForget("LaneSwitch");
    }

    public static void OnPlayerFall()
    {
        Sound.StopFootsteps();
    }

    public static void PlayRoadObstacleImpact()
    {
        MasterAudio.PlaySoundAndForget("Placa");
    }

    public static void PlayDeathByImpact()
    {
        MasterAudio.PlaySoundAndForget("DeathByImpact");
    }

    public static void PlayAttack()
    {
        MasterAudio.PlaySoundAndForget("Attack");
    }

    public static void PlayShot()
    {
        MasterAudio.PlaySoundAndForget("ShootPistol");
    }

    public static void PlayCoin()
    {
        MasterAudio.PlaySoundAndForget("Coin");
    }

    #region Music
    /// <summary>
    /// Cycles the track: empty gives 01, 01 gives 02, and 02 gives 01. The Music bus is set back to
    /// volume 1 each time. When PlaySound returns null, no finished handler is attached and the
    /// chain stops until a state change starts music again.
    /// </summary>
    private static void PlayInGameMusic()
    {
        if (m_CurrentMusic == string.Empty)
        {
            m_CurrentMusic = "InGameMusic01";
        }
        else if (m_CurrentMusic == "InGameMusic01")
        {
            m_CurrentMusic = "InGameMusic02";
        }
        else if (m_CurrentMusic == "InGameMusic02")
        {
            m_CurrentMusic = "InGameMusic01";
        }

        m_MusicResult = MasterAudio.PlaySound(m_CurrentMusic);
        m_MusicStarted = true;
        MasterAudio.SetBusVolumeByName("Music", 1);
        if (m_MusicResult == null)
        {
            return;
        }
        
        // This subscription is what chains tracks: when the variation finishes,
        // OnSoundFinishedEvent plays the other track.
        m_MusicResult.ActingVariation.SoundFinished += OnSoundFinishedEvent;
    }

    private static void OnSoundFinishedEvent()
    {
        // The chain ends only in the Dying and MainMenu states; in any other state, including
        // Pause, the next track starts.
        if (Game.GetGame().GetState() != Core.States.Dying && Game.GetGame().GetState() != Core.States.MainMenu)
        {
            PlayInGameMusic();
        }
    }

    private static void OnSongChangedEvent(string songName)
    {
        Debug.Log("OnSoundFinishedEvent(" + songName + ")");
    }

    private static void PlayMainMenuMusic()
    {
        StopMusic();
        MasterAudio.PlaySoundAndForget("Intro");
    }

    /// <summary>
    /// Stops everything on the Music bus, including the menu "Intro", and resets both the track
    /// cycle and the started flag read by OnChangeState.
    /// </summary>
    private static void StopMusic()
    {
        MasterAudio.StopBus("Music");
        m_CurrentMusic = string.Empty;
        m_MusicStarted = false;
    }
    #endregion
    #region Military base
    public static void PlayMilitaryBaseExplosion()
    {
        MasterAudio.PlaySoundAndForget("ExplosaoPortaoBase");
    }
    #endregion
    /// <summary>
    /// Stops tutorial music from restarting on repeated RunningTutorial states; only Init clears
    /// it.
    /// </summary>
    static bool m_HaltTutorial;
    private static bool m_MusicStarted;
}
