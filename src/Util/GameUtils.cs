using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Util
{
	public static class GameUtils
	{
		/// <summary>
		/// The id analytics know this device by.
		/// </summary>
		public static string GetDeviceId()
		{
			return SystemInfo.deviceUniqueIdentifier;
		}

		/// <summary>
		/// Creates the folders of the downloaded data files and of the profile pictures.
		/// </summary>
		public static void InitFileStruture()
		{
			Directory.CreateDirectory(Constants.DATA_FILES_PATH);
			Directory.CreateDirectory(Constants.PROFILE_PICS_PATH);
		}

		/// <summary>
		/// The front (x/y) projection of the bounds.
		/// </summary>
		public static Rect BoundsToRect(Bounds b)
		{
			return new Rect(b.min.x, b.min.y, b.size.x, b.size.y);
		}

		public static void Shuffle<T>(IList<T> list)
		{
			for (int i = list.Count - 1; i > 0; i--)
			{
				int j = UnityEngine.Random.Range(0, i + 1);
				T t = list[i];
				list[i] = list[j];
				list[j] = t;
			}
		}

		/// <summary>
		/// The downloaded data files come encrypted and there is no decoder here: the download ends
		/// in its error path and the data files are read from the game's own resources.
		/// </summary>
		public static string Decrypt(string cipherText, string key, string iv)
		{
			throw new NotSupportedException("The downloaded data files cannot be decrypted.");
		}
	}
}
