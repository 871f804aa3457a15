// Stand-in for the Chartboost SDK's Chartboost: an ad is available once cached; showing it completes at once (a rewarded video is watched to the end).
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public static class Chartboost
	{
		private static HashSet<string> m_Interstitials = new HashSet<string>();
		private static HashSet<string> m_RewardedVideos = new HashSet<string>();

		public static event Action<CBLocation> didDismissInterstitial;
		public static event Action<CBLocation> didCompleteRewardedVideo;
		public static event Action<CBLocation> didDismissRewardedVideo;

		/// <summary>No impression stays on screen: a shown ad is closed at once.</summary>
		public static bool isImpressionVisible()
		{
			return false;
		}

		public static void cacheInterstitial(CBLocation location)
		{
			m_Interstitials.Add(location.ToString());
		}

		public static bool hasInterstitial(CBLocation location)
		{
			return m_Interstitials.Contains(location.ToString());
		}

		public static void showInterstitial(CBLocation location)
		{
			if (!m_Interstitials.Remove(location.ToString())) return;
			if (didDismissInterstitial != null) didDismissInterstitial(location);
		}

		public static void cacheRewardedVideo(CBLocation location)
		{
			m_RewardedVideos.Add(location.ToString());
		}

		public static bool hasRewardedVideo(CBLocation location)
		{
			return m_RewardedVideos.Contains(location.ToString());
		}

		public static void showRewardedVideo(CBLocation location)
		{
			if (!m_RewardedVideos.Remove(location.ToString())) return;
			if (didCompleteRewardedVideo != null) didCompleteRewardedVideo(location);
			if (didDismissRewardedVideo != null) didDismissRewardedVideo(location);
		}
	}
}
