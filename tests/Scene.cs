using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the levels as example/ builds them, with the start's own commands.</summary>
public abstract class Scene
{
	protected static void Run(params string[] commands)
	{
		foreach (string command in commands) Assert.Equal(string.Empty, Game.Run(command));
	}
	/// <summary>A click, taken by the next frame's GUI pass; the frame after draws the screen it leads to.</summary>
	protected static void Click(float x, float y) { Run("click " + x + " " + y, "frames 2"); }
	protected static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	protected static Lod2 Hud { get { return Get<Lod2>("HUD"); } }
	protected static Ball Ball { get { return Get<Ball>("Ball"); } }
	protected static Player Left { get { return Get<Player>("PlayerLeft"); } }
	protected static Player Right { get { return Get<Player>("PlayerRight"); } }
	protected static bool Drawn(string part) { return GUI.drawn.Any(line => line.Contains(part)); }

	/// <summary>The game level, its first frame run.</summary>
	protected static void Level(bool lod = false)
	{
		Game.Begin(lod);
		Game.Load(1);
		Run("frames 1");
	}

	/// <summary>START, PLAY, then SINGLEPLAYER or MULTIPLAYER.</summary>
	protected static void Match(bool single)
	{
		Level();
		Click(400, 330);
		Click(400, 180);
		Click(400, single ? 180 : 240);
	}

	/// <summary>The ball lands on a floor and leaves it again.</summary>
	protected static void Score(string floor, int times = 1)
	{
		for (int i = 0; i < times; i++)
			Run("send Ball OnCollisionEnter " + floor, "frames 1", "send Ball OnCollisionExit " + floor);
	}

	/// <summary>The ball and the player touch each other, each told of it as Unity tells both.</summary>
	protected static void Touch(string player)
	{
		Run("send Ball OnCollisionEnter " + player, "send " + player + " OnCollisionEnter Ball", "frames 1");
	}
}
