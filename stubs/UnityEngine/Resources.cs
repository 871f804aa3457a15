// Stand-in for UnityEngine's Resources: loads files from the output's Resources folder by path without extension; the extension decides what comes back.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		static readonly string[] s_Extensions = { ".json", ".txt", ".xml", ".csv", ".bytes", ".png", ".mat" };

		// .json a prefab (an inactive template outside the scene), .txt .xml .csv .bytes a TextAsset, .png a Texture2D, .mat a Material;
		// null when nothing is there. The same path gives the same object each time.
		public static Object Load(string path)
		{
			Object asset;
			if (s_Cache.TryGetValue(path, out asset) && asset != null) return asset;
			string root = Path.Combine(AppContext.BaseDirectory, "Resources");
			foreach (string ext in s_Extensions)
			{
				string file = Path.Combine(root, path + ext);
				if (!File.Exists(file)) continue;
				string name = Path.GetFileNameWithoutExtension(file);
				switch (ext)
				{
					case ".json":
						asset = PrefabLoader.Load(file);
						break;
					case ".png":
						Texture2D texture = new Texture2D(2, 2);
						texture.LoadImage(File.ReadAllBytes(file));
						asset = texture;
						break;
					case ".mat":
						asset = new Material(name);
						break;
					default:
						asset = new TextAsset(File.ReadAllBytes(file));
						break;
				}
				if (!(asset is GameObject)) asset.name = name;
				s_Cache[path] = asset;
				return asset;
			}
			return null;
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path) as T;
		}
	}
}
