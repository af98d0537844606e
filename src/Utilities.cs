/*
 * Static helpers for searching and toggling transform hierarchies, clamping ratios, checking
 * sprite names, formatting numbers and prices as text, and shuffling lists in place.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using System.Text;
using System.Security.Cryptography;

public static class Utilities
{
	public static Transform Find (Transform root, String name)
	{
		// Depth-first search in child order: the root is tested before its children and the first
		// match wins; a null root gives null.
		if (root != null)
		{
			if (root.name == name)
				return root;
		
			foreach (Transform child in root)
			{
				Transform find = Find(child, name);
				if (find != null)
					return find;
			}
		}
		
		return null;
	}
	
	public static T FindComponent<T>(Transform root, String name) where T : Component
	{
		Transform transform = Find (root, name);
		if (transform != null)
			return transform.GetComponent<T>();
		
		return null;
	}
	
	public static void SetActive (Transform transform, bool state)
	{
		if (transform != null)
		{
			if (state)
			{
				Activate(transform);
			}
			else
			{
				Deactivate(transform);
			}
		}
	}
	
	static void Activate (Transform myTransform) 
	{
		// Children are switched before their parent, all the way down the hierarchy.
		foreach (Transform child in myTransform) 
			Activate(child); 
		
		myTransform.gameObject.active = true;
	}
	
	static void Deactivate (Transform myTransform) 
	{
		foreach (Transform child in myTransform)
			Deactivate(child);
		
		myTransform.gameObject.active = false;
	}
	
	public static float ToPercentage (float value, float maxValue)
	{
		// The result is clamped to 0..1; e.g. 30 of 120 gives 0.25, while any positive value with
		// maxValue 0 or below gives 1.
		if (value <= 0.0f)
			return 0.0f;
		else if (value < maxValue)
			return value / maxValue;
		return 1.0f;
	}
	
	public static string CheckSpriteName(this UISprite sprite, string name, string defaultName)
	{
		if (CheckSprite (sprite, name))
			return name;
		
		return defaultName;
	}
	
	public static bool CheckSprite (UISprite sprite, string name)
	{
		return (sprite.atlas.GetSprite(name) != null);
	}
	
	public static string ConvertToStringAddComma(int value)
	{
		// The "#,#" format prints nothing for 0, so values of 0 or below are shown as "0".
		return (value > 0) ? value.ToString("#,#") : "0";
	}
	
	public static string ConvertToPrice(Currency currency, int price)
	{
		string formatInfo;
		// Cash prices look up a format per store unit, other currencies one per currency; the
		// price fills the format's first placeholder.
		if (currency == Currency.Cash)
			formatInfo = Localization.instance.Get ("Price_" + currency + "_" + CustomBuild.instance.storeUnit);
		else
			formatInfo = Localization.instance.Get ("Price_" + currency);

		if (currency == Currency.Cash && CustomBuild.instance.storeUnit == StoreUnit.US_Dollar)
			return string.Format(formatInfo, price > 0 ? price.ToString("#,#") : "0");
		
		return string.Format(formatInfo, price > 0 ? price.ToString("#,#") : "0");
	}
	
	public static void LogError(string message)
	{
		Debug.LogError(message);
	}
	
	public static string ConvertToStringAddSign(int value)
	{
		// Only positive values get a "+"; zero has no sign and negatives keep their minus.
		return (value > 0) ? "+" + value : value.ToString();
	}
	
	public static string ConvertToStringAddSign(float value)
	{
		return (value > 0) ? "+" + value : value.ToString();
	}

	public static void Shuffle<T>(IList<T> list)
	{
		RNGCryptoServiceProvider provider = new RNGCryptoServiceProvider();
		int n = list.Count;
		// Fisher-Yates from the end: each pass swaps the last unshuffled item with a random one at
		// or before it.
		while (n > 1)
		{
			byte[] box = new byte[4];
			uint r;
			do { provider.GetBytes(box); r = BitConverter.ToUInt32(box, 0); }
			while (!(r < (uint)n * (UInt32.MaxValue / (uint)n)));
			int k = (int)(r % (uint)n);
			n--;
			T value = list[k];
			list[k] = list[n];
			list[n] = value;
		}
	}
}
