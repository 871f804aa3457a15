/*
 * Shows AdMob interstitials through the shared ad-connector interface, while video and rewarded
 * video always report unavailable. CacheStatic builds a new interstitial, subscribes its lifecycle
 * handlers and loads it with a request carrying saved birthday data and a profile gender.
 * ShowStaticBanner shows the ad only once it has loaded and stores the caller's callback, which
 * the opened or load-failed handler later answers. Audio is paused while the ad is open, and
 * closing or leaving the app destroys the interstitial and clears the field, so CacheStatic must
 * run again before the next show.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using Subsystems.Advertisement;

namespace Connectors
{
    public class AdMobConnector : AdSystemConnector
    {
        #region memberVariables
        /// <summary>
        /// Shared instance returned by Instance(), created on its first call.
        /// </summary>
        static AdMobConnector m_Instance;

        /// <summary>
        /// Callback for the AdMob interstitial show, invoked with the show result
        /// </summary>
        private AdsShowDelegate m_CallbackShowInterstitial;
        /// <summary>
        /// Null until CacheStatic runs, and null again after the ad closes or the user leaves the
        /// app.
        /// </summary>
        InterstitialAd interstitial;
        #endregion memberVariables

        public static AdMobConnector Instance()
        {
            if (m_Instance == null) m_Instance = new AdMobConnector();

            return m_Instance;
        }

        public override bool ShowStaticBanner(string location = "Default", AdsShowDelegate callback = null)
        {
            // With nothing cached or still loading, the callback gets Unavailable at once and any
            // earlier stored callback is left as it was.
            if (interstitial == null || !interstitial.IsLoaded())
            {
                if (callback != null) callback(ShowResult.Unavailable, null, 0);
                return false;
            }

            // Stored before Show so that HandleInterstitialOpened or
            // HandleInterstitialFailedToLoad can answer this caller.
            m_CallbackShowInterstitial = callback;
            interstitial.Show();
            return true;
        }

        public override bool ShowVideo(string location = "Default", AdsShowDelegate callback = null)
        {
            return false;
        }

        public override bool ShowVideoRewarded(string location = "Default", AdsShowDelegate callback = null)
        {
            return false;
        }

        /// <summary>
        /// True only between a successful load and the close or leave handler clearing the field.
        /// </summary>
        public override bool IsStaticBannerAvailable(string location = "Default")
        {
            if (interstitial == null) return false;
            return interstitial.IsLoaded();
        }

        /// <summary>
        /// Rewarded video is not supported by this connector
        /// </summary>
        /// <param name="location">Video location string</param>
        /// <returns>always false</returns>
        public override bool IsVideoRewardAvailable(string location)
        {
            return false;
        }

        /// <summary>
        /// Create and load a new interstitial
        /// </summary>
        /// <param name="location">Interstitial location string</param>
        public override void CacheStatic(string location)
        {
			// The handlers are attached before LoadAd so the load result reaches this connector.
			interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
            interstitial.AdLoaded += HandleInterstitialLoaded;
            interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
            interstitial.AdOpened += HandleInterstitialOpened;
            interstitial.AdClosing += HandleInterstitialClosing;
            interstitial.AdClosed += HandleInterstitialClosed;
            interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
            interstitial.LoadAd(createAdRequest());
        }

        AdRequest createAdRequest()
        {
            Game theGame = Game.GetGame();
            // The year defaults to the current UTC year minus the profile age, so an age of 30
            // gives the current year minus 30.
            int y = PlayerPrefs.GetInt("player_b_y", System.DateTime.UtcNow.Year - theGame.facebook.age);
            // Random.Range with integers excludes its upper bound, so the month is 1 to 12 and the
            // day 1 to 27, which is a valid date in every month.
            int m = PlayerPrefs.GetInt("player_b_m", UnityEngine.Random.Range(1,13));
            int d = PlayerPrefs.GetInt("player_b_d", UnityEngine.Random.Range(1,28));
            // The defaults are written only when no year is stored yet, so later requests reuse
            // the same random month and day.
            if (!PlayerPrefs.HasKey("player_b_y"))
            {
                PlayerPrefs.SetInt("player_b_y", y);
                PlayerPrefs.SetInt("player_b_m", m);
                PlayerPrefs.SetInt("player_b_d", d);
                PlayerPrefs.Save();
            }
			// Any gender string other than exactly "MALE" or "FEMALE" leaves the value Unknown.
			Gender gender = Gender.Unknown;
			switch (theGame.facebook.gender)
			{
			case "MALE":
				gender = Gender.Male;
				break;
			case "FEMALE":
				gender = Gender.Female;
				break;
			}
            return new AdRequest.Builder()
                .AddTestDevice("2.1")
                .AddKeyword("game")
                .AddKeyword("zombie")
                .AddKeyword("subway")
                .AddKeyword("surfers")
                .SetGender(gender)
                .SetBirthday(new DateTime(y, m, d))
                .TagForChildDirectedTreatment(false)
                .AddExtra("color_bg", "9B30FF")
                .Build();
        }

        public override void CacheVideo(string location)
        {
        }

        #region MonoBehaviour Methods
        public void OnEnable()
        {
        }

        public void OnDisable()
        {
        }
        #endregion MonoBehaviour Methods

        #region AdMob CallBackMethods
        private void HandleInterstitialLoaded(object sender, EventArgs args)
        {
            Debug.Log("HandleInterstitialLoaded event received.");
        }

        private void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
            // Answers a stored show callback with Fail, since the ad it was waiting on could not
            // load.
            if (m_CallbackShowInterstitial != null) m_CallbackShowInterstitial(ShowResult.Fail, null, 0);
            Debug.Log("HandleInterstitialFailedToLoad event received with message: " + args.Message);
        }

        private void HandleInterstitialOpened(object sender, EventArgs args)
        {
            if (m_CallbackShowInterstitial != null) m_CallbackShowInterstitial(ShowResult.Success, null, 0);
            // The show is answered; a later load failure belongs to the next interstitial.
            m_CallbackShowInterstitial = null;
            // All game audio stays paused while the ad covers the screen, and
            // HandleInterstitialClosed resumes it.
            AudioListener.pause = true;
            Debug.Log("HandleInterstitialOpened event received");
        }

        private void HandleInterstitialClosing(object sender, EventArgs args)
        {
            Debug.Log("HandleInterstitialClosing event received");
        }

        private void HandleInterstitialClosed(object sender, EventArgs args)
        {
            AudioListener.pause = false;
            Debug.Log("HandleInterstitialClosed event received");
            // Leaving the application may have destroyed it already.
            if (interstitial != null) interstitial.Destroy();
            // After this, IsStaticBannerAvailable returns false until CacheStatic loads a new
            // interstitial.
            interstitial = null;
        }

        private void HandleInterstitialLeftApplication(object sender, EventArgs args)
        {
            Debug.Log("didClickInterstitial: ");
            Debug.Log("HandleInterstitialLeftApplication event received");
            // Clicking through discards the ad right away, so a later close event finds the field
            // already null.
            interstitial.Destroy();
            interstitial = null;
        }
        #endregion
    }
}
