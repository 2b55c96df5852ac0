// The start: does Unity's part for the scripts. It loads a level built by Scenes, runs Unity's frame loop, and turns
// typed commands (one a line, on standard input) into the keyboard, mouse, window and collision events that Unity
// would deliver, printing what the game draws.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Game
{
	public static int level;
	static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	/// <summary>Starts the game as Unity does: a fresh engine state, on level 0.</summary>
	public static void Begin(bool lod)
	{
		Scenes.lod = lod;
		Time.timeScale = 1;
		Time.frameCount = 0;
		Screen.width = 800;
		Screen.height = 600;
		Input.held.Clear();
		Input.down.Clear();
		GUI.drawn.Clear();
		GUI.click = null;
		GUI.typed = null;
		AudioSource.played.Clear();
		Load(0);
	}

	/// <summary>Replaces the scene with the level, and wakes each of its behaviours.</summary>
	public static void Load(int index)
	{
		level = index;
		Application.levelToLoad = -1;
		GameObject.scene.Clear();
		started.Clear();
		Scenes.Build(index);
		foreach (MonoBehaviour behaviour in Behaviours(false)) behaviour.CallMessage("Awake");
	}

	static List<MonoBehaviour> Behaviours(bool enabledOnly)
	{
		return GameObject.scene.Where(o => o.active).SelectMany(o => o.components).OfType<MonoBehaviour>()
			.Where(b => b.enabled || !enabledOnly).ToList();
	}

	static void Each(string message)
	{
		foreach (MonoBehaviour behaviour in Behaviours(true)) behaviour.CallMessage(message);
	}

	/// <summary>One frame as Unity runs it; a level asked for replaces the scene at its end.</summary>
	public static void Frame()
	{
		Time.frameCount++;
		foreach (MonoBehaviour behaviour in Behaviours(true))
			if (started.Add(behaviour)) behaviour.CallMessage("Start");
		if (Time.timeScale > 0) Each("FixedUpdate");
		Each("Update");
		Each("LateUpdate");
		GUI.drawn.Clear();
		Each("OnGUI");
		GUI.click = null;
		GUI.typed = null;
		Input.down.Clear();
		if (Application.levelToLoad >= 0) Load(Application.levelToLoad);
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static Vector3 Point(string[] words)
	{
		return new Vector3(Number(words[2]), Number(words[3]), words.Length > 4 ? Number(words[4]) : 0);
	}

	/// <summary>Carries out one command line, and answers what it prints.</summary>
	public static string Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return string.Empty;
		switch (words[0])
		{
			case "frames":
				for (int i = int.Parse(words[1]); i > 0; i--) Frame();
				return string.Empty;
			case "press":
				if (Input.held.Add(words[1])) Input.down.Add(words[1]);
				return string.Empty;
			case "release":
				Input.held.Remove(words[1]);
				return string.Empty;
			case "click":
				GUI.click = new Vector2(Number(words[1]), Number(words[2]));
				return string.Empty;
			case "type":
				GUI.typed = line.Trim().Length > 4 ? line.Trim().Substring(5) : string.Empty;
				return string.Empty;
			case "send":
				Send(GameObject.Find(words[1]), words[2], words.Length > 3 ? GameObject.Find(words[3]) : null);
				return string.Empty;
			case "move":
				GameObject.Find(words[1]).transform.position = Point(words);
				return string.Empty;
			case "speed":
				GameObject.Find(words[1]).rigidbody.velocity = Point(words);
				return string.Empty;
			case "screen":
				Screen.width = int.Parse(words[1]);
				Screen.height = int.Parse(words[2]);
				return string.Empty;
			case "show":
				return Show();
		}
		return "unknown command: " + line + "\n";
	}

	/// <summary>
	/// Unity's message to target: a collision comes from other, its contact normal pointing from other to target; a
	/// trigger passes other's collider; the mouse messages pass nothing.
	/// </summary>
	static void Send(GameObject target, string message, GameObject other)
	{
		object value = null;
		if (message.StartsWith("OnCollision"))
			value = new Collision {
				gameObject = other,
				collider = other.GetComponent<Collider>(),
				contacts = new[] { new ContactPoint { normal = (target.transform.position - other.transform.position).normalized } },
			};
		else if (message.StartsWith("OnTrigger"))
			value = other.GetComponent<Collider>();
		target.SendMessage(message, value);
	}

	public static string Show()
	{
		StringBuilder text = new StringBuilder();
		text.AppendLine("frame " + Time.frameCount + ", level " + level + ", timeScale " + Time.timeScale);
		foreach (string drawn in GUI.drawn) text.AppendLine("  gui " + drawn);
		text.AppendLine("  sounds: " + string.Join(", ", AudioSource.played));
		AudioSource.played.Clear();
		foreach (GameObject thing in GameObject.scene)
		{
			text.Append("  " + thing.name + " at " + thing.transform.position);
			if (thing.rigidbody) text.Append(" velocity " + thing.rigidbody.velocity);
			if (!thing.active) text.Append(" inactive");
			if (thing.GetComponent<Renderer>()) text.Append(" colour " + thing.GetComponent<Renderer>().material.color);
			text.AppendLine();
		}
		return text.ToString();
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		Game.Begin(args.Contains("lod"));
		string line;
		while ((line = Console.ReadLine()) != null) Console.Write(Game.Run(line));
	}
}
