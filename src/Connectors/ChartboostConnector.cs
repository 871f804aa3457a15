using ChartboostSDK;
using Subsystems.Advertisement;

namespace Connectors
{
	public class ChartboostConnector : AdSystemConnector
	{
		#region memberVariables
		static ChartboostConnector m_Instance;

		/// <summary>
		/// Callback for the interstitial being shown, invoked with the show result
		/// </summary>
		private AdsShowDelegate m_CallbackShowInterstitial;

		/// <summary>
		/// Callback for the rewarded video being shown, invoked with the show result
		/// </summary>
		private AdsShowDelegate m_CallbackShowRewardedVideo;
		#endregion memberVariables

		public static ChartboostConnector Instance()
		{
			if (m_Instance == null) m_Instance = new ChartboostConnector();

			return m_Instance;
		}

		private ChartboostConnector()
		{
			Chartboost.didDismissInterstitial += HandleDismissInterstitial;
			Chartboost.didCompleteRewardedVideo += HandleCompleteRewardedVideo;
			Chartboost.didDismissRewardedVideo += HandleDismissRewardedVideo;
		}

		public override bool ShowStaticBanner(string location = "Default", AdsShowDelegate callback = null)
		{
			if (!IsStaticBannerAvailable(location))
			{
				if (callback != null) callback(ShowResult.Unavailable, location, 0);
				return false;
			}

			m_CallbackShowInterstitial = callback;
			Chartboost.showInterstitial(CBLocation.locationFromName(location));
			return true;
		}

		/// <summary>
		/// Only rewarded video is used from Chartboost
		/// </summary>
		public override bool ShowVideo(string location = "Default", AdsShowDelegate callback = null)
		{
			return false;
		}

		public override bool ShowVideoRewarded(string location = "Default", AdsShowDelegate callback = null)
		{
			if (!IsVideoRewardAvailable(location))
			{
				if (callback != null) callback(ShowResult.Unavailable, location, 0);
				return false;
			}

			m_CallbackShowRewardedVideo = callback;
			Chartboost.showRewardedVideo(CBLocation.locationFromName(location));
			return true;
		}

		public override bool IsStaticBannerAvailable(string location = "Default")
		{
			return Chartboost.hasInterstitial(CBLocation.locationFromName(location));
		}

		public override bool IsVideoRewardAvailable(string location = "Default")
		{
			return Chartboost.hasRewardedVideo(CBLocation.locationFromName(location));
		}

		public override void CacheStatic(string location = "Default")
		{
			Chartboost.cacheInterstitial(CBLocation.locationFromName(location));
		}

		public override void CacheVideo(string location = "Default")
		{
			Chartboost.cacheRewardedVideo(CBLocation.locationFromName(location));
		}

		/// <summary>
		/// The reward a completed video pays at its location: coins at game over, energy drinks in the menu
		/// </summary>
		/// <param name="location">Video location string</param>
		int RewardAmount(string location)
		{
			switch (location)
			{
			case "Game Over":
				return Constants.PC_DEATHVIDEO_REWARD;
			case "Main Menu":
				return Constants.PC_EARN_REWARD;
			default:
				return 0;
			}
		}

		#region Chartboost CallBackMethods
		private void HandleDismissInterstitial(CBLocation location)
		{
			AdsShowDelegate callback = m_CallbackShowInterstitial;
			m_CallbackShowInterstitial = null;
			if (callback != null) callback(ShowResult.Finished, location.ToString(), 0);
		}

		private void HandleCompleteRewardedVideo(CBLocation location)
		{
			AdsShowDelegate callback = m_CallbackShowRewardedVideo;
			m_CallbackShowRewardedVideo = null;
			if (callback != null) callback(ShowResult.Finished, location.ToString(), RewardAmount(location.ToString()));
		}

		/// <summary>
		/// A video dismissed before it was completed is reported as skipped
		/// </summary>
		private void HandleDismissRewardedVideo(CBLocation location)
		{
			AdsShowDelegate callback = m_CallbackShowRewardedVideo;
			m_CallbackShowRewardedVideo = null;
			if (callback != null) callback(ShowResult.Skipped, location.ToString(), 0);
		}
		#endregion
	}
}
