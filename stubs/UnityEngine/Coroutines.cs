// Stand-in for Unity's coroutines, yield instructions and Invoke/InvokeRepeating timing.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_Done;
		public bool isDone { get { return m_Done; } }
		/// <summary>
		/// Progress here is 0 until done and 1 after, while Unity reports values in between as a
		/// level loads.
		/// </summary>
		public float progress { get { return m_Done ? 1f : 0f; } }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal enum Wait { Frame, Seconds, Fixed, EndOfFrame, Www, Async, Routine }

		internal MonoBehaviour m_Owner;
		internal string m_Name;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal Wait m_Wait;
		internal object m_WaitOn;
		internal float m_Until;
		internal int m_Frame;
		internal int m_Phase;
		internal bool m_Done;
	}

	internal static class Scheduler
	{
		sealed class InvokeEntry
		{
			public MonoBehaviour owner;
			public string name;
			public float due;
			public float rate;
			public bool cancelled;
		}

		static readonly List<Coroutine> s_Routines = new List<Coroutine>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static int s_Phase;

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if (owner.m_Destroyed || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { m_Owner = owner, m_Name = name };
			c.m_Stack.Push(routine);
			s_Routines.Add(c);
			Step(c);
			return c;
		}

		// Runs the coroutine until its next yield and records what it waits for.
		static void Step(Coroutine c)
		{
			while (!c.m_Done)
			{
				IEnumerator top = c.m_Stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (System.Exception e)
				{
					Debug.LogException(e);
					Finish(c);
					return;
				}
				if (c.m_Done) return;
				if (!more)
				{
					c.m_Stack.Pop();
					if (c.m_Stack.Count == 0) Finish(c, true);
					continue;
				}
				object y = top.Current;
				c.m_Frame = Time.frameCount;
				c.m_Phase = s_Phase;
				c.m_WaitOn = y;
				if (y is Coroutine)
				{
					if (((Coroutine)y).m_Done) continue;
					c.m_Wait = Coroutine.Wait.Routine;
				}
				else if (y is IEnumerator) { c.m_Stack.Push((IEnumerator)y); continue; }
				else if (y is WaitForSeconds) { c.m_Wait = Coroutine.Wait.Seconds; c.m_Until = Time.time + ((WaitForSeconds)y).m_Seconds; }
				else if (y is WaitForFixedUpdate) c.m_Wait = Coroutine.Wait.Fixed;
				else if (y is WaitForEndOfFrame) c.m_Wait = Coroutine.Wait.EndOfFrame;
				else if (y is WWW) c.m_Wait = Coroutine.Wait.Www;
				else if (y is AsyncOperation) c.m_Wait = Coroutine.Wait.Async;
				else c.m_Wait = Coroutine.Wait.Frame;
				return;
			}
		}

		// Ends a coroutine; one waiting for it (yield return StartCoroutine(...)) goes on at once.
		static void Finish(Coroutine c) { Finish(c, false); }

		static void Finish(Coroutine c, bool completed)
		{
			c.m_Done = true;
			s_Routines.Remove(c);
			if (!completed) return;
			foreach (Coroutine w in s_Routines.ToArray())
				if (!w.m_Done && w.m_Wait == Coroutine.Wait.Routine && w.m_WaitOn == c && w.m_Owner && w.m_Owner.gameObject.activeInHierarchy) Step(w);
		}

		static bool Ready(Coroutine c, bool fixedPhase, bool endPhase)
		{
			if (c.m_Phase >= s_Phase) return false;
			switch (c.m_Wait)
			{
				case Coroutine.Wait.Fixed: return fixedPhase;
				case Coroutine.Wait.EndOfFrame: return endPhase;
			}
			if (fixedPhase || endPhase || c.m_Frame >= Time.frameCount) return false;
			switch (c.m_Wait)
			{
				case Coroutine.Wait.Seconds: return Time.time >= c.m_Until;
				case Coroutine.Wait.Www: return ((WWW)c.m_WaitOn).isDone;
				case Coroutine.Wait.Async: return ((AsyncOperation)c.m_WaitOn).isDone;
				case Coroutine.Wait.Routine: return ((Coroutine)c.m_WaitOn).m_Done;
			}
			return true;
		}

		// Resumes the coroutines whose wait is over: after Update (fixedPhase/endPhase false), after a fixed step, or at the frame's end.
		internal static void Resume(bool fixedPhase, bool endPhase)
		{
			s_Phase++;
			foreach (Coroutine c in s_Routines.ToArray())
			{
				if (c.m_Done) continue;
				if (!c.m_Owner || !c.m_Owner.gameObject.activeInHierarchy) { Finish(c); continue; }
				if (Ready(c, fixedPhase, endPhase)) Step(c);
			}
		}

		internal static void StopByName(MonoBehaviour owner, string name)
		{
			foreach (Coroutine c in s_Routines.ToArray())
				if (c.m_Owner == owner && c.m_Name == name) Finish(c);
		}

		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine c in s_Routines.ToArray())
				if (ReferenceEquals(c.m_Owner, owner)) Finish(c);
		}

		internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate)
		{
			s_Invokes.Add(new InvokeEntry { owner = owner, name = name, due = Time.time + time, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string name)
		{
			foreach (InvokeEntry e in s_Invokes.ToArray())
				if (ReferenceEquals(e.owner, owner) && (name == null || e.name == name))
				{
					e.cancelled = true;
					s_Invokes.Remove(e);
				}
		}

		internal static bool IsInvoking(MonoBehaviour owner, string name)
		{
			foreach (InvokeEntry e in s_Invokes)
				if (ReferenceEquals(e.owner, owner) && (name == null || e.name == name)) return true;
			return false;
		}

		// Runs the invokes that are due (scaled time), each at most once a frame.
		internal static void RunInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.ToArray())
			{
				if (e.cancelled || e.due > Time.time) continue;
				if (!e.owner) { s_Invokes.Remove(e); continue; }
				if (e.rate < 0f) s_Invokes.Remove(e);
				else e.due += e.rate > 0f ? e.rate : Time.deltaTime;
				Messages.CallByName(e.owner, e.name);
			}
		}

		internal static void Clear()
		{
			foreach (Coroutine c in s_Routines) c.m_Done = true;
			s_Routines.Clear();
			s_Invokes.Clear();
		}
	}
}
