// Stand-in for UnityEngine.MonoBehaviour: coroutines, Invoke by name, print; the engine sends its messages (Engine.cs).
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;
		internal bool m_OnEnableSent;

		public Coroutine StartCoroutine(IEnumerator routine) { return Scheduler.Start(this, routine, null); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = Messages.CallForEnumerator(this, methodName, value);
			if (routine == null) return null;
			return Scheduler.Start(this, routine, methodName);
		}

		// Unity's rule: only coroutines started by this name stop.
		public void StopCoroutine(string methodName) { Scheduler.StopByName(this, methodName); }

		public void StopAllCoroutines() { Scheduler.StopAll(this); }

		public void Invoke(string methodName, float time) { Scheduler.AddInvoke(this, methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Scheduler.AddInvoke(this, methodName, time, repeatRate); }

		public void CancelInvoke() { Scheduler.CancelInvoke(this, null); }

		public void CancelInvoke(string methodName) { Scheduler.CancelInvoke(this, methodName); }

		public bool IsInvoking() { return Scheduler.IsInvoking(this, null); }

		public bool IsInvoking(string methodName) { return Scheduler.IsInvoking(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
