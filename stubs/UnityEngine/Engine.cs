// Stand-in for the Unity engine (UnityEngine): the frame's time, the keys, the window, the level asked for and the
// log. The start (example/) sets this state as Unity would, frame by frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>A frame lasts 1/60 s, scaled by timeScale.</summary>
		public static float deltaTime { get { return timeScale / 60f; } }
		public static int frameCount;
	}

	public enum KeyCode { A, D, W, S, M, Escape, Return, F1, LeftArrow, RightArrow, UpArrow, DownArrow }

	public static class Input
	{
		/// <summary>The keys held, and those first held this frame, by Unity's key names ("a", "left", "f1").</summary>
		public static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
		static string Name(KeyCode key) { return key.ToString().Replace("Arrow", string.Empty).ToLowerInvariant(); }
		public static bool GetKey(KeyCode key) { return held.Contains(Name(key)); }
		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(Name(key)); }
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}

	public static class Application
	{
		/// <summary>The level asked for by LoadLevel, or -1; the start loads it at the end of the frame.</summary>
		public static int levelToLoad = -1;
		public static void LoadLevel(int index) { levelToLoad = index; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
