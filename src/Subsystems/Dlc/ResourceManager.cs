/*
 * Fetches data files from a remote service, decrypts the reply, and writes each file under
 * DATA_FILES_PATH. The time the download started becomes the session value for the next request.
 * LoadDataFile reads those files from disk and falls back to the bundled data_files resources when
 * reading fails. Load looks an object up by its last path segment among the cached asset-bundle
 * objects before falling back to Resources.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;
using UnityEngine.UI;
using Util;
using System.IO;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;

namespace Subsystems.Dlc
{
	public static class ResourceManager 
	{
		public static ResourcesLoadStatus loadingStatus = ResourcesLoadStatus.Sleeping;
		static List<UnityEngine.Object> m_AssetBundleObjects = new List<UnityEngine.Object>();

		public static IEnumerator DownloadDataFiles(bool test=false, Action<bool> callback=null)
		{
			// Captured before the request but saved only after every file is written, so a failed
			// update keeps the previous timestamp.
			string startUpdate = DateTime.UtcNow.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
			string url = "http://stats.game.example/prefs.php" + "?session=" + PlayerPrefs.GetString(PrefsKey.LastDataFileUpdate, "19000101000000");

			if (Debug.isDebugBuild || UnityEngine.Application.isEditor || test)
				url += "&test=true";

			using(WWW www = new WWW(url))
			{
				yield return www;
				if (www.error == null)
				{
					try
					{
						string data = GameUtils.Decrypt(www.text, "DATA_FILES_KEY_PLACEHOLDER", "DATA_FILES_IV_PLACEHOLDER");

						if (data.Trim() != string.Empty)
						{
							// The payload alternates names and contents separated by [+]. For
							// example, a.txt[+]x[+]b.txt[+]y writes x to a file named a and y to
							// one named b, since extensions are dropped.
							string[] files = data.Split(new string[]{"[+]"}, StringSplitOptions.RemoveEmptyEntries);

							if (files.Length > 0)
							{
								for(int i=0; i<files.Length; i+=2)
								{
									string fileName = Constants.DATA_FILES_PATH + Path.GetFileNameWithoutExtension(files[i]);
									
									File.WriteAllText(fileName, files[i+1].Trim());
								}

								PlayerPrefs.SetString(PrefsKey.LastDataFileUpdate, startUpdate);
								PlayerPrefs.Save();
							}
						}

					// Reports success even when the decrypted payload is blank and nothing was
					// written.
					if (callback != null)
						callback(true);
					}
					catch(Exception e)
					{
						GA.API.Error.NewEvent (GA_Error.SeverityType.error, e.ToString ());

						if(callback!=null)
							callback(false);
					}
				}
				else
				{
					Debug.Log("Error: " + www.error);
					
					if(callback!=null)
					callback(false);
				}
			}
		}
		
		public static byte[] LoadDataFileAsByteArray(string name)
		{
			string content = LoadDataFile(name);
			return Encoding.UTF8.GetBytes (content);
		}
		
		public static string LoadDataFile(string name)
		{
			string content = string.Empty;
			
			try
			{
				using (StreamReader sr = File.OpenText(Constants.DATA_FILES_PATH + name))
				{
					content = sr.ReadToEnd();
				}

				return content;
			}
			catch {} //pode nao ter permissao de diretorio
			
			// Any failure opening or reading the disk file lands here; the result is null when the
			// resource is missing too.
			TextAsset text = Resources.Load("data_files/" + name) as TextAsset;
			
			if(text != null)
				content = text.text;
			else
				content = null;
			
			return content;
		}

		public static UnityEngine.Object Load (string name)
		{
			// Matching uses only the text after the last '/', so 'ui/icons/coin' matches a bundle
			// object named 'coin'. The full path is still used for Resources.
			string lastName = name.Split ('/').Last();
		
			UnityEngine.Object asset = m_AssetBundleObjects.Find (o => { return o.name == lastName; });

			if (asset == null) {
				asset = Resources.Load<UnityEngine.Object> (name);
			}

			return asset;
		}
	}
}
