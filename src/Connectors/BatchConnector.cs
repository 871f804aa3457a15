using Subsystems.Advertisement;

namespace Connectors
{
	public class BatchConnector : AdSystemConnector
	{
		#region memberVariables
		static BatchConnector m_Instance;

		/// <summary>
		/// Callback for the Batch interstitial show, invoked with the show result
		/// </summary>
		private AdsShowDelegate m_CallbackShowInterstitial;
		#endregion memberVariables

		public static BatchConnector Instance()
		{
			if (m_Instance == null) m_Instance = new BatchConnector();

			return m_Instance;
		}

		private BatchConnector()
		{
			Batch.AdsModule.onAdClosed += HandleAdClosed;
		}

		/// <summary>
		/// Whether a Batch ad is on screen
		/// </summary>
		public bool IsVisible
		{
			get { return Batch.AdsModule.IsDisplayingAd; }
		}

		public override bool ShowStaticBanner(string location = "Default", AdsShowDelegate callback = null)
		{
			if (!IsStaticBannerAvailable(location))
			{
				if (callback != null) callback(ShowResult.Unavailable, location, 0);
				return false;
			}

			m_CallbackShowInterstitial = callback;
			Batch.AdsModule.DisplayAdForPlacement(location);
			return true;
		}

		/// <summary>
		/// Video is not supported by this connector
		/// </summary>
		public override bool ShowVideo(string location = "Default", AdsShowDelegate callback = null)
		{
			return false;
		}

		/// <summary>
		/// Rewarded video is not supported by this connector
		/// </summary>
		public override bool ShowVideoRewarded(string location = "Default", AdsShowDelegate callback = null)
		{
			return false;
		}

		public override bool IsStaticBannerAvailable(string location = "Default")
		{
			return Batch.AdsModule.HasAdForPlacement(location);
		}

		/// <summary>
		/// Rewarded video is not supported by this connector
		/// </summary>
		/// <returns>always false</returns>
		public override bool IsVideoRewardAvailable(string location = "Default")
		{
			return false;
		}

		/// <summary>
		/// Request an interstitial for the location (the Batch placement)
		/// </summary>
		public override void CacheStatic(string location = "Default")
		{
			Batch.AdsModule.RequestAd(location);
		}

		public override void CacheVideo(string location = "Default")
		{
		}

		#region Batch CallBackMethods
		private void HandleAdClosed(string placement)
		{
			AdsShowDelegate callback = m_CallbackShowInterstitial;
			m_CallbackShowInterstitial = null;
			if (callback != null) callback(ShowResult.Finished, placement, 0);
		}
		#endregion
	}
}
