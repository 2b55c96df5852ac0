/*
 * Plays the whole game through Game.Run command lines and helper clicks, then checks what the
 * stubs record in place of a screen: GUI.drawn lines, AudioSource.played, Hud.state, positions and
 * rigidbody velocities. Every test calls Game.Begin, Level or Match before driving the game.
 * Collisions and triggers happen only through send commands, since no physics runs. A pressed key
 * counts as just pressed for one frame and stays held until released.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, played as a user would.</summary>
public class GameTests : Scene
{
	[Fact]
	public void TitleShowsItsSquareThenLoadsTheGame()
	{
		Game.Begin(false);
		// The title is still up after 170 frames, and the game level is loaded by frame 190. The
		// square image is 600 wide on the 800x600 window, so it starts at x = (800 - 600) / 2 =
		// 100.
		Run("frames 170");
		Assert.Equal(0, Game.level);
		Assert.Contains("Texture (100, 0, 600, 600) texture=title", GUI.drawn);
		Run("frames 20");
		Assert.Equal(1, Game.level);
		Assert.Equal(Lod2State.START, Hud.state);
	}

	[Fact]
	public void Lod2MenusLeadToEachScreenAndBack()
	{
		Level();
		// Clicks are GUI points, and a button takes one only when its rect holds it. So each click
		// here lands on one menu button and moves Hud.state one screen.
		Click(400, 330);
		Assert.Equal(Lod2State.MAINMENU, Hud.state);
		Click(400, 180);
		Assert.Equal(Lod2State.PLAY, Hud.state);
		Click(400, 300);
		Assert.Equal(Lod2State.MAINMENU, Hud.state);
		Click(400, 300);
		Assert.Equal(Lod2State.HELP1, Hud.state);
		Assert.False(Drawn("style=left"));
		// The right arrow at (775, 335) steps HELP1 to HELP2 to HELP3. The last help screen draws
		// no right arrow and the first draws no left one.
		Click(775, 335);
		Click(775, 335);
		Assert.Equal(Lod2State.HELP3, Hud.state);
		Assert.False(Drawn("style=right"));
		Click(25, 335);
		Assert.Equal(Lod2State.HELP2, Hud.state);
		Assert.True(Drawn("style=helpContent2"));
		Click(400, 490);
		Assert.Equal(Lod2State.MAINMENU, Hud.state);
		Click(400, 360);
		Assert.Equal(Lod2State.CREDITS, Hud.state);
		Assert.True(Drawn("style=developedBy"));
		Click(400, 440);
		Assert.Equal(Lod2State.MAINMENU, Hud.state);
	}

	[Fact]
	public void MatchStartSetsTheLeftInputAndResets()
	{
		// Match(true) is a single-player match: the computer drives the left player and the
		// keyboard input is off.
		Match(true);
		Assert.Equal(Lod2State.INGAME, Hud.state);
		Assert.True(Get<PlayerInputIA>("PlayerLeft").enabled);
		Assert.False(Get<PlayerInputKeyBoard>("PlayerLeft").enabled);
		Score("FloorLeft");
		Assert.Equal(1, Right.points);
		// F1 pauses the match. The clicks then choose exit match, yes, play and a start at (400,
		// 240). That new match gives the left player back to the keyboard and starts with zero
		// points and the referee sound.
		Run("press f1", "frames 1", "release f1");
		Click(400, 300);
		Click(400, 240);
		Click(400, 180);
		Click(400, 240);
		Assert.Equal(Lod2State.INGAME, Hud.state);
		Assert.False(Get<PlayerInputIA>("PlayerLeft").enabled);
		Assert.True(Get<PlayerInputKeyBoard>("PlayerLeft").enabled);
		Assert.Equal(0, Right.points);
		Assert.Equal("referee", AudioSource.played.Last());
	}

	[Fact]
	public void KeysMoveAndJumpThePlayers()
	{
		// The left player moves on a and jumps on w, and the right player uses the arrows, with
		// sideways velocity 3. W gives no lift until a floor collision is sent, and the jump then
		// has velocity 4.2.
		Match(false);
		Run("press a", "press right", "frames 2");
		Assert.Equal(-3, Left.rigidbody.velocity.x);
		Assert.Equal(3, Right.rigidbody.velocity.x);
		Run("release a", "release right", "press w", "frames 2");
		Assert.Equal(0, Left.rigidbody.velocity.x);
		Assert.Equal(0, Right.rigidbody.velocity.x);
		Assert.Equal(0, Left.rigidbody.velocity.y);
		Run("send PlayerLeft OnCollisionEnter FloorLeft", "frames 1");
		Assert.Equal(4.2f, Left.rigidbody.velocity.y);
		Run("release w", "press up", "send PlayerRight OnCollisionEnter FloorRight", "frames 2");
		Assert.Equal(4.2f, Right.rigidbody.velocity.y);
	}

	[Fact]
	public void TouchesPassAndFireTheBall()
	{
		// A touch by the right player with the ball at (1.5, 1.5) sends the ball up and to the
		// left at speed 5.75 and plays the pass sound.
		Match(false);
		Run("move Ball 1.5 1.5");
		Touch("PlayerRight");
		Assert.False(Ball.sleepping);
		Assert.Equal(5.75f, Ball.rigidbody.velocity.magnitude, 3);
		Assert.True(Ball.rigidbody.velocity.x < 0 && Ball.rigidbody.velocity.y > 0);
		Assert.Equal("pass", AudioSource.played.Last());
		// Holding down makes touches fire shots at speed 8. In a two-player match only the first
		// five are fire and the sixth goes at the normal 5.75. A grid hit ends fire each time.
		Run("press down", "frames 1");
		for (int fire = 1; fire <= 6; fire++)
		{
			Run("move Ball 1.5 1.5");
			Touch("PlayerRight");
			Assert.Equal(fire <= 5, Ball.inFire);
			Assert.Equal(fire <= 5, GameObject.Find("Fire").active);
			Assert.Equal(fire <= 5 ? 8f : 5.75f, Ball.rigidbody.velocity.magnitude, 3);
			Run("send Ball OnCollisionEnter LeftGrid", "frames 1");
			Assert.False(Ball.inFire);
		}
		// In a single-player match all six touches stay fire shots.
		Match(true);
		Run("press down", "frames 1");
		for (int fire = 1; fire <= 6; fire++)
		{
			Run("move Ball 1.5 1.5");
			Touch("PlayerRight");
			Assert.True(Ball.inFire);
			Run("send Ball OnCollisionEnter LeftGrid", "frames 1");
		}
	}

	[Fact]
	public void AFloorTouchScoresAndASetNeedsTwoPointsAhead()
	{
		Match(false);
		// FloorLeft gives Right the point and puts the ball, asleep, on the right start spot (2,
		// 2.5) with currentPlayerSide 1. The moved left player returns to (-2, 0.5).
		Run("move PlayerLeft -3 2");
		Score("FloorLeft");
		Assert.Equal(1, Right.points);
		Assert.Equal(new Vector3(2, 2.5f, 0), Ball.transform.position);
		Assert.Equal(1, Ball.currentPlayerSide);
		Assert.True(Ball.sleepping);
		Assert.Equal(new Vector3(-2, 0.5f, 0), Left.transform.position);
		Assert.Equal("referee", AudioSource.played.Last());
		Score("FloorRight");
		Assert.Equal(1, Left.points);
		Assert.Equal(-1, Ball.currentPlayerSide);
		// From 13 all, 14-13 plays on and 15-13 ends the set. The second match reaches 15-13 the
		// other way and ends too.
		Score("FloorLeft", 13);
		Score("FloorRight", 13);
		Assert.Equal(Lod2State.INGAME, Hud.state);
		Score("FloorLeft");
		Assert.Equal(Lod2State.INGAME, Hud.state);
		Score("FloorLeft");
		Assert.Equal(Lod2State.MULTIPLAYEREND, Hud.state);
		Match(false);
		Score("FloorRight", 13);
		Score("FloorLeft", 15);
		Assert.Equal(Lod2State.MULTIPLAYEREND, Hud.state);
	}

	[Fact]
	public void PauseByKeyOrResizeAndExitMatch()
	{
		Match(false);
		// F1 is held for one frame, then released for one, so GetKeyDown sees a single press.
		// Pausing sets timeScale to 0, which also stops FixedUpdate in Game.Frame.
		Run("press f1", "frames 1", "release f1", "frames 1");
		Assert.Equal(Lod2State.PAUSE, Hud.state);
		Assert.Equal(0, Time.timeScale);
		Run("press f1", "frames 1", "release f1", "frames 1");
		Assert.Equal(Lod2State.INGAME, Hud.state);
		Assert.Equal(1, Time.timeScale);
		// A window width of 1024 also pauses the match. From PAUSE, (400, 300) opens the exit
		// question, a second click there goes back, and (400, 240) answers yes.
		Run("screen 1024 600", "frames 1");
		Assert.Equal(Lod2State.PAUSE, Hud.state);
		Run("screen 800 600", "frames 1");
		Click(400, 300);
		Assert.Equal(Lod2State.EXIT, Hud.state);
		Click(400, 300);
		Assert.Equal(Lod2State.PAUSE, Hud.state);
		Click(400, 300);
		Click(400, 240);
		Assert.Equal(Lod2State.MAINMENU, Hud.state);
	}

	[Fact]
	public void MusicMutesByKeyInAMatchAndByToggleAnywhere()
	{
		Match(false);
		AudioSource music = Hud.musicAudioSource;
		// The m key mutes the music only in a match. The toggle at (778, 578), near the
		// bottom-right corner, works in the pause screen too.
		Run("press m", "frames 1", "release m");
		Assert.True(music.mute);
		Assert.True(Drawn("style=musicOff"));
		Click(778, 578);
		Assert.False(music.mute);
		Run("press f1", "frames 1", "release f1", "press m", "frames 1", "release m");
		Assert.False(music.mute);
		Click(778, 578);
		Assert.True(music.mute);
	}

	[Fact]
	public void TwoPlayerEndShowsSidesAndPlaysAgainOrExits()
	{
		Match(false);
		// Fifteen FloorRight points win for the left side. The result boxes are 200 wide at x 166
		// and 433, so their centres fall near 800/3 and 2 × 800/3.
		Score("FloorRight", 15);
		Run("frames 1");
		Assert.Equal(Lod2State.MULTIPLAYEREND, Hud.state);
		Assert.True(Drawn("Box (166, 150, 200, 100) \"\" style=youWin"));
		Assert.True(Drawn("Box (433, 150, 200, 100) \"\" style=youLose"));
		// (300, 340) plays again as two players with points reset, and (500, 340) exits to the
		// main menu.
		Click(300, 340);
		Assert.Equal(Lod2State.INGAME, Hud.state);
		Assert.False(Hud.inteligenceON);
		Assert.Equal(0, Left.points);
		Score("FloorLeft", 15);
		Run("frames 1");
		Assert.True(Drawn("Box (433, 150, 200, 100) \"\" style=youWin"));
		Click(500, 340);
		Assert.Equal(Lod2State.MAINMENU, Hud.state);
	}

	[Fact]
	public void SinglePlayerEndSubmitsANameToTheRanking()
	{
		// Clearing the kept ranking makes the next ranking screen fetch anew from the score
		// server, which must be reachable through the http_proxy setting.
		Rank.rankArray = null;
		Match(true);
		Score("FloorRight", 15);
		Run("frames 1");
		Assert.True(Drawn("style=youLoseTitle"));
		Match(true);
		Score("FloorLeft", 15);
		Score("FloorRight", 3);
		Run("frames 1");
		Assert.True(Drawn("style=youWinTitle"));
		Click(400, 350);
		// A name of only spaces and a tab is refused, so the screen stays on SINGLEPLAYEREND. The
		// tick count keeps the name apart from entries the server already holds.
		Run("type  \t ", "frames 1");
		Click(400, 350);
		Assert.Equal(Lod2State.SINGLEPLAYEREND, Hud.state);
		string name = "Tester " + System.Environment.TickCount % 100000 + " with a long name";
		Run("type " + name, "frames 1");
		Click(400, 350);
		Assert.Equal(Lod2State.RANKING, Hud.state);
		Run("frames 2");
		// Spaces become underscores and the name is cut to 20 characters, so "Tester 12345 with a
		// long name" is kept as Tester_12345_with_a_. The next drawn line holds the score as 15x3.
		string stored = name.Replace(" ", "_").Substring(0, 20);
		Assert.True(Drawn("\"" + stored + "\""), string.Join("\n", GUI.drawn));
		int row = GUI.drawn.IndexOf(GUI.drawn.First(line => line.Contains(stored)));
		Assert.Contains("\"15x3\"", GUI.drawn[row + 1]);
		UnityScript.Lang.Array shown = Rank.rankArray;
		// (300, 540) refreshes the ranking and replaces Rank.rankArray, and (500, 540) leaves for
		// the main menu.
		Click(300, 540);
		Assert.NotSame(shown, Rank.rankArray);
		Assert.True(Drawn(stored), string.Join("\n", GUI.drawn));
		Click(500, 540);
		Assert.Equal(Lod2State.MAINMENU, Hud.state);
		// For one frame the default proxy points at port 1 of the local host, so the fetch started
		// by the ranking button fails and "Loading Ranking..." shows. After the proxy is restored,
		// the stored name is listed again two frames later.
		System.Net.IWebProxy proxy = System.Net.Http.HttpClient.DefaultProxy;
		System.Net.Http.HttpClient.DefaultProxy = new System.Net.WebProxy("http://127.0.0.1:1");
		Click(400, 240);
		Run("frames 1");
		System.Net.Http.HttpClient.DefaultProxy = proxy;
		Assert.True(Drawn("Loading Ranking..."), string.Join("\n", GUI.drawn));
		Run("frames 2");
		Assert.True(Drawn(stored), string.Join("\n", GUI.drawn));
	}

	[Fact]
	public void TheComputerServesWaitsAndMeetsTheBall()
	{
		// After a FloorRight point, the left computer player has not jumped after 50 frames but
		// has jumped by frame 65.
		Match(true);
		Score("FloorRight");
		Run("move PlayerLeft -2.3 0.5", "frames 50");
		Assert.False(Left.keyU);
		Run("frames 15");
		Assert.True(Left.keyU);
		// After a FloorLeft point it walks left and stops by x -2.67. When the ball leaves the air
		// area at (-1, 3), it walks right without jumping, and a still ball at (-2, 2) makes it
		// jump.
		Score("FloorLeft");
		Run("frames 1");
		Assert.True(Left.keyL);
		Run("move PlayerLeft -2.67 0.5", "frames 1");
		Assert.False(Left.keyL || Left.keyR);
		Run("send Ball OnCollisionEnter RightGrid", "send Ball OnTriggerEnter AirArea", "move Ball -1 3", "send Ball OnTriggerExit AirArea", "frames 1");
		Assert.True(Left.keyR && !Left.keyU);
		Run("move Ball -2 2", "speed Ball 0 0", "frames 1");
		Assert.True(Left.keyU);
	}

	[Fact]
	public void TheFanJumpsForAboutASecondAfterAPoint()
	{
		// After a point, a fan on the floor gets an upward velocity of at most 2.1, and it gets
		// none 60 frames later or once it has left the floor. Zeroing the velocity first shows
		// only that frame's push.
		Match(false);
		Run("send Fan OnCollisionEnter FloorLeft");
		Score("FloorLeft");
		Run("speed Fan 0 0", "frames 1");
		Assert.InRange(Get<Rigidbody>("Fan").velocity.y, 0.0001f, 2.1f);
		Run("frames 60", "speed Fan 0 0", "frames 1");
		Assert.Equal(0, Get<Rigidbody>("Fan").velocity.y);
		Score("FloorLeft");
		Run("send Fan OnCollisionExit FloorLeft", "speed Fan 0 0", "frames 1");
		Assert.Equal(0, Get<Rigidbody>("Fan").velocity.y);
	}

	[Fact]
	public void CameraShadowAndSignFollowAndAnswerTheMouse()
	{
		// Ten frames bring the camera under 70 per cent of its starting gap to the ball plus
		// camera.distance. The shadow sits 2.5 below the ball, and the sign's mouse messages
		// retarget the camera and swap the sign's colour.
		Match(false);
		SmoothFollow2 camera = Get<SmoothFollow2>("Main Camera");
		Vector3 goal = Ball.transform.position + camera.distance;
		float before = (camera.transform.position - goal).magnitude;
		Run("frames 10");
		Assert.True((camera.transform.position - goal).magnitude < before * 0.7f);
		Assert.Equal(Ball.transform.position + new Vector3(0, -2.5f, 0), GameObject.Find("Shadow").transform.position);
		Run("send Sign OnMouseDown");
		Assert.Same(Right.transform, camera.target);
		Renderer sign = Get<Renderer>("Sign");
		Run("send Sign OnMouseEnter");
		Assert.Equal(Get<ChangeColorOnMouseOver>("Sign").mouseOverColor, sign.material.color);
		Run("send Sign OnMouseExit");
		Assert.Equal(new Color(1, 1, 1), sign.material.color);
	}
}
