/*
 * Loads game assets from a downloaded asset bundle, with Resources as the fallback. DownloadParams
 * fetches the current bundle version and name and hands them to its callback, which can pass them
 * to DownloadBundle. DownloadBundle called without a version reuses the pair saved in PlayerPrefs
 * by its last success. Loaded objects stay in a static list that Load searches, and loadingStatus
 * exposes progress for polling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class ResourceManager
{
	public static ResourcesLoadStatus loadingStatus = ResourcesLoadStatus.Sleeping;

	private static List<UnityEngine.Object> m_AssetBundleObjects = new List<UnityEngine.Object>();

	/// <summary>
	/// DownloadParams, used to load the Version + AssetName as a coroutine.
	/// </summary>
	public static IEnumerator DownloadParams(UIProgressBar progressBar = null, Action<bool, int, string> result = null)
	{
		ResourceManager.loadingStatus = ResourcesLoadStatus.PreparingToLoadParams;

		int bundleVersion = -1;
		string bundleName = null;
		// The tick count makes each request URL distinct.
		string paramUrl = "http://content.example:8080/" + "android" + "?timestamp=" + System.DateTime.UtcNow.Ticks.ToString();

		bool success;

		using (WWW www = new WWW(paramUrl))
		{
			yield return www;

			success = (www.error == null);
			// A reply without a comma or with a non-numeric version counts as an error.
			string[] data = success ? www.text.Split(',') : null;
			int version = -1;
			success = success && data.Length > 1 && Int32.TryParse(data[0].Trim(), out version);
			if (success){
				bundleVersion = version;
				bundleName = data[1].Trim();
				ResourceManager.loadingStatus = ResourcesLoadStatus.ParamsLoadedSuccess;
			}else{
				ResourceManager.loadingStatus = ResourcesLoadStatus.ParamsLoadedError;
			}
		}

		// This overwrites the success or error status before the callback, so the outcome reaches
		// callers only through result.
		ResourceManager.loadingStatus = ResourcesLoadStatus.ParamsLoaderDone;
		if (result != null){
			result(success, bundleVersion, bundleName);
		}
	}

	/// <summary>
	/// DownloadBundle, used to load the AssetBundle as a coroutine passing the parameters as arguments.
	/// If the parameters version and assetName are equal to -1 or null, then the resource will be loaded from cache.
	/// </summary>
	public static IEnumerator DownloadBundle(int bundleVersion = -1, string bundleName = null, UIProgressBar progressBar = null, Action<bool> result = null)
	{
		if (bundleVersion == -1){
			// If nothing was saved, the version stays -1 and no bundle is loaded.
			bundleVersion = PlayerPrefs.GetInt("_LastBundleVersionDownloaded", -1);
			bundleName    = PlayerPrefs.GetString("_LastBundleNameDownloaded", string.Empty);
		}
			

		ResourceManager.loadingStatus = ResourcesLoadStatus.WaitingForCacheSystem;

		while (!Caching.ready) {
			yield return null;
		}

		ResourceManager.loadingStatus = ResourcesLoadStatus.PreparingToDownloadContents;

		bool success;
		if (bundleVersion != -1)
		{
			// A cached copy is used when its version matches; otherwise the bundle is downloaded.
			using (WWW wwwBundle = WWW.LoadFromCacheOrDownload("http://content.example:8080/" + bundleName, bundleVersion))
			{
				while (!wwwBundle.isDone){
					yield return wwwBundle;

					if (progressBar != null){
						progressBar.value = wwwBundle.progress ;
					}
					
					ResourceManager.loadingStatus = ResourcesLoadStatus.DownloadingContents;
				}

				success = (wwwBundle.error == null);
				if (success){
					var bundle = wwwBundle.assetBundle;
					if (bundle != null)
					{
						// Objects are appended on each successful load, so repeated loads can hold
						// same-named objects, and Load returns the first.
						m_AssetBundleObjects.AddRange (bundle.LoadAll ());
						
						// Unload(false) frees the bundle but keeps the objects already loaded, so
						// the list stays usable.
						bundle.Unload(false);

						PlayerPrefs.SetInt("_LastBundleVersionDownloaded", bundleVersion);
						PlayerPrefs.SetString("_LastBundleNameDownloaded", bundleName);
						PlayerPrefs.Save();

						ResourceManager.loadingStatus = ResourcesLoadStatus.DownloadingContentsSuccess;
					}else{
						success = false;
					}
				}else{
					Debug.Log(wwwBundle.error);
				}

				ResourceManager.loadingStatus = success ? ResourcesLoadStatus.DownloadingContentsSuccess : ResourcesLoadStatus.DownloadingContentsError;
			}
		}else{
			// With no version known there is nothing to load, and this still counts as success.
			success = true;
		}


		ResourceManager.loadingStatus = ResourcesLoadStatus.DownloadingContentsDone;
		ResourceManager.loadingStatus = ResourcesLoadStatus.AllDone;
		if (result != null){
			result(success);
		}


	}

	/// <summary>
	/// Load the specified ressource.
	/// </summary>
	/// <param name="name">Name.</param>
	public static UnityEngine.Object Load(string name)
	{
		// Example: 'Prefabs/Enemy' looks for a bundle object named 'Enemy', then falls back to
		// Resources.Load with the full path; a name without '/' is used whole.
		string lastName = name.Split('/').Last();
		UnityEngine.Object asset = m_AssetBundleObjects.Find(o=>o.name == lastName);

		if (asset == null){
			asset = Resources.Load(name);		
		}

		return asset;
	}

}
