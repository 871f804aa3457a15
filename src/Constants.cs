using System;
using LitJson;
using UnityEngine;

/// <summary>
/// The game's tunables, read by Init from the data file "constants" (JSON); a later Init, after a
/// download, reads them again.
/// </summary>
public static class Constants
{
	/// <summary>[id, character, type (0 head, 1 torso, 2 legs), cost]</summary>
	public static int[,] ACESSORIES;
	/// <summary>[character, default head/torso/legs (0-2), fury head/torso/legs (3-5)]</summary>
	public static int[,] CHARACTER_DEFAULTS;
	public static float CHANCE_RATE;
	public static float CHANCE_INCREASE_RATE;
	/// <summary>Indexed by PowerUpType.</summary>
	public static float[] POWERUP_CHANCE;
	/// <summary>[power-up id, level - 1]: one row per power-up, so the rows count sets the top level.</summary>
	public static int[,] POWERUP_UPGRADE_COSTS;
	public static int[,] POWERUP_UPGRADE_DURATIONS;
	/// <summary>[0] at speed 14, [1] at speed 22 and above.</summary>
	public static float[] FURY_SPEED_BOOST;
	/// <summary>[title - 1, 0 window at speed 14 / 1 window at speed 22] in seconds.</summary>
	public static float[,] ZOMBIE_COMBOS_TIMES;
	/// <summary>[title - 1]</summary>
	public static int[] ZOMBIE_COMBOS_BONUS;
	/// <summary>[rank ID]</summary>
	public static int[] RANK_MULTIPLIER;
	/// <summary>Rows of [rank index, minutes, % of levels 4, 3, 2, 1, 0].</summary>
	public static float[,] DIFFICULT_SCHEMA;
	/// <summary>AdSystems names, in order.</summary>
	public static string[] PC_ADSCASCADE_ORDER;
	public static int PC_RATE_RUNS;
	public static int PC_RATE_REWARD;
	public static int PC_DEATHADS_RUNS;
	public static int PC_DEATHADS_MINUTES;
	public static int PC_EARN_MINUTES;
	public static int PC_EARN_REWARD;
	public static int PC_DEATHVIDEO_MINUTES;
	public static int PC_DEATHVIDEO_REWARD;
	public static int PC_DATA_DOWNLOAD_MINUTES;
	public static int PC_FACEBOOK_CONNECT_REWARD;
	public static int PC_FOLLOW_LINK_REWARD;
	public static string GAME_SERVER_URL;

	public static string DATA_FILES_PATH
	{
		get { return Application.persistentDataPath + "/data_files/"; }
	}

	public static string PROFILE_PICS_PATH
	{
		get { return Application.persistentDataPath + "/profile_pics/"; }
	}

	public static void Init()
	{
		JsonData d = JsonMapper.ToObject(Subsystems.Dlc.ResourceManager.LoadDataFile("constants"));
		ACESSORIES = Table(d["ACESSORIES"], Int);
		CHARACTER_DEFAULTS = Table(d["CHARACTER_DEFAULTS"], Int);
		CHANCE_RATE = Float(d["CHANCE_RATE"]);
		CHANCE_INCREASE_RATE = Float(d["CHANCE_INCREASE_RATE"]);
		POWERUP_CHANCE = Values(d["POWERUP_CHANCE"], Float);
		POWERUP_UPGRADE_COSTS = Table(d["POWERUP_UPGRADE_COSTS"], Int);
		POWERUP_UPGRADE_DURATIONS = Table(d["POWERUP_UPGRADE_DURATIONS"], Int);
		FURY_SPEED_BOOST = Values(d["FURY_SPEED_BOOST"], Float);
		ZOMBIE_COMBOS_TIMES = Table(d["ZOMBIE_COMBOS_TIMES"], Float);
		ZOMBIE_COMBOS_BONUS = Values(d["ZOMBIE_COMBOS_BONUS"], Int);
		RANK_MULTIPLIER = Values(d["RANK_MULTIPLIER"], Int);
		DIFFICULT_SCHEMA = Table(d["DIFFICULT_SCHEMA"], Float);
		PC_ADSCASCADE_ORDER = Values(d["PC_ADSCASCADE_ORDER"], v => (string)v);
		PC_RATE_RUNS = (int)d["PC_RATE_RUNS"];
		PC_RATE_REWARD = (int)d["PC_RATE_REWARD"];
		PC_DEATHADS_RUNS = (int)d["PC_DEATHADS_RUNS"];
		PC_DEATHADS_MINUTES = (int)d["PC_DEATHADS_MINUTES"];
		PC_EARN_MINUTES = (int)d["PC_EARN_MINUTES"];
		PC_EARN_REWARD = (int)d["PC_EARN_REWARD"];
		PC_DEATHVIDEO_MINUTES = (int)d["PC_DEATHVIDEO_MINUTES"];
		PC_DEATHVIDEO_REWARD = (int)d["PC_DEATHVIDEO_REWARD"];
		PC_DATA_DOWNLOAD_MINUTES = (int)d["PC_DATA_DOWNLOAD_MINUTES"];
		PC_FACEBOOK_CONNECT_REWARD = (int)d["PC_FACEBOOK_CONNECT_REWARD"];
		PC_FOLLOW_LINK_REWARD = (int)d["PC_FOLLOW_LINK_REWARD"];
		GAME_SERVER_URL = (string)d["GAME_SERVER_URL"];
	}

	/// <summary>
	/// The fury boost at the current run speed: FURY_SPEED_BOOST[0] at speed 14 down to [1] at 22
	/// and above, as ZombieKiller and BreakLooseAnimation scale it.
	/// </summary>
	public static float GetRelativeFurySpeedBoost()
	{
		float vz = Game.GetGame().player.forwardRunner.GetVzWithoutFury();
		if (vz >= 22f)
			return FURY_SPEED_BOOST[1];
		return FURY_SPEED_BOOST[0] - (vz - 14f) / 8f * (FURY_SPEED_BOOST[0] - FURY_SPEED_BOOST[1]);
	}

	private static int Int(JsonData v)
	{
		return (int)v;
	}

	private static float Float(JsonData v)
	{
		return v.IsDouble ? (float)(double)v : (int)v;
	}

	private static T[] Values<T>(JsonData v, Func<JsonData, T> item)
	{
		T[] list = new T[v.Count];
		for (int i = 0; i < list.Length; i++)
			list[i] = item(v[i]);
		return list;
	}

	private static T[,] Table<T>(JsonData v, Func<JsonData, T> cell)
	{
		T[,] table = new T[v.Count, v[0].Count];
		for (int i = 0; i < v.Count; i++)
			for (int j = 0; j < v[0].Count; j++)
				table[i, j] = cell(v[i][j]);
		return table;
	}
}
