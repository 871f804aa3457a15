// Stand-in for UnityEngine's PlayerPrefs: a key/value store saved to PlayerPrefs.json in Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// Each value is kept with its type: "i:" int, "s:" string.
		static Dictionary<string, string> s_Values;
		static string s_LoadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				string path = FilePath;
				if (s_Values == null || s_LoadedFrom != path)
				{
					s_LoadedFrom = path;
					s_Values = File.Exists(path)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
						: new Dictionary<string, string>();
				}
				return s_Values;
			}
		}

		static string Get(string key, string type)
		{
			string v;
			if (Values.TryGetValue(key, out v) && v.StartsWith(type, StringComparison.Ordinal))
				return v.Substring(2);
			return null;
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			// The file is written on every change, while Unity keeps changes in memory until Save
			// or quit.
			Save();
		}

		public static int GetInt(string key, int defaultValue)
		{
			string v = Get(key, "i:");
			return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static void SetInt(string key, int value) { Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture)); }

		public static string GetString(string key, string defaultValue)
		{
			string v = Get(key, "s:");
			return v == null ? defaultValue : v;
		}

		public static void SetString(string key, string value) { Set(key, "s:" + value); }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void DeleteKey(string key)
		{
			Values.Remove(key);
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		public static void Save()
		{
			Dictionary<string, string> values = Values;
			Directory.CreateDirectory(Path.GetDirectoryName(s_LoadedFrom));
			File.WriteAllText(s_LoadedFrom, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
		}
	}
}
