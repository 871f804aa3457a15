/*
 * Names the PlayerPrefs keys for stored counters, timestamps and version markers as static strings
 * on a struct; each value is the stored key name, so changing one leaves data saved under the old
 * name unread.
 */
using UnityEngine;
using LitJson;
using Subsystems.UEvents;
using Subsystems.ClientBilling;
using Subsystems.Logger;

public struct PrefsKey {
	public static string LastDataFileUpdate 	= "_lastDataFileUpdate";
	public static string LastBundleVersionDownloaded 	= "_LastBundleVersionDownloaded";
	public static string LastBundleNameDownloaded 		= "_LastBundleNameDownloaded";
	/// <summary>
	/// Holds the migration version that PersistentConditions.Init compares with 113.
	/// </summary>
	public static string GameVersion			= "___gameVersion";
	public static string RateWindowViewCount 	= "__rateWindowViewCount";
	public static string Rates 					= "__rates";
	public static string RunsToShowAdsOnDeath 	= "CanShowAdsOnDead_runs";
	public static string LastAdsDisplayed 		= "CanShowAdsOnDead_lastShow";
	public static string CanWatchMainMenuVideo 	= "CanWatchRewardVideoForDrinks_lastShow";
	public static string CanWatchGameOverVideo 	= "CanWatchRewardVideoForCoins_lastShow";
	public static string CanDownloadDataFiles	= "CanDownloadDataFiles_lastShow";
	public static string FreeDoubleCoins		= "___fdc_runs";
}
