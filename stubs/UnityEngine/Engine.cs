// Stand-in for the Unity engine, which is not rebuilt: the log, maths and saved preferences (kept in memory).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { int v; return values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}
}
