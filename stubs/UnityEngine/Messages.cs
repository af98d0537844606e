// Stand-in for Unity's message dispatch: methods found by name (private too) up the class chain, SendMessage and kin.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	internal static class Messages
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<(Type, string), MethodInfo[]> s_Cache = new Dictionary<(Type, string), MethodInfo[]>();

		// Methods of that name, most derived class first.
		internal static MethodInfo[] Find(Type type, string name)
		{
			MethodInfo[] found;
			if (s_Cache.TryGetValue((type, name), out found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(Flags))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
			found = list.ToArray();
			s_Cache[(type, name)] = found;
			return found;
		}

		// The parameterless method of that name (an engine message), or null.
		internal static MethodInfo FindMessage(Type type, string name)
		{
			foreach (MethodInfo m in Find(type, name))
				if (m.GetParameters().Length == 0) return m;
			return null;
		}

		// Picks the overload for the value given: one that takes it, else a parameterless one.
		static MethodInfo Pick(Type type, string name, object value, bool hasValue, out bool passValue)
		{
			MethodInfo none = null;
			MethodInfo one = null;
			foreach (MethodInfo m in Find(type, name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0) { if (none == null) none = m; continue; }
				if (one != null) continue;
				Type pt = ps[0].ParameterType;
				if (hasValue && (value == null ? !pt.IsValueType : pt.IsInstanceOfType(value))) one = m;
			}
			passValue = one != null;
			return one ?? none;
		}

		// Calls a method on a component; an exception is logged as Unity logs it and dispatch goes on.
		internal static object Invoke(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
		}

		internal static void CallMessage(MonoBehaviour b, string name)
		{
			MethodInfo m = FindMessage(b.GetType(), name);
			if (m != null) RunAsCoroutineIfOne(b, Invoke(b, m, null));
		}

		// A message written as a coroutine (IEnumerator Start and the like) runs as one.
		static void RunAsCoroutineIfOne(MonoBehaviour b, object result)
		{
			IEnumerator routine = result as IEnumerator;
			if (routine != null) Scheduler.Start(b, routine, null);
		}

		static bool SendTo(GameObject go, string name, object value, bool hasValue)
		{
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c.m_Destroyed || !(c is MonoBehaviour)) continue;
				bool pass;
				MethodInfo m = Pick(c.GetType(), name, value, hasValue, out pass);
				if (m == null) continue;
				received = true;
				RunAsCoroutineIfOne((MonoBehaviour)c, Invoke(c, m, pass ? new object[] { value } : null));
			}
			return received;
		}

		static void NoReceiver(GameObject go, string name, bool received, SendMessageOptions options)
		{
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver! (" + go.name + ")");
		}

		internal static void Send(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			if (!go.activeInHierarchy) return;
			NoReceiver(go, name, SendTo(go, name, value, hasValue), options);
		}

		internal static void Broadcast(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			if (!go.activeInHierarchy) return;
			bool received = BroadcastTree(go, name, value, hasValue);
			NoReceiver(go, name, received, options);
		}

		static bool BroadcastTree(GameObject go, string name, object value, bool hasValue)
		{
			if (!go.activeInHierarchy) return false;
			bool received = SendTo(go, name, value, hasValue);
			foreach (Transform child in go.transform.m_Children.ToArray())
				received |= BroadcastTree(child.gameObject, name, value, hasValue);
			return received;
		}

		internal static void Upwards(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			if (!go.activeInHierarchy) return;
			bool received = false;
			for (Transform t = go.transform; t != null; t = t.parent)
				if (t.gameObject.activeInHierarchy) received |= SendTo(t.gameObject, name, value, hasValue);
			NoReceiver(go, name, received, options);
		}

		// Calls a method by name for StartCoroutine(string[, value]) and returns its enumerator.
		internal static IEnumerator CallForEnumerator(MonoBehaviour b, string name, object value)
		{
			bool pass;
			MethodInfo m = Pick(b.GetType(), name, value, value != null, out pass);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + name + "' couldn't be started!");
				return null;
			}
			return Invoke(b, m, pass ? new object[] { value } : null) as IEnumerator;
		}

		// Calls a parameterless method by name (Invoke, InvokeRepeating).
		internal static void CallByName(MonoBehaviour b, string name)
		{
			MethodInfo m = FindMessage(b.GetType(), name);
			if (m == null)
			{
				Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + name + " couldn't be called.");
				return;
			}
			Invoke(b, m, null);
		}
	}
}
