// Stand-in for UnityEngine.Time: a fixed frame step from the host, scaled by timeScale; real time keeps running.
namespace UnityEngine
{
	public static class Time
	{
		static float s_TimeScale = 1f;
		internal static bool s_InFixed;
		internal static float s_DeltaTime;

		public static float time { get; internal set; }
		public static float deltaTime { get { return s_InFixed ? fixedDeltaTime : s_DeltaTime; } }
		public static float smoothDeltaTime { get { return s_DeltaTime; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float realtimeSinceStartup { get; internal set; }
		internal static int frameCount { get; set; }

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}
	}
}
