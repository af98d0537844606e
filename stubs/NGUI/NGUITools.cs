// Stand-in for NGUI's NGUITools: the helpers the pages call. AddChild puts a new or instantiated object under a
// parent with a reset local transform and the parent's layer; SetActive (de)activates recursively; FindInParents
// looks on the object and then up its parents; FindCameraForLayer picks the camera that draws a layer. Sound plays
// nothing here.
using UnityEngine;

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject("New Game Object");
		Attach(parent, go);
		return go;
	}

	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		Attach(parent, go);
		return go;
	}

	static void Attach(GameObject parent, GameObject go)
	{
		if (go == null || parent == null) return;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActiveRecursively(state);
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		T comp = go.GetComponent<T>();
		Transform t = go.transform.parent;
		while (comp == null && t != null)
		{
			comp = t.gameObject.GetComponent<T>();
			t = t.parent;
		}
		return comp;
	}

	public static Camera FindCameraForLayer(int layer)
	{
		int layerMask = 1 << layer;
		Object[] cameras = Object.FindObjectsOfType(typeof(Camera));
		foreach (Object o in cameras)
		{
			Camera cam = o as Camera;
			if (cam != null && (cam.cullingMask & layerMask) != 0) return cam;
		}
		return null;
	}

	// A destroyed object is taken from its parent at once, so a grid repositioned in the same frame skips it.
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.Destroy(obj);
	}

	// Immediate only in the editor; in a player it is Destroy, with the object taken from its parent at once.
	public static void DestroyImmediate(Object obj)
	{
		Destroy(obj);
	}

	public static void PlaySound(AudioClip clip)
	{
	}

	public static void PlaySound(AudioClip clip, float volume, float pitch)
	{
	}
}
