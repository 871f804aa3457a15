/*
 * Routes ad requests to a backend connector chosen by an AdSystems value. The constructor calls
 * StartSystems, which turns each name in Constants.PC_ADSCASCADE_ORDER into an AdSystems value,
 * fetches that backend's connector instance and records the system as loaded, in the constant's
 * order. Every show, check and cache method first returns early (false for the checks) when the
 * system is not loaded, then forwards its arguments to the matching connector.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Subsystems.Advertisement
{
	public class Ads
	{
		private GameObject m_AdsObject;
		/// <summary>
		/// Keeps the order of Constants.PC_ADSCASCADE_ORDER, so LoadedSystems returns systems in
		/// cascade order; a name repeated in the constant appears twice.
		/// </summary>
		List<AdSystems> m_LoadedSystems;
		private Connectors.BatchConnector m_BatchConnector = null;
		private Connectors.ChartboostConnector m_ChartboostConnector = null;
		private Connectors.AdMobConnector m_AdMobConnector = null;

		public Ads()
		{
			m_LoadedSystems = new List<AdSystems>();
			StartSystems();
		}

		public bool IsLoaded(AdSystems system)
		{
			return m_LoadedSystems.IndexOf(system) >= 0;
		}

        /// <summary>
        /// Only Chartboost and Batch are checked; a loaded AdMob ad never makes this return true.
        /// </summary>
        public bool IsAnyAdsVisible()
        {
            // Chartboost always shows first
            if (this.IsLoaded(AdSystems.Chartboost) && ChartboostSDK.Chartboost.isImpressionVisible())
            {
                return true;
            }
            if (this.IsLoaded(AdSystems.Batch) && m_BatchConnector.IsVisible)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// retorna array com sistemas de campanha disponiveis no jogo.
        /// </summary>
		public AdSystems[] LoadedSystems()
		{
			return m_LoadedSystems.ToArray();
		}

		public void StartSystems()
		{
			// Clearing first lets StartSystems run again without duplicating entries; each
			// connector is fetched again through its Instance method.
			m_LoadedSystems.Clear();
			for (int i = 0; i < Constants.PC_ADSCASCADE_ORDER.Length; i++)
			{
				// Enum.Parse is case-sensitive here and throws on a name that isn't an AdSystems
				// member, which aborts the constructor.
				AdSystems system = (AdSystems)Enum.Parse(typeof(AdSystems), Constants.PC_ADSCASCADE_ORDER[i]);

				switch (system)
				{
				
					case AdSystems.Batch:
						m_BatchConnector = Connectors.BatchConnector.Instance();
						break;
					case AdSystems.Chartboost:
						m_ChartboostConnector = Connectors.ChartboostConnector.Instance();
						break;
					case AdSystems.AdMob:
						m_AdMobConnector = Connectors.AdMobConnector.Instance();
						break;
				}
				// Added even when no case matched, so such a value counts as loaded: show and
				// cache calls for it do nothing, and the checks reach their default and return
				// false.
				m_LoadedSystems.Add(system);
			}
		}
		/// <summary>
		/// A system that isn't loaded is ignored silently, so callers get no sign that nothing was
		/// shown.
		/// </summary>
		public void ShowStaticBanner(AdSystems system, string location = "Default", AdsShowDelegate callback = null)
		{
			if (IsLoaded(system) == false)
			{
				return;
			}

			switch (system)
			{
			
				case AdSystems.Batch:
					m_BatchConnector.ShowStaticBanner(location, callback);
					break;
				case AdSystems.Chartboost:
					m_ChartboostConnector.ShowStaticBanner(location, callback);
					break;
				case AdSystems.AdMob:
					m_AdMobConnector.ShowStaticBanner(location, callback);
					break;
			}
		}

		public void ShowVideo(AdSystems system, string location = "Default", AdsShowDelegate callback = null)
		{
			if (IsLoaded(system) == false)
			{
				return;
			}

			switch (system)
			{
				
				case AdSystems.Batch:
					m_BatchConnector.ShowVideo(location, callback);
					break;
				case AdSystems.Chartboost:
					m_ChartboostConnector.ShowVideo(location, callback);
					break;
				case AdSystems.AdMob:
					m_AdMobConnector.ShowVideo(location, callback);
					break;
			}
		}

		public void ShowVideoRewarded(AdSystems system, string location = "Default", AdsShowDelegate callback = null)
		{
			if (IsLoaded(system) == false)
			{
				return;
			}

			switch (system)
			{
			
				case AdSystems.Batch:
					m_BatchConnector.ShowVideoRewarded(location, callback);
					break;
				case AdSystems.Chartboost:
					m_ChartboostConnector.ShowVideoRewarded(location, callback);
					break;
				case AdSystems.AdMob:
					m_AdMobConnector.ShowVideoRewarded(location, callback);
					break;
			}
		}

		/// <summary>
		/// Returns false for a system that isn't loaded or has no connector case, so callers can
		/// use it as a guard before ShowStaticBanner.
		/// </summary>
		public bool IsStaticBannerAvailable(AdSystems system, string location = "Default")
		{
			if (IsLoaded(system) == false)
			{
				return false;
			}

			switch (system)
			{
				
				case AdSystems.Batch:
					return m_BatchConnector.IsStaticBannerAvailable(location);
				case AdSystems.Chartboost:
					return m_ChartboostConnector.IsStaticBannerAvailable(location);
				case AdSystems.AdMob:
					return m_AdMobConnector.IsStaticBannerAvailable(location);
				default:
					return false;
			}
		}

		/// <summary>
		/// Same guard pattern as IsStaticBannerAvailable, usually checked before ShowVideoRewarded.
		/// </summary>
		public bool IsVideoRewardAvailable(AdSystems system, string location = "Default")
		{
			if (IsLoaded(system) == false)
			{
				return false;
			}

			switch (system)
			{
				
				case AdSystems.Batch:
					return m_BatchConnector.IsVideoRewardAvailable(location);
				case AdSystems.Chartboost:
					return m_ChartboostConnector.IsVideoRewardAvailable(location);
				case AdSystems.AdMob:
					return m_AdMobConnector.IsVideoRewardAvailable(location);
				default:
					return false;
			}
		}

		/// <summary>
		/// Forwards pre-caching to the connector so a later show call can find content ready;
		/// unloaded systems are skipped.
		/// </summary>
		public void CacheStatic(AdSystems system, string location = "Default")
		{
			if (IsLoaded(system) == false)
			{
				return;
			}

			switch (system)
			{
			
				case AdSystems.Batch:
					m_BatchConnector.CacheStatic(location);
					break;
				case AdSystems.Chartboost:
					m_ChartboostConnector.CacheStatic(location);
					break;
				case AdSystems.AdMob:
					m_AdMobConnector.CacheStatic(location);
					break;
			}
		}

		public void CacheVideo(AdSystems system, string location = "Default")
		{
			if (IsLoaded(system) == false)
			{
				return;
			}

			switch (system)
			{
				
				case AdSystems.Batch:
					m_BatchConnector.CacheVideo(location);
					break;
				case AdSystems.Chartboost:
					m_ChartboostConnector.CacheVideo(location);
					break;
				case AdSystems.AdMob:
					m_AdMobConnector.CacheVideo(location);
					break;
			}
		}
	}
}
