/*
 * Sets the operations each ad backend connector must provide: show a static banner, a video or a
 * rewarded video at a named location with an optional callback, report availability, and pre-cache
 * content, with location defaulting to "Default".
 */
using UnityEngine;

namespace Subsystems.Advertisement
{
	public abstract class AdSystemConnector
	{
		//Exposed functions
		public abstract bool ShowStaticBanner(string location = "Default", AdsShowDelegate callback = null);
		public abstract bool ShowVideo(string location = "Default", AdsShowDelegate callback = null);
		public abstract bool ShowVideoRewarded(string location = "Default", AdsShowDelegate callback = null);

		public abstract bool IsStaticBannerAvailable(string location = "Default");
		public abstract bool IsVideoRewardAvailable(string location = "Default");

		public abstract void CacheStatic(string location = "Default");
		public abstract void CacheVideo(string location = "Default");
	}
}
