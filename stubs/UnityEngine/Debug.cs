// Stand-in for UnityEngine.Debug (Unity 5.x): log lines to the console.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Console.Out.WriteLine("[Warning] " + (message ?? "Null")); }
		public static void LogError(object message) { Console.Out.WriteLine("[Error] " + (message ?? "Null")); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
