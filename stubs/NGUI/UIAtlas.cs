// Stand-in for NGUI's UIAtlas: a texture atlas with a list of named sprites. No atlas art ships here, so the
// list holds only what is put in it; GetSprite answers null for a name it lacks.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	[System.Serializable]
	public class Sprite
	{
		public string name = "Unity Bug";
	}

	public List<Sprite> spriteList = new List<Sprite>();

	public Sprite GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (Sprite s in spriteList)
		{
			if (s != null && s.name == name) return s;
		}
		return null;
	}
}
