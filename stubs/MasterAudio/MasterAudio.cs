// Stand-in for Master Audio's MasterAudio: plays nothing; keeps which sound groups play (PlayingGroups) and which buses are muted (MutedBuses).
using System.Collections.Generic;

public static class MasterAudio
{
	/// <summary>Groups started and not yet stopped or paused (not Master Audio API).</summary>
	public static readonly HashSet<string> PlayingGroups = new HashSet<string>();
	/// <summary>Buses muted now (not Master Audio API).</summary>
	public static readonly HashSet<string> MutedBuses = new HashSet<string>();
	// The bus of each group that is not on "FX", as the Master Audio prefab assigns them.
	private static readonly Dictionary<string, string> m_GroupBuses = new Dictionary<string, string>
	{
		{ "Intro", "Music" },
		{ "InGameMusic01", "Music" },
		{ "InGameMusic02", "Music" }
	};

	public static bool PlaySoundAndForget(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
	{
		PlayingGroups.Add(sType);
		return true;
	}

	public static PlaySoundResult PlaySound(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null, bool attachToSource = false, bool isChaining = false)
	{
		PlayingGroups.Add(sType);
		return new PlaySoundResult(new SoundGroupVariation());
	}

	public static void StopAllOfSound(string sType)
	{
		PlayingGroups.Remove(sType);
	}

	public static void PauseSoundGroup(string sType)
	{
		PlayingGroups.Remove(sType);
	}

	public static void FadeSoundGroupToVolume(string sType, float newVolume, float fadeTime)
	{
	}

	public static void MuteBus(string busName)
	{
		MutedBuses.Add(busName);
	}

	public static void UnmuteBus(string busName)
	{
		MutedBuses.Remove(busName);
	}

	public static void StopBus(string busName)
	{
		PlayingGroups.RemoveWhere(delegate(string group)
		{
			string bus;
			return (m_GroupBuses.TryGetValue(group, out bus) ? bus : "FX") == busName;
		});
	}

	public static void FadeBusToVolume(string busName, float newVolume, float fadeTime)
	{
	}

	public static void SetBusVolumeByName(string busName, float newVolume)
	{
	}
}
