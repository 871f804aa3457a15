/*
 * Holds the game's shared player state as static fields and offers lookups into the Constants
 * tables. Init must run before other members are used: it creates the data objects and resets the
 * run flags, and the powerup lookups read powerupLevel, which is null until Init assigns it. The
 * shop item classes use GetNextPowerupUpgradeCost and powerupLevel to price and store upgrades.
 */
using UnityEngine;
using Database.Objects;
using Missions;

public static class BaseData
{
    #region --- Declarations

    public static Inventory inventory;
    public static PowerupLevel powerupLevel;
    public static PlayerConfig playerConfig;
    public static CharacterLook characterLook;
    public static Runs runs;
    public static MissionEngine missionEngine;
    /// <summary>
    /// mainCamera is the one declared field that Init does not assign.
    /// </summary>
    public static BreakLooseCamera mainCamera;

    private static float m_PowerupChance;
    private static bool m_HasNewHighScore;
    private static FBRanking m_FBRanking;
    #endregion

    #region --- Properties

    public static float PowerupChance
    {
        get { return m_PowerupChance;}
        set { m_PowerupChance = value;}
    }

    public static bool HasNewHighScore
    {
        get { return m_HasNewHighScore; }
        set { m_HasNewHighScore = value;}
    }

    public static FBRanking FBRanking
    {
        get { return m_FBRanking;}
        set { m_FBRanking = value; }
    }
    #endregion

    #region --- Methods

    public static void Init()
    {
        // EVENT ENGINE
        missionEngine = new MissionEngine();

        inventory = new Inventory();
        powerupLevel = new PowerupLevel();
        playerConfig = new PlayerConfig();
        // playerConfig must already exist here, because the look is built from its Character
        // value.
        characterLook = new CharacterLook( playerConfig.Character );
        runs = new Database.Objects.Runs();
        m_FBRanking = new FBRanking();

        HasNewHighScore = false;
        PowerupChance   = 25.0f; // percentage chance to spawn power ups

        //Used to initialize the MonoBehavior core of the events system
		InstanceEvents.init();
    }

    public static int GetPowerupAmount(int powerupId)
    {
        // Levels are 1-based: the current level minus one picks the column, so level 1 reads
        // column 0 and level 3 reads column 2 of the powerup's row.
        return ( Constants.POWERUP_UPGRADE_DURATIONS[powerupId,(powerupLevel.GetLevel(powerupId)-1)] );
    }

    public static int GetNextPowerupUpgradeCost(int powerupId)
    {
        // Indexed like GetPowerupAmount, so a powerup at level 2 is charged the value in column 1,
        // and the result changes once the level rises.
        return ( Constants.POWERUP_UPGRADE_COSTS[powerupId,(powerupLevel.GetLevel(powerupId)-1)] );
    }

    public static int GetDefaultPart(int characterId, int partId)
    {
        return ( Constants.CHARACTER_DEFAULTS[characterId,partId] );
    }

    public static void Save()
    {
        // Only flushes Unity's PlayerPrefs to disk; nothing else is written here.
        PlayerPrefs.Save();
    }

    public static void HardReset()
    {
    }

    #endregion
}
