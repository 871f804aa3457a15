// Stand-in for GameAnalytics' GA_Queue: keeps every event the game sends (GA_Queue.Events) and logs it.
using System.Collections.Generic;
using UnityEngine;

public static class GA_Queue
{
	/// <summary>Every event sent, in order (not SDK API), e.g. "Design Player:PickUp:Coins 5".</summary>
	public static readonly List<string> Events = new List<string>();

	internal static void Add(string line)
	{
		Events.Add(line);
		Debug.Log("GA " + line);
	}

	public static void EndSubmit()
	{
	}

	public static void RestartSubmit()
	{
	}
}
