// Stand-in for the Unity player itself: the entry the start and the tests call to register scenes and run frames.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Host
	{
		static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static string s_PendingScene;
		static readonly List<AsyncOperation> s_PendingOps = new List<AsyncOperation>();
		static float s_FixedAccum;
		static string s_PrefsFolder;
		static string s_ResourcesFolder;

		public static float FrameStep { get; set; } = 1f / 30f;

		public static bool QuitRequested { get; set; }

		public static string PlayerPrefsFolder
		{
			get
			{
				if (s_PrefsFolder == null)
				{
					string env = Environment.GetEnvironmentVariable("PLAYERPREFS_DIR");
					s_PrefsFolder = !string.IsNullOrEmpty(env) ? env
						: Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Program", "prefs");
				}
				return s_PrefsFolder;
			}
			set { s_PrefsFolder = value; }
		}

		public static string ResourcesFolder
		{
			get { return s_ResourcesFolder ?? Path.Combine(AppContext.BaseDirectory, "Resources"); }
			set { s_ResourcesFolder = value; }
		}

		public static void RegisterScene(string name, Action build) { s_Scenes[name] = build; }

		// Input the host sets (no device here).
		public static void SetKey(KeyCode key, bool held) { Input.SetKey(key, held); }
		public static void SetMouseButton(int button, bool held) { Input.SetMouseButton(button, held); }
		public static void SetAxis(string axisName, float value) { Input.s_Axes[axisName] = value; }
		public static void SetTouches(params Touch[] touches) { Input.s_Touches = touches ?? new Touch[0]; }
		public static void SetScreenSize(int width, int height) { Screen.s_Width = width; Screen.s_Height = height; }
		// A click on the immediate-mode GUI control with this label, taken in the next frame's GUI pass.
		public static void PressGUI(string label) { GUI.s_Pressed.Add(label); }

		internal static void RequestLoad(string name, AsyncOperation op)
		{
			s_PendingScene = name;
			if (op != null) s_PendingOps.Add(op);
		}

		// One frame: fixed steps, Start, Update, coroutines, invokes, animation, LateUpdate, OnGUI, end of frame, destroys, level load.
		public static void Frame()
		{
			WWW.CompletePending();
			float dt = FrameStep * Time.timeScale;
			Time.frameCount++;
			Time.s_DeltaTime = dt;
			Time.time += dt;
			Time.realtimeSinceStartup += FrameStep;
			Input.BeginFrame();

			Engine.RunStarts();
			s_FixedAccum += dt;
			while (Time.fixedDeltaTime > 0f && s_FixedAccum >= Time.fixedDeltaTime - 1e-6f)
			{
				s_FixedAccum -= Time.fixedDeltaTime;
				Time.s_InFixed = true;
				try
				{
					Engine.RunMessage("FixedUpdate");
					Scheduler.Resume(true, false);
				}
				finally { Time.s_InFixed = false; }
			}
			Engine.RunStarts();
			Engine.RunMessage("Update");
			Scheduler.Resume(false, false);
			Scheduler.RunInvokes();
			Engine.AdvanceAnimations();
			Engine.RunMessage("LateUpdate");
			Engine.RunMessage("OnGUI");
			GUI.s_Pressed.Clear();
			Scheduler.Resume(false, true);
			Engine.ProcessDestroys();
			if (s_PendingScene != null)
			{
				string name = s_PendingScene;
				s_PendingScene = null;
				Action build;
				s_Scenes.TryGetValue(name, out build);
				if (build == null) Debug.LogWarning("Level '" + name + "' has no scene builder; it loads empty.");
				Application.s_LoadedLevelName = name;
				Engine.LoadScene(name, build);
				foreach (AsyncOperation op in s_PendingOps) op.m_Done = true;
				s_PendingOps.Clear();
			}
			Input.EndFrame();
		}

		public static void Step(int frames)
		{
			for (int i = 0; i < frames; i++) Frame();
		}

		// Runs frames until Application.Quit or maxFrames; then sends OnApplicationQuit and saves PlayerPrefs.
		public static int RunUntilQuit(int maxFrames)
		{
			int n = 0;
			while (!QuitRequested && n < maxFrames)
			{
				Frame();
				n++;
			}
			Engine.SendToAll("OnApplicationQuit");
			PlayerPrefs.SaveIfUsed();
			return n;
		}

		// Destroys every object at once and clears scheduled work; for tests.
		public static void ResetWorld()
		{
			Scheduler.Clear();
			Engine.DestroyAll();
			Scheduler.Clear();
			s_PendingScene = null;
			s_PendingOps.Clear();
			s_FixedAccum = 0f;
			Time.timeScale = 1f;
			QuitRequested = false;
			Application.s_LoadedLevelName = "";
			Input.Reset();
			GUI.s_Pressed.Clear();
			Resources.ClearCache();
		}
	}
}
