// Stand-in for UnityEngine.Resources and TextAsset: text assets from Host.ResourcesFolder, blank placeholders for missing art.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		internal string m_Text = "";
		public string text { get { return m_Text; } }
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(m_Text); } }
		public override string ToString() { return m_Text; }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		internal static void ClearCache() { s_Cache.Clear(); }

		public static Object Load(string path) { return Load(path, null); }

		// A text asset where a data file ships for the path (the file path.* under Host.ResourcesFolder); otherwise
		// a blank placeholder of the type asked, or for an untyped load an empty prefab (a clip in a sound folder).
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null) return null;
			string key = path + "|" + (systemTypeInstance != null ? systemTypeInstance.FullName : "");
			Object cached;
			if (s_Cache.TryGetValue(key, out cached) && cached) return cached;
			Object asset = Create(path, systemTypeInstance);
			if (asset != null) s_Cache[key] = asset;
			return asset;
		}

		static Object Create(string path, Type type)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == null || type == typeof(TextAsset) || type == typeof(Object))
			{
				string file = FindFile(path);
				if (file != null) return new TextAsset { name = name, m_Text = File.ReadAllText(file) };
				if (type == typeof(TextAsset)) return null;
				if (type == null && IsSoundPath(path)) type = typeof(AudioClip);
			}
			if (type == null || type == typeof(Object) || type == typeof(GameObject)) return new GameObject(name, true);
			if (type == typeof(AudioClip)) return new AudioClip { name = name };
			if (type == typeof(Texture) || type == typeof(Texture2D)) return new Texture2D(2, 2) { name = name };
			if (type == typeof(Material)) return new Material { name = name };
			return null;
		}

		// A clip when the path lies in a sound folder ("Sound/...", as the scripts' sound paths do).
		static bool IsSoundPath(string path)
		{
			string[] parts = path.ToLowerInvariant().Split('/');
			for (int i = 0; i < parts.Length - 1; i++)
				if (parts[i] == "sound" || parts[i] == "sounds" || parts[i] == "sfx" || parts[i] == "bgm" || parts[i] == "audio") return true;
			return false;
		}

		static string FindFile(string path)
		{
			string folder = Host.ResourcesFolder;
			string full = Path.Combine(folder, path.Replace('/', Path.DirectorySeparatorChar));
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			string[] files = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
			Array.Sort(files, StringComparer.Ordinal);
			return files.Length > 0 ? files[0] : null;
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { m_Done = true }; }
	}
}
