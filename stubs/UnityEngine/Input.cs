// Stand-in for UnityEngine.Input: keys, mouse, axes and touches hold the state the host sets (no device here).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Escape = 27,
		A = 97, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, K = 107, N = 110, P = 112, Q = 113, R = 114,
		S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
		F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F12 = 293,
		LeftShift = 304, LeftControl = 306
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_HeldBefore = new HashSet<KeyCode>();
		static readonly bool[] s_Mouse = new bool[3];
		static readonly bool[] s_MouseBefore = new bool[3];
		internal static Vector3 s_MousePosition;
		internal static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
		internal static Touch[] s_Touches = new Touch[0];

		internal static void SetKey(KeyCode key, bool held) { if (held) s_Held.Add(key); else s_Held.Remove(key); }
		internal static void SetMouseButton(int button, bool held) { s_Mouse[button] = held; }
		internal static void BeginFrame() { }

		internal static void EndFrame()
		{
			s_HeldBefore.Clear();
			s_HeldBefore.UnionWith(s_Held);
			for (int i = 0; i < s_Mouse.Length; i++) s_MouseBefore[i] = s_Mouse[i];
		}

		internal static void Reset()
		{
			s_Held.Clear();
			s_HeldBefore.Clear();
			for (int i = 0; i < s_Mouse.Length; i++) s_Mouse[i] = s_MouseBefore[i] = false;
			s_Axes.Clear();
			s_Touches = new Touch[0];
			s_MousePosition = Vector3.zero;
		}

		public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_Held.Contains(key) && !s_HeldBefore.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !s_Held.Contains(key) && s_HeldBefore.Contains(key); }
		public static bool GetMouseButton(int button) { return s_Mouse[button]; }
		public static bool GetMouseButtonDown(int button) { return s_Mouse[button] && !s_MouseBefore[button]; }
		public static bool GetMouseButtonUp(int button) { return !s_Mouse[button] && s_MouseBefore[button]; }
		/// <summary>
		/// An axis the host never set reads 0 in this stub, unlike Unity, which throws an
		/// ArgumentException for an axis name not set up in its input settings.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return s_Axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static Vector3 mousePosition { get { return s_MousePosition; } }
		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
		public static int touchCount { get { return s_Touches.Length; } }
	}
}
