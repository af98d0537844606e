// Stand-in for NGUI's Localization: the text table of the current language. Each language is a text asset named
// after it (from `languages`, else Resources.Load(name)) holding "KEY = value" lines ("//" comments, "\n" for a
// line break). Get(key) answers the current language's text, or the key itself when missing. Setting
// currentLanguage loads that language (an empty table when it has no asset) and sends OnLocalize(Localization) to
// every active root object and its children (the game keeps the chosen language itself, in HQ's save). The
// instance is made on first use, on a kept "_Localization" object, when none exists.
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour
{
	static Localization mInstance;

	public string startingLanguage;
	public TextAsset[] languages;

	Dictionary<string, string> mDictionary = new Dictionary<string, string>();
	string mLanguage;

	public static Localization instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = Object.FindObjectOfType(typeof(Localization)) as Localization;
				if (mInstance == null)
				{
					GameObject go = new GameObject("_Localization");
					Object.DontDestroyOnLoad(go);
					mInstance = go.AddComponent<Localization>();
				}
			}
			return mInstance;
		}
	}

	public string currentLanguage
	{
		get { return mLanguage; }
		set
		{
			if (mLanguage == value) return;
			startingLanguage = value;
			mDictionary = new Dictionary<string, string>();
			if (!string.IsNullOrEmpty(value))
			{
				TextAsset asset = null;
				if (languages != null)
				{
					foreach (TextAsset a in languages)
					{
						if (a != null && a.name == value) { asset = a; break; }
					}
				}
				if (asset == null) asset = Resources.Load(value, typeof(TextAsset)) as TextAsset;
				if (asset != null) mDictionary = Parse(asset.ToString());
			}
			mLanguage = value;
			Broadcast();
		}
	}

	void Awake()
	{
		if (mInstance == null)
		{
			mInstance = this;
			Object.DontDestroyOnLoad(gameObject);
			if (!string.IsNullOrEmpty(startingLanguage)) currentLanguage = startingLanguage;
			if (string.IsNullOrEmpty(mLanguage) && languages != null && languages.Length > 0 && languages[0] != null)
			{
				currentLanguage = languages[0].name;
			}
		}
		else if (mInstance != this)
		{
			Object.Destroy(gameObject);
		}
	}

	void OnDestroy()
	{
		if (mInstance == this) mInstance = null;
	}

	public string Get(string key)
	{
		string val;
		if (key != null && mDictionary.TryGetValue(key, out val)) return val;
		return key;
	}

	static Dictionary<string, string> Parse(string text)
	{
		Dictionary<string, string> dict = new Dictionary<string, string>();
		if (string.IsNullOrEmpty(text)) return dict;
		foreach (string raw in text.Split('\n'))
		{
			string line = raw.TrimEnd('\r');
			if (line.TrimStart().StartsWith("//")) continue;
			int eq = line.IndexOf('=');
			if (eq < 0) continue;
			string key = line.Substring(0, eq).Trim().TrimStart('\uFEFF');
			if (key.Length == 0) continue;
			string val = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
			dict[key] = val;
		}
		return dict;
	}

	void Broadcast()
	{
		foreach (Object o in Object.FindObjectsOfType(typeof(GameObject)))
		{
			GameObject go = o as GameObject;
			if (go != null && go.transform.parent == null && go.active)
			{
				go.BroadcastMessage("OnLocalize", this, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
