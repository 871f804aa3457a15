/*
 * Keeps run counters and timestamps in PlayerPrefs to pace the rate prompt, death ads, reward
 * videos and data downloads, and records one-off per-key flags. Timestamps are stored as DateTime
 * tick counts in strings and read back with Convert.ToInt64. Init migrates stored data whose
 * version is below 113.
 */
using System;
using UnityEngine;
using Subsystems.Advertisement;

public static class PersistentConditions  {

	public static void Init() {

		// With no stored version, FreeDoubleCoins is set to 1; the migration below also runs in
		// that case.
		if ( PlayerPrefs.GetInt(PrefsKey.GameVersion, 0) == 0 ) {
			// Last version that didn't had this key.
			PlayerPrefs.SetInt( PrefsKey.FreeDoubleCoins, 1 );
		}
		// Any version below 113, a missing key included, resets the rate counters, sets the
		// main-menu video time to tick 0 (long past, so that cooldown is over), deletes three old
		// keys and stamps 113, so it runs only once.
		if ( 113 > PlayerPrefs.GetInt(PrefsKey.GameVersion, 0) ) {

			PlayerPrefs.SetString( PrefsKey.CanWatchMainMenuVideo, "0" );

			PlayerPrefs.SetInt( PrefsKey.RateWindowViewCount, 0 );
			PlayerPrefs.SetInt( PrefsKey.Rates, 0 );
			PlayerPrefs.SetInt( PrefsKey.GameVersion, 113 );
			PlayerPrefs.DeleteKey("CanWatchRewardVideoForCoins_viewCount");
			PlayerPrefs.DeleteKey("numRuns");
			PlayerPrefs.DeleteKey("superEasyCount");
			PlayerPrefs.Save();
		}
	}

	#region -- Rate --
	
	/// <summary>
	/// Any recorded rating suppresses the window, even when forced. Otherwise each call advances
	/// the counter (a missing key starts at 1) and returns true on reaching PC_RATE_RUNS, resetting
	/// it to 0; if that were 3, calls at 0, 1 and 2 return false and the next returns true.
	/// </summary>
	public static bool CanShowRateWindow( bool force = false ) {

		if ( PlayerPrefs.GetInt(PrefsKey.Rates, 0) > 0 ) {
			return false;
		}

		if ( force ) {
			return true;
		}

		int currentCount = PlayerPrefs.GetInt( PrefsKey.RateWindowViewCount, 1 );
		bool mustDisplay = currentCount >= Constants.PC_RATE_RUNS;
		PlayerPrefs.SetInt( PrefsKey.RateWindowViewCount, mustDisplay ? 0 : currentCount+1 );
		return mustDisplay;
	}

	public static void IncRate() {
		int currentCount = PlayerPrefs.GetInt( PrefsKey.Rates, 0 );
		PlayerPrefs.SetInt( PrefsKey.Rates, currentCount+1 );
	}

	#endregion

	#region -- DeathAds --

	/// <summary>
	/// reset restamps now and zeroes the run count. With no stored timestamp, the call only stamps
	/// it and refuses. Once the run count reaches PC_DEATHADS_RUNS the call returns true without
	/// counting further; before that, each call counts a run and allows an ad only when
	/// PC_DEATHADS_MINUTES have passed since the stamp.
	/// </summary>
	public static bool CanShowAdsOnDead( bool reset = false ) {
		if ( reset ) {
			PlayerPrefs.SetInt( PrefsKey.RunsToShowAdsOnDeath, 0 );
			PlayerPrefs.SetString( PrefsKey.LastAdsDisplayed, DateTime.Now.Ticks.ToString() );
			return true;
		}
		if ( PlayerPrefs.GetInt("ClaimRemoveAds", 1) == 0 ) {
			return false;
		}
		if ( PlayerPrefs.GetString(PrefsKey.LastAdsDisplayed, string.Empty) == string.Empty ) {
			PlayerPrefs.SetString( PrefsKey.LastAdsDisplayed, DateTime.Now.Ticks.ToString() );
			return false;
		}
		int currentRunsCount = PlayerPrefs.GetInt( PrefsKey.RunsToShowAdsOnDeath, 0 );
		if ( currentRunsCount >= Constants.PC_DEATHADS_RUNS ) {
			return true;
		}
		PlayerPrefs.SetInt( PrefsKey.RunsToShowAdsOnDeath, currentRunsCount+1 );
		DateTime previousTime = new DateTime( Convert.ToInt64(PlayerPrefs.GetString( PrefsKey.LastAdsDisplayed, DateTime.Now.Ticks.ToString() )) );
		TimeSpan ts = DateTime.Now.Subtract(previousTime);
		if ( ts.TotalMinutes < Constants.PC_DEATHADS_MINUTES ) {
			return false;
		}
		return true;
	}

	#endregion

	#region -- Video Rewards --

	public static bool CanWatchEarnCoinsVideo( bool reset = false ) {
		if ( reset ) {
			PlayerPrefs.SetString( PrefsKey.CanWatchMainMenuVideo, DateTime.Now.Ticks.ToString() );
			return true;
		} 
		// Without a cached video the call requests one and refuses, before the time check is
		// reached.
		if ( !Game.GetGame().ads.IsVideoRewardAvailable( AdSystems.Chartboost, "Main Menu" ) ) {
			Game.GetGame().ads.CacheVideo( AdSystems.Chartboost, "Main Menu" );
			return false;
		}
		DateTime previousTime = new DateTime( Convert.ToInt64(PlayerPrefs.GetString( PrefsKey.CanWatchMainMenuVideo, "0" )) );
		TimeSpan ts = DateTime.Now.Subtract(previousTime);
		// Math.Round rounds halves to even, so 4.5 minutes counts as 4 and 5.5 counts as 6; a
		// stored "0" is year one, so the first check passes.
		return Math.Round( ts.TotalMinutes ) >= Constants.PC_EARN_MINUTES;
	}

	public static bool CanWatchGameOverVideo( bool reset = false ) {
		if ( reset ) {
			PlayerPrefs.SetString( PrefsKey.CanWatchGameOverVideo, DateTime.Now.Ticks.ToString() );
			return true;
		} 
		if ( !Game.GetGame().ads.IsVideoRewardAvailable( AdSystems.Chartboost, "Game Over" ) ) {
			Game.GetGame().ads.CacheVideo( AdSystems.Chartboost, "Game Over" );
			return false;
		}
		DateTime previousTime = new DateTime( Convert.ToInt64(PlayerPrefs.GetString( PrefsKey.CanWatchGameOverVideo, "0" )) );
		TimeSpan ts = DateTime.Now.Subtract(previousTime);
		return Math.Round( ts.TotalMinutes ) >= Constants.PC_DEATHVIDEO_MINUTES;
	}

	#endregion

	/// <summary>
	/// Each link has its own key, which defaults to 1 (allowed); read marks the link as followed
	/// and returns false.
	/// </summary>
	public static bool CanFollowLink( string link, bool read = false ) {
		link = "CanFollowLink_"+link;
		if ( read ) {
			PlayerPrefs.SetInt( link, 0 );
			return false;
		}
		return PlayerPrefs.GetInt( link, 1 )==1;
	}

	/// <summary>
	/// Stores and reports only a strictly greater value; an equal value returns false.
	/// </summary>
	public static bool IsBiggerThanLast( string last, int value ) {
		last = "Last_"+last;
		int lastVal = PlayerPrefs.GetInt( last, 0 );
		if ( value > lastVal ) {
			PlayerPrefs.SetInt( last, value );
			return true;
		}
		return false;
	}

	public static int GetLast( string last ) {
		return PlayerPrefs.GetInt( "Last_"+last, 0 );
	}

	#region -- Cloud configs --
	
	public static bool CanDownloadDataFiles( bool reset = false ) {

		if ( reset ) {
			PlayerPrefs.SetString( PrefsKey.CanDownloadDataFiles, DateTime.Now.Ticks.ToString() );
			return true;
		} 
		
		DateTime previousTime = new DateTime( Convert.ToInt64(PlayerPrefs.GetString( PrefsKey.CanDownloadDataFiles, "0" )) );
		TimeSpan ts = DateTime.Now.Subtract(previousTime);

		// A true result restamps the time through the reset path, so each allowed download starts
		// the next interval.
		if ( Math.Round( ts.TotalMinutes ) >= Constants.PC_DATA_DOWNLOAD_MINUTES ) {
			CanDownloadDataFiles(true);
			return true;
		}

		return false;
	}

	#endregion
}
