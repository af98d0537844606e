// Stand-in for Unity's legacy animation: states by clip name, time advancing by deltaTime * speed, clip events sent by name.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public sealed class AnimationEvent
	{
		public float time { get; set; }
		public string functionName { get; set; }
		public int intParameter { get; set; }
	}

	public sealed class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();

		// length and wrapMode come from the asset in Unity; here whoever builds the clip sets them.
		public float length { get; set; }
		public float frameRate { get; set; } = 30f;
		public WrapMode wrapMode { get; set; }

		public void AddEvent(AnimationEvent evt)
		{
			m_Events.Add(evt);
			m_Events.Sort((a, b) => a.time.CompareTo(b.time));
		}
	}

	public class TrackedReference
	{
		public static bool operator ==(TrackedReference x, TrackedReference y) { return ReferenceEquals(x, y); }
		public static bool operator !=(TrackedReference x, TrackedReference y) { return !ReferenceEquals(x, y); }
		public static implicit operator bool(TrackedReference exists) { return !ReferenceEquals(exists, null); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public sealed class AnimationState : TrackedReference
	{
		internal bool m_Playing;

		internal AnimationState(AnimationClip clip, string name)
		{
			this.clip = clip;
			this.name = name;
		}

		public AnimationClip clip { get; private set; }
		public string name { get; set; }
		public float speed { get; set; } = 1f;
		public float time { get; set; }
		public WrapMode wrapMode { get; set; }
		public float length { get { return clip != null ? clip.length : 0f; } }

		public float normalizedTime
		{
			get { return length > 0f ? time / length : 0f; }
			set { time = value * length; }
		}

		internal WrapMode Mode { get { return wrapMode != WrapMode.Default ? wrapMode : clip != null ? clip.wrapMode : WrapMode.Default; } }
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> m_States = new List<AnimationState>();

		/// <summary>
		/// Kept but never read: nothing is culled here, where Unity's BasedOnRenderers stops
		/// animating an object that no renderer shows.
		/// </summary>
		public AnimationCullingType cullingType { get; set; }

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in m_States) if (s.name == name) return s;
				return null;
			}
		}

		// In Unity the states come from the asset; here whoever builds the object adds its clips.
		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState s = this[newName];
			if (s != null) m_States.Remove(s);
			m_States.Add(new AnimationState(clip, newName));
		}

		public AnimationClip GetClip(string name)
		{
			AnimationState s = this[name];
			return s != null ? s.clip : null;
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in m_States) if (s.m_Playing) return true;
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return s != null && s.m_Playing;
		}

		public bool Play(string animation)
		{
			AnimationState target = this[animation];
			if (target == null) return false;
			foreach (AnimationState s in m_States)
				if (s != target && s.m_Playing) { s.m_Playing = false; s.time = 0f; }
			target.m_Playing = true;
			return true;
		}

		/// <summary>
		/// Unity blends over fadeLength (0.3 seconds by default); here both overloads switch at
		/// once, like Play, and fadeLength is ignored.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }

		public void CrossFade(string animation, float fadeLength) { Play(animation); }

		public void Stop()
		{
			foreach (AnimationState s in m_States) { s.m_Playing = false; s.time = 0f; }
		}

		public void Stop(string name)
		{
			AnimationState s = this[name];
			if (s != null) { s.m_Playing = false; s.time = 0f; }
		}

		public void Rewind(string name)
		{
			AnimationState s = this[name];
			if (s != null) s.time = 0f;
		}

		public IEnumerator GetEnumerator() { return m_States.ToArray().GetEnumerator(); }

		// Advances the playing states and sends the events whose time is passed, by name, to the object's scripts.
		internal void Advance(float dt)
		{
			foreach (AnimationState s in m_States.ToArray())
			{
				if (!s.m_Playing) continue;
				float from = s.time, to = from + dt * s.speed;
				float len = s.length;
				WrapMode mode = s.Mode;
				// PingPong counts as Loop here: time wraps back to 0 at the end, where Unity would
				// play the clip backwards instead.
				bool loop = mode == WrapMode.Loop || mode == WrapMode.PingPong;
				if (loop && len > 0f)
				{
					while (to >= len && s.m_Playing)
					{
						Fire(s, from, len, true);
						from = 0f;
						to -= len;
					}
					Fire(s, from, to, false);
					s.time = to;
				}
				else if (to >= len && mode != WrapMode.ClampForever)
				{
					Fire(s, from, len, true);
					s.m_Playing = false;
					s.time = 0f;
				}
				else
				{
					Fire(s, from, to, false);
					s.time = mode == WrapMode.ClampForever && to > len ? len : to;
				}
				if (m_Destroyed || !gameObject.activeInHierarchy) return;
			}
		}

		void Fire(AnimationState s, float from, float to, bool includeEnd)
		{
			if (s.clip == null) return;
			foreach (AnimationEvent e in s.clip.m_Events.ToArray())
			{
				bool hit = e.time >= from && (e.time < to || (includeEnd && e.time <= to));
				if (!hit || from == to && !includeEnd) continue;
				SendEvent(e);
				if (m_Destroyed || !gameObject.activeInHierarchy) return;
			}
		}

		void SendEvent(AnimationEvent e)
		{
			foreach (Component c in gameObject.m_Components.ToArray())
			{
				if (c.m_Destroyed || !(c is MonoBehaviour)) continue;
				foreach (MethodInfo m in Messages.Find(c.GetType(), e.functionName))
				{
					ParameterInfo[] ps = m.GetParameters();
					object arg = null;
					// Unity also passes a float, string or object parameter; this event holds only
					// an int, so a receiver taking any other type is skipped.
					if (ps.Length == 1)
					{
						System.Type t = ps[0].ParameterType;
						if (t == typeof(int)) arg = e.intParameter;
						else if (t == typeof(AnimationEvent)) arg = e;
						else continue;
					}
					Messages.Invoke(c, m, ps.Length == 1 ? new object[] { arg } : null);
					break;
				}
			}
		}

		internal override void AfterClone(Component original)
		{
			m_States = new List<AnimationState>();
			foreach (AnimationState s in ((Animation)original).m_States)
				m_States.Add(new AnimationState(s.clip, s.name) { speed = s.speed, wrapMode = s.wrapMode });
		}
	}
}
