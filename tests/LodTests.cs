/*
 * Drives the older HUD from its help screen through play, pause, ranking and the end screens,
 * using key commands, clicks and direct writes to its state. After each step it checks the HUD
 * state, which input component PlayerLeft has enabled, and the lines in the GUI draw log. The
 * static Lod property looks the HUD component up again on every read.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The older HUD, started with "lod".</summary>
public class LodTests : Scene
{
	static Lod Lod { get { return Get<Lod>("HUD"); } }

	[Fact]
	public void LodScreensFromHelpToWin()
	{
		Level(true);
		Assert.Equal(LodState.HELP, Lod.state);
		// Return is held for one frame and then released, and the frame after that lets the help
		// screen give way to BEGIN.
		Run("press return", "frames 1", "release return", "frames 1");
		Assert.Equal(LodState.BEGIN, Lod.state);
		Click(400, 337);
		Assert.False(Get<PlayerInputIA>("PlayerLeft").enabled);
		Assert.True(Get<PlayerInputKeyBoard>("PlayerLeft").enabled);
		Assert.True(Drawn("\"TURN ON AI\""));
		// The same point clicked again switches PlayerLeft back to AI input.
		Click(400, 337);
		Assert.True(Get<PlayerInputIA>("PlayerLeft").enabled);
		Click(400, 300);
		Assert.Equal(LodState.INGAME, Lod.state);
		Score("FloorLeft");
		Run("frames 1");
		// After one score on FloorLeft, the draw-log lines that contain digit hold the values 0,
		// 0, 0, 1 after their '='.
		Assert.Equal(new[] { "digit0", "digit0", "digit0", "digit1" }, GUI.drawn.Where(l => l.Contains("digit")).Select(l => l.Split('=')[1]));
		Assert.Equal(5, GUI.drawn.Count(l => l.EndsWith("texture=fire")));
		Run("press escape", "frames 1", "release escape", "frames 1");
		Assert.Equal(LodState.PAUSE, Lod.state);
		Click(400, 300);
		Assert.Equal(LodState.INGAME, Lod.state);
		Run("press escape", "frames 1", "release escape", "move PlayerRight 3 2");
		Click(400, 337);
		// PlayerRight was moved to (3, 2), but after this click it stands at (2, 0.5, 0) and keeps
		// its point.
		Assert.Equal(new Vector3(2, 0.5f, 0), Right.transform.position);
		Assert.Equal(1, Right.points);
		Click(400, 375);
		Assert.Equal(LodState.BEGIN, Lod.state);
		Assert.Equal(0, Right.points);
		Click(400, 375);
		Assert.Equal(LodState.RANKING, Lod.state);
		Assert.True(Drawn("Area"));
		Click(400, 42);
		Assert.Equal(LodState.BEGIN, Lod.state);

		// Setting the state directly skips play; with no score made, the end screen draws youLose.
		Lod.state = LodState.WIN;
		Run("frames 1");
		Assert.True(Drawn("Texture (550, 250, 100, 100) texture=youLose"));
		Click(400, 300);
		Assert.Equal(LodState.INGAME, Lod.state);
		Score("FloorLeft");
		Lod.state = LodState.WIN;
		// TickCount makes the typed name differ between runs.
		string name = "Lod " + System.Environment.TickCount % 100000;
		Run("type " + name, "frames 1");
		Assert.True(Drawn("Texture (550, 250, 100, 100) texture=youWin"));
		Click(600, 395);
		Assert.Equal(LodState.RANKING, Lod.state);
		Run("frames 1");
		// The ranking shows the name in quotes with its space turned into an underscore; the draw
		// log is the failure message.
		Assert.True(Drawn("\"" + name.Replace(" ", "_") + "\""), string.Join("\n", GUI.drawn));
	}
}
