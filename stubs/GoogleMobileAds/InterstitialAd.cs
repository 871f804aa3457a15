// Stand-in for Google Mobile Ads' InterstitialAd: loading always succeeds at once; Show opens and closes the ad at once.
using System;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		private bool m_Loaded;

		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;

		public InterstitialAd(string adUnitId)
		{
		}

		/// <summary>
		/// Raises AdLoaded inside this call; the real SDK loads over the network and raises it
		/// later.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			m_Loaded = true;
			if (AdLoaded != null) AdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded()
		{
			return m_Loaded;
		}

		public void Show()
		{
			if (!m_Loaded) return;
			m_Loaded = false;
			if (AdOpened != null) AdOpened(this, EventArgs.Empty);
			if (AdClosing != null) AdClosing(this, EventArgs.Empty);
			if (AdClosed != null) AdClosed(this, EventArgs.Empty);
		}

		public void Destroy()
		{
			m_Loaded = false;
		}
	}
}
