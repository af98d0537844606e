// Stand-in for UnityEngine.PlayerPrefs: typed keys kept in memory and in a file under Host.PlayerPrefsFolder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string FileName = "playerprefs.txt";
		static Dictionary<string, object> s_Values;
		static string s_Folder;

		static Dictionary<string, object> Values
		{
			get
			{
				string folder = Host.PlayerPrefsFolder;
				if (s_Values == null || s_Folder != folder)
				{
					s_Folder = folder;
					s_Values = Load(Path.Combine(folder, FileName));
				}
				return s_Values;
			}
		}

		// One key a line: type letter, tab, escaped key, tab, escaped value.
		static Dictionary<string, object> Load(string path)
		{
			var values = new Dictionary<string, object>();
			if (!File.Exists(path)) return values;
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				string[] f = line.Split('\t');
				if (f.Length != 3) continue;
				string key = Unescape(f[1]), v = Unescape(f[2]);
				if (f[0] == "i") values[key] = int.Parse(v, CultureInfo.InvariantCulture);
				else if (f[0] == "f") values[key] = float.Parse(v, CultureInfo.InvariantCulture);
				else values[key] = v;
			}
			return values;
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}

		// On quit, as Unity writes the keys when the player exits.
		internal static void SaveIfUsed() { if (s_Values != null) Save(); }

		/// <summary>
		/// Writes a tab-separated text file in Host.PlayerPrefsFolder, going through a .tmp file
		/// and a move, whereas Unity writes the platform's own store, such as the registry on
		/// Windows.
		/// </summary>
		public static void Save()
		{
			Dictionary<string, object> values = Values;
			Directory.CreateDirectory(s_Folder);
			var sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			string path = Path.Combine(s_Folder, FileName);
			File.WriteAllText(path + ".tmp", sb.ToString(), Encoding.UTF8);
			File.Move(path + ".tmp", path, true);
		}

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return key != null && Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }
		public static void DeleteKey(string key) { Values.Remove(key); }
	}
}
