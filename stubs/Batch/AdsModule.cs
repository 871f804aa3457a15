// Stand-in for the Batch plugin's ads module: a placement's ad is available once requested; displaying it completes at once.
using System;
using System.Collections.Generic;

namespace Batch
{
	public static class AdsModule
	{
		private static HashSet<string> m_Loaded = new HashSet<string>();

		public static event Action<string> onAdClosed;

		/// <summary>No ad stays on screen: a displayed ad is closed at once.</summary>
		public static bool IsDisplayingAd
		{
			get { return false; }
		}

		public static void RequestAd(string placement)
		{
			m_Loaded.Add(placement);
		}

		public static bool HasAdForPlacement(string placement)
		{
			return m_Loaded.Contains(placement);
		}

		public static void DisplayAdForPlacement(string placement)
		{
			if (!m_Loaded.Remove(placement)) return;
			if (onAdClosed != null) onAdClosed(placement);
		}
	}
}
