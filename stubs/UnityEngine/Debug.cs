// Stand-in for UnityEngine.Debug: writes the log to the console.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		// As Unity logs an exception out of a script: type, message and the script's part of the stack.
		internal static void LogException(Exception exception)
		{
			var lines = new System.Collections.Generic.List<string>();
			foreach (string line in (exception.StackTrace ?? "").Split('\n'))
				if (!line.Contains("System.Reflection.") && !line.Contains("InvokeStub_")) lines.Add(line.TrimEnd('\r'));
			LogError(exception.GetType().Name + ": " + exception.Message + "\n" + string.Join("\n", lines));
		}
	}
}
