// Stand-in for Unity's Instantiate: clones a GameObject with its children and components, field values copied.
#pragma warning disable SYSLIB0050 // the serialization flags tell which fields Unity would copy
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly object Skip = new object();

		internal static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			Component comp = original as Component;
			GameObject src = original as GameObject ?? (comp != null ? comp.gameObject : null);
			if (src == null) return original.CloneAsset();

			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(src, null, map);
			copy.name = src.name + "(Clone)";
			copy.transform.localPosition = place ? position : src.transform.position;
			copy.transform.localRotation = place ? rotation : src.transform.rotation;
			foreach (KeyValuePair<Object, Object> kv in map)
			{
				Component from = kv.Key as Component;
				if (from == null || from is Transform) continue;
				Component to = (Component)kv.Value;
				if (IsEngineType(from.GetType())) CopyEngineFields(from, to, map);
				else CopyScriptFields(from, to, from.GetType(), map, 0);
			}
			foreach (KeyValuePair<Object, Object> kv in map)
				if (kv.Key is Component && !(kv.Key is Transform)) ((Component)kv.Value).AfterClone((Component)kv.Key);
			Engine.ActivateClone(copy);
			return comp != null ? map[comp] : copy;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name, false);
			map[src] = go;
			map[src.transform] = go.transform;
			go.m_ActiveSelf = src.m_ActiveSelf;
			go.tag = src.tag;
			go.layer = src.layer;
			Transform t = go.transform;
			t.localPosition = src.transform.localPosition;
			t.localRotation = src.transform.localRotation;
			t.localScale = src.transform.localScale;
			if (parent != null)
			{
				t.m_Parent = parent;
				parent.m_Children.Add(t);
			}
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.m_GameObject = go;
				go.m_Components.Add(n);
				map[c] = n;
				Engine.ComponentAddedQuietly(n);
			}
			foreach (Transform child in src.transform.m_Children) CopyTree(child.gameObject, t, map);
			return go;
		}

		static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly && t.Namespace == "UnityEngine"; }

		static void CopyEngineFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (f.IsInitOnly) continue;
					object v = f.GetValue(from);
					Object o = v as Object;
					Object mapped;
					if (o != null && map.TryGetValue(o, out mapped)) v = mapped;
					f.SetValue(to, v);
				}
			if (from is Behaviour) ((Behaviour)to).m_Enabled = ((Behaviour)from).m_Enabled;
		}

		// Scripts: fields Unity would serialize are copied (Unity objects inside the clone point at their copies);
		// fields it would not (delegates, dictionaries, readonly, [NonSerialized]) keep the new instance's own value.
		static void CopyScriptFields(object from, object to, Type type, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					// In Unity, Instantiate copies only public fields and fields marked
					// [SerializeField]. Here every other non-readonly field passes too, so private
					// state and auto-property backing fields reach the clone instead of the new
					// instance's defaults.
					if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
					object v = CloneValue(f.GetValue(from), map, depth);
					if (v != Skip) f.SetValue(to, v);
				}
			if (from is Behaviour) ((Behaviour)to).m_Enabled = ((Behaviour)from).m_Enabled;
		}

		static object CloneValue(object v, Dictionary<Object, Object> map, int depth)
		{
			// A null field of a [Serializable] script class stays null in the clone, whereas
			// Unity's serializer gives such a field a fresh instance.
			if (v == null) return null;
			Object o = v as Object;
			if (o != null)
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Type type = v.GetType();
			if (type.IsValueType || v is string) return v;
			if (v is Delegate || depth > 7) return Skip;
			if (type.IsArray)
			{
				Array a = (Array)v;
				if (a.Rank != 1) return Skip;
				Array copy = Array.CreateInstance(type.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					object e = CloneValue(a.GetValue(i), map, depth + 1);
					copy.SetValue(e == Skip ? null : e, i);
				}
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)v)
				{
					object e = CloneValue(item, map, depth + 1);
					list.Add(e == Skip ? null : e);
				}
				return list;
			}
			if ((type.Attributes & TypeAttributes.Serializable) != 0 && (type.Namespace == null || !type.Namespace.StartsWith("System")))
			{
				object copy = RuntimeHelpers.GetUninitializedObject(type);
				CopyScriptFields(v, copy, type, map, depth + 1);
				return copy;
			}
			return Skip;
		}
	}
}
