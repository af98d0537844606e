// Stand-in for Unity's player loop: the scene's objects, activation messages, deferred destroys and the frame phases.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, Type> s_TypeCache = new Dictionary<string, Type>();

		internal static void Register(GameObject go) { s_Objects.Add(go); }

		internal static GameObject[] SceneObjects() { return s_Objects.ToArray(); }

		internal static Type FindComponentType(string name)
		{
			Type found;
			if (s_TypeCache.TryGetValue(name, out found)) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name, false) ?? a.GetType("UnityEngine." + name, false);
				if (t != null && typeof(Component).IsAssignableFrom(t)) { found = t; break; }
			}
			s_TypeCache[name] = found;
			return found;
		}

		static bool ShouldBeActive(GameObject go)
		{
			if (go.m_Destroyed || go.m_IsAsset || !go.m_ActiveSelf) return false;
			Transform p = go.transform.m_Parent;
			return p == null || p.gameObject.m_ActiveCache;
		}

		// Brings the cached "active in the scene" state of a subtree up to date, sending Awake/OnEnable/OnDisable.
		// As in Unity, the whole hierarchy takes its new state first, then each changed object's scripts wake or sleep
		// (parents before children), so an Awake already sees its children active.
		internal static void RefreshActive(GameObject go)
		{
			var changed = new List<GameObject>();
			RefreshCache(go, changed);
			foreach (GameObject g in changed)
			{
				foreach (Component c in g.m_Components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || b.m_Destroyed) continue;
					if (g.m_ActiveCache) Wake(b);
					else Sleep(b);
				}
			}
		}

		static void RefreshCache(GameObject go, List<GameObject> changed)
		{
			bool now = ShouldBeActive(go);
			if (now != go.m_ActiveCache)
			{
				go.m_ActiveCache = now;
				changed.Add(go);
			}
			foreach (Transform child in go.transform.m_Children.ToArray()) RefreshCache(child.gameObject, changed);
		}

		static void Wake(MonoBehaviour b)
		{
			if (!b.m_Awoken)
			{
				b.m_Awoken = true;
				Messages.CallMessage(b, "Awake");
			}
			if (b.m_Enabled && !b.m_OnEnableSent && !b.m_Destroyed && b.gameObject.m_ActiveCache)
			{
				b.m_OnEnableSent = true;
				Messages.CallMessage(b, "OnEnable");
			}
		}

		static void Sleep(MonoBehaviour b)
		{
			Scheduler.StopAll(b);
			if (b.m_OnEnableSent)
			{
				b.m_OnEnableSent = false;
				Messages.CallMessage(b, "OnDisable");
			}
		}

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			s_Behaviours.Add(b);
			if (b.gameObject.m_ActiveCache) Wake(b);
		}

		// Adds the components of a cloned hierarchy without messages; Activate sends them afterwards.
		internal static void ComponentAddedQuietly(Component c)
		{
			if (c is MonoBehaviour) s_Behaviours.Add((MonoBehaviour)c);
		}

		internal static void ActivateClone(GameObject go)
		{
			go.m_ActiveCache = false;
			foreach (Transform child in go.transform.m_Children) MarkInactive(child.gameObject);
			RefreshActive(go);
		}

		static void MarkInactive(GameObject go)
		{
			go.m_ActiveCache = false;
			foreach (Transform child in go.transform.m_Children) MarkInactive(child.gameObject);
		}

		internal static void EnabledChanged(Behaviour c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.m_Destroyed || b.gameObject == null || !b.gameObject.m_ActiveCache) return;
			if (b.m_Enabled) Wake(b);
			else if (b.m_OnEnableSent)
			{
				b.m_OnEnableSent = false;
				Messages.CallMessage(b, "OnDisable");
			}
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, t)));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go != null) { DestroyGameObject(go); return; }
			Component c = obj as Component;
			if (c != null)
			{
				// Destroying a Transform removes its whole GameObject here, while Unity refuses to
				// destroy a Transform and logs an error instead.
				if (c is Transform) { DestroyGameObject(c.gameObject); return; }
				DestroyComponent(c);
				if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
				return;
			}
			obj.m_Destroyed = true;
		}

		static void DestroyGameObject(GameObject go)
		{
			if (go.m_Destroyed) return;
			foreach (Transform child in go.transform.m_Children.ToArray()) DestroyGameObject(child.gameObject);
			foreach (Component c in go.m_Components.ToArray()) DestroyComponent(c);
			go.transform.Detach();
			go.m_Destroyed = true;
			go.m_ActiveCache = false;
			s_Objects.Remove(go);
		}

		static void DestroyComponent(Component c)
		{
			if (c.m_Destroyed) return;
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				Scheduler.StopAll(b);
				Scheduler.CancelInvoke(b, null);
				if (b.m_OnEnableSent)
				{
					b.m_OnEnableSent = false;
					Messages.CallMessage(b, "OnDisable");
				}
				if (b.m_Awoken) Messages.CallMessage(b, "OnDestroy");
				s_Behaviours.Remove(b);
			}
			c.m_Destroyed = true;
		}

		// Destroys what is due: Destroy(obj) at the end of its frame, Destroy(obj, t) once t seconds have passed.
		internal static void ProcessDestroys()
		{
			for (int i = 0; i < s_Destroys.Count; i++)
			{
				if (s_Destroys[i].Value > Time.time) continue;
				Object obj = s_Destroys[i].Key;
				s_Destroys.RemoveAt(i--);
				if (obj) DestroyNow(obj);
			}
		}

		static bool Runs(MonoBehaviour b) { return !b.m_Destroyed && b.m_Enabled && b.gameObject.m_ActiveCache; }

		internal static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour b in s_Behaviours.ToArray())
				{
					if (b.m_Started || !Runs(b)) continue;
					b.m_Started = true;
					any = true;
					Messages.CallMessage(b, "Start");
				}
			}
		}

		internal static void RunMessage(string name)
		{
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
				if (b.m_Started && Runs(b)) Messages.CallMessage(b, name);
		}

		internal static void SendToAll(string name)
		{
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
				if (!b.m_Destroyed && b.gameObject.m_ActiveCache) Messages.CallMessage(b, name);
		}

		internal static void AdvanceAnimations()
		{
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (!go.m_ActiveCache) continue;
				foreach (Component c in go.m_Components.ToArray())
				{
					Animation a = c as Animation;
					if (a != null && !a.m_Destroyed && a.enabled) a.Advance(Time.deltaTime);
				}
			}
		}

		// Application.LoadLevel: every root not kept by DontDestroyOnLoad goes, then the scene's builder runs.
		internal static void LoadScene(string name, Action build)
		{
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && go.transform.m_Parent == null && !go.m_KeepOnLoad) DestroyGameObject(go);
			if (build != null)
			{
				try { build(); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}

		internal static void DestroyAll()
		{
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && go.transform.m_Parent == null) DestroyGameObject(go);
			foreach (GameObject go in s_Objects.ToArray()) DestroyGameObject(go);
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_Destroys.Clear();
		}
	}
}
