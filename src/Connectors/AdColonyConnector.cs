/*
 * Connects the AdColony ad manager to the AdSystemConnector interface. The constructor registers
 * four event handlers with ADCAdManager. Each show method checks the zone, then stores the
 * caller's callback and a rewarded flag, then starts a video. The callback and flag are shared
 * state that each show overwrites. When the video ends, OnVideoFinished reports non-rewarded shows
 * and OnV4VCResult reports rewarded ones. Audio is paused when a video starts and resumed in both
 * end handlers.
 */
using UnityEngine;
using System.Collections.Generic;
using Subsystems.Advertisement;

namespace Connectors
{
    public class AdColonyConnector : AdSystemConnector
    {
        /// <summary>
        /// Holds the callback of the latest show that started. A later show replaces it, so only
        /// the most recent caller hears the result.
        /// </summary>
        private AdsShowDelegate m_CallbackShowDelegate;
        /// <summary>
        /// Zone ids are kept up to date by OnAdAvailabilityChange. A zone reported available twice
        /// is added twice, and each Remove drops only one copy.
        /// </summary>
        private List<string> m_AvailableZones;

        //v4vc flag
        private bool isV4VC;
        private static AdColonyConnector m_Instance;

        public AdColonyConnector()
        {
            this.m_AvailableZones = new List<string>();

            ADCAdManager.Instance();

            ADCAdManager.AddOnAdAvailabilityChangeMethod(new AdColony.AdAvailabilityChangeDelegate(this.OnAdAvailabilityChange));
            ADCAdManager.AddOnVideoStartedMethod(new AdColony.VideoStartedDelegate(this.OnVideoStarted));
            ADCAdManager.AddOnVideoFinishedMethod(new AdColony.VideoFinishedDelegate(this.OnVideoFinished));
            ADCAdManager.AddOnV4VCResultMethod(new AdColony.V4VCResultDelegate(this.OnV4VCResult));
        }

        public static AdColonyConnector Instance()
        {
            // Created lazily on the first call, with no locking.
            if (m_Instance == null)
            {
                m_Instance = new AdColonyConnector();
            }
            return m_Instance;
        }

        public override bool ShowStaticBanner(string location = "Default", AdsShowDelegate callback = null)
        {
            // For an unavailable zone, the callback gets Unavailable at once, nothing is stored,
            // and false is returned.
            if (!ADCAdManager.IsVideoAvailableByZoneKey(location))
            {
                if (callback != null)
                {
                    callback(ShowResult.Unavailable, null, 0);
                }
                return false;
            }

            // Stored before the show starts so the end handlers can find it.
            this.m_CallbackShowDelegate = callback;
            isV4VC = false;
            ADCAdManager.ShowVideoAdByZoneKey(location, false, false);
            return true;
        }

        public override bool ShowVideo(string location = "Default", AdsShowDelegate callback = null)
        {
            if (!ADCAdManager.IsVideoAvailableByZoneKey(location))
            {
                if (callback != null)
                {
                    callback(ShowResult.Unavailable, null, 0);
                }
                return false;
            }

            this.m_CallbackShowDelegate = callback;
            isV4VC = false;
            ADCAdManager.ShowVideoAdByZoneKey(location, false, true);
            return true;
        }

        public override bool ShowVideoRewarded(string location = "Default", AdsShowDelegate callback = null)
        {
            if (!ADCAdManager.IsVideoAvailableByZoneKey(location))
            {
                if (callback != null)
                {
                    callback(ShowResult.Unavailable, null, 0);
                }
                return false;
            }

            this.m_CallbackShowDelegate = callback;
            // True sends the result through OnV4VCResult, and OnVideoFinished stays silent.
            isV4VC = true;
            ADCAdManager.ShowVideoAdByZoneKey(location, true, true);
            return true;
        }

        public override bool IsAvailable(string location = "Default")
        {
            return ADCAdManager.IsVideoAvailableByZoneKey(location);
        }

        void OnVideoStarted()
        {
            Debug.Log("On Video Started");
            AudioListener.pause = true;
        }

        void OnVideoFinished(bool adWasShown)
        {
            Debug.Log("On Video Finished, and Ad was shown: " + adWasShown);
            // Rewarded shows are skipped here because their result arrives with OnV4VCResult.
            if (!isV4VC && this.m_CallbackShowDelegate != null)
            {
                this.m_CallbackShowDelegate(adWasShown ? ShowResult.Finished : ShowResult.Skipped, null, 0);
            }
            AudioListener.pause = false;
        }

        void OnV4VCResult(bool success, string name, int amount)
        {
            if (success)
            {
                Debug.Log("V4VC SUCCESS: name = " + name + ", amount = " + amount);
            }
            else
            {
                Debug.LogWarning("V4VC FAILED!");
            }
            if (isV4VC && this.m_CallbackShowDelegate != null)
            {
                // Success passes the reward name and amount; failure passes null and 0.
                if (success)
                {
                    this.m_CallbackShowDelegate(ShowResult.Success, name, amount);
                }
                else
                {
                    this.m_CallbackShowDelegate(ShowResult.Fail, null, 0);
                }
            }
            AudioListener.pause = false;
        }

        void OnAdAvailabilityChange(bool avail, string zoneId)
        {
            Debug.Log(string.Format ("Ad Availability Changed to available={0} In zone: {1}", avail, zoneId));
            if (avail)
            {
                // Adds the zone without checking for duplicates.
                this.m_AvailableZones.Add(zoneId);
            }
            else
            {
                this.m_AvailableZones.Remove(zoneId);
            }
        }
    }
}
