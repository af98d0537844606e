// Stand-in for UnityEngine.Application: level loading through the host's scene builders, URLs, quit, paths.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		internal static string s_LoadedLevelName = "";

		public static string loadedLevelName { get { return s_LoadedLevelName; } }

		// The level loads at the end of the current frame: non-kept roots are destroyed, then its builder runs.
		public static void LoadLevel(string name) { Host.RequestLoad(name, null); }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			var op = new AsyncOperation();
			Host.RequestLoad(name, op);
			return op;
		}

		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

		public static void Quit() { Host.QuitRequested = true; }

		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

		// The saved data live beside the PlayerPrefs file.
		public static string persistentDataPath { get { Directory.CreateDirectory(Host.PlayerPrefsFolder); return Host.PlayerPrefsFolder; } }
	}
}
