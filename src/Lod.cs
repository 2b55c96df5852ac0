/*
 * Runs the game's screen flow as a Unity component: Update turns key presses into moves between
 * the help, begin, in-game, pause, win and ranking states, and OnGUI draws the matching
 * immediate-mode GUI for whichever state is current. Every state but INGAME sets Time.timeScale to
 * 0, so the match only advances while the score and fire display is shown. The left player is
 * driven either by keyboard or AI input components, and TurnInteligenceOn swaps them and restarts
 * the match. With AI on, the right player's result can be saved through Rank coroutines, after
 * which the ranking list is shown.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Lod : MonoBehaviour
{
	/// <summary>
	/// Indexed by digit value: the score display draws digits[tens] and digits[units], and
	/// digits[0] supplies the size of every digit image.
	/// </summary>
	public Texture2D[] digits;

	public Texture2D beachball;

	public Player playerLeft;

	public Player playerRight;

	public Ball ball;

	/// <summary>
	/// When true the left player is moved by PlayerInputIA, so the human plays the right side; this
	/// decides which result image counts as a win and whether the left fire icons are drawn.
	/// </summary>
	private bool inteligenceON;

	/// <summary>
	/// Read by both Update and OnGUI; any change made in one takes effect in the other on its next
	/// call.
	/// </summary>
	public LodState state;

	public Texture fireTexture;

	public Texture youWinTexture;

	public Texture youLoseTexture;

	public AudioSource soundAudioSource;

	public AudioSource musicAudioSource;

	public Texture textureMusic;

	public Texture textureMusicMute;

	public Texture textureSound;

	public Texture textureSoundMute;

	public bool muteMusic;

	/// <summary>
	/// Kept between OnGUI calls so the ranking list stays scrolled where the user left it.
	/// </summary>
	public Vector2 scrollPosition;

	private string yourName;

	/// <summary>
	/// False until PrepareInGameLod has filled the derived sizes; InGameLod checks it so that work
	/// runs once.
	/// </summary>
	private bool inGameOK;

	private int inGame_texw;

	private int inGame_texh;

	private float inGame_sizePoints;

	private float inGame_sizeBeachball;

	private int inGame_xleft;

	private int inGame_yleft;

	private int inGame_yright;

	private int inGame_fireSize;

	private float inGame_2_texw_sizePoints;

	private float inGame_texh_sizePoints;

	private float inGame_texw_sizePoints;

	/// <summary>
	/// The score and fire rectangles are built on first use, and a width of 0 (the default Rect)
	/// marks one that is not yet built.
	/// </summary>
	private Rect inGame_rectL0;

	private Rect inGame_rectL1;

	private Rect inGame_rectL2;

	private Rect[] inGame_rectL3;

	private Rect[] inGame_rectL4;

	private Rect inGame_rectR0;

	private Rect inGame_rectR1;

	private Rect inGame_rectR2;

	private Rect[] inGame_rectR3;

	private Rect[] inGame_rectR4;

	public Lod()
	{
		this.inteligenceON = true;
		// Start replaces this with HELP, so the game opens on the help screen.
		this.state = LodState.WIN;
		this.yourName = "<your name>";
		this.inGame_sizePoints = 0.75f;
		this.inGame_sizeBeachball = 0.4f;
		this.inGame_xleft = 10;
		this.inGame_yleft = 10;
		this.inGame_yright = this.inGame_yleft;
		this.inGame_fireSize = 30;
	}

	public virtual void Start()
	{
		// TurnInteligenceOn acts only when the value differs from the field, so passing the
		// field's own value leaves the input components and positions as they are.
		this.TurnInteligenceOn(this.inteligenceON);
		this.state = LodState.HELP;
	}

	public virtual void Update()
	{
		// Escape and Return both move forward from the menu-like screens, while in game Escape
		// pauses and pressing it again in PAUSE resumes.
		if (this.state == LodState.BEGIN)
		{
			if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Return))
			{
				this.state = LodState.INGAME;
			}
		}
		else if (this.state == LodState.INGAME)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				this.state = LodState.PAUSE;
			}
			if (Input.GetKeyDown(KeyCode.M))
			{
				this.muteMusic = !this.muteMusic;
			}
		}
		else if (this.state == LodState.PAUSE)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				this.state = LodState.INGAME;
			}
		}
		else if (this.state == LodState.HELP)
		{
			if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Return))
			{
				this.state = LodState.BEGIN;
			}
		}
		else if (this.state == LodState.WIN)
		{
			if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Return))
			{
				// Leaving the win screen starts a fresh match, so scores, players and ball are
				// reset before play resumes.
				this.playerLeft.ResetAll();
				this.playerRight.ResetAll();
				this.ball.ResetAll();
				this.state = LodState.INGAME;
			}
		}
		else if (this.state == LodState.RANKING && (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Return)))
		{
			this.state = LodState.BEGIN;
		}
		// Music plays only during a match; on every other screen it is muted whatever muteMusic
		// holds, and muteMusic is reapplied on return to INGAME.
		if (this.state != LodState.INGAME)
		{
			this.musicAudioSource.mute = true;
			return;
		}
		this.musicAudioSource.mute = this.muteMusic;
	}

	public virtual void OnGUI()
	{
		// OnGUI can run several times a frame; each pass sets the time scale for the current state
		// and draws only that state's screen.
		if (this.state == LodState.BEGIN)
		{
			Time.timeScale = 0f;
			this.BeginLod();
			return;
		}
		if (this.state == LodState.INGAME)
		{
			Time.timeScale = 1f;
			this.InGameLod();
			this.SoundLod();
			return;
		}
		if (this.state == LodState.PAUSE)
		{
			Time.timeScale = 0f;
			this.PauseLod();
			return;
		}
		if (this.state == LodState.HELP)
		{
			Time.timeScale = 0f;
			this.HelpLod();
			return;
		}
		if (this.state == LodState.WIN)
		{
			Time.timeScale = 0f;
			this.WinLod();
			return;
		}
		if (this.state == LodState.RANKING)
		{
			Time.timeScale = 0f;
			this.RankingLod();
			return;
		}
	}

	/// <summary>
	/// Swaps which of the left player's two input components is enabled and then resets both
	/// players and the ball, so switching AI always restarts the match.
	/// </summary>
	public virtual void TurnInteligenceOn(bool value)
	{
		if (value != this.inteligenceON)
		{
			if (value)
			{
				this.playerLeft.GetComponent<PlayerInputKeyBoard>().enabled = false;
				this.playerLeft.GetComponent<PlayerInputIA>().enabled = true;
				this.inteligenceON = true;
			}
			else
			{
				this.playerLeft.GetComponent<PlayerInputKeyBoard>().enabled = true;
				this.playerLeft.GetComponent<PlayerInputIA>().enabled = false;
				this.inteligenceON = false;
			}
			this.playerLeft.ResetAll();
			this.playerRight.ResetAll();
			this.ball.ResetAll();
		}
	}

	private void RankingLod()
	{
		int margin = 10;
		int buttonWidth = 100;
		int buttonHeight = 25;
		int listWidth = 400;
		int listHeight = 300;
		// Full-screen backdrop inset by margin (10 px) on every side, the same frame the other
		// menu screens draw.
		GUI.Box(new Rect(margin, margin, Screen.width - 2 * margin, Screen.height - 2 * margin), string.Empty);
		if (GUI.Button(new Rect((float)(Screen.width / 2 - buttonWidth / 2), (float)(margin * 3), (float)buttonWidth, (float)buttonHeight), "BACK"))
		{
			this.state = LodState.BEGIN;
		}
		// Example: with an 800 px wide screen the box starts at x = 400 - 200 - 5 = 195 and y = 30
		// + 25 + 10 - 5 = 60, and is 410 by 310, so it sits 10 px below the BACK button.
		Rect listRect = new Rect((float)(Screen.width / 2 - listWidth / 2 - margin / 2), (float)(margin * 3 + buttonHeight + margin - margin / 2), (float)(listWidth + margin), (float)(listHeight + margin));
		GUI.Box(listRect, string.Empty);
		// The outer box is padded by margin/2 on each side. Shifting the area right and down by the
		// same amount centres the scroll view inside it.
		listRect.x += (float)(margin / 2);
		listRect.y += (float)(margin / 2);
		GUILayout.BeginArea(listRect);
		this.scrollPosition = GUILayout.BeginScrollView(this.scrollPosition, GUILayout.Width(listWidth), GUILayout.Height(listHeight));
		// A null array means no ranking has been received yet, while an empty one means the list
		// was received and holds no entries.
		if (Rank.rankArray == null)
		{
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("Loading Ranking...");
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
		}
		else
		{
			if (Rank.rankArray.length == 0)
			{
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Label("Nobody ranked yet!");
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
			}
			else
			{
				for (int i = 0; i < Rank.rankArray.length; i++)
				{
					Rank entry = (Rank)Rank.rankArray[i];
					GUILayout.BeginHorizontal();
					// Rows are numbered from 1, and each score reads as the player's points, then
					// x, then the AI's points, the order used when the entry is saved.
					GUILayout.Label(string.Empty + (i + 1), GUILayout.Width(20f));
					GUILayout.FlexibleSpace();
					GUILayout.Label(entry.name, GUILayout.Width(250f));
					GUILayout.FlexibleSpace();
					GUILayout.Label(string.Empty + entry.playerPoints + "x" + entry.aiPoints, GUILayout.Width(50f));
					GUILayout.EndHorizontal();
				}
			}
		}
		GUILayout.EndScrollView();
		GUILayout.EndArea();
		// Loading begins after the GUI area is closed and only while no array exists and
		// Rank.rankLoading is false.
		if (Rank.rankArray == null && !Rank.rankLoading)
		{
			StartCoroutine(Rank.LoadRanking());
		}
	}

	private void WinLod()
	{
		// The final score stays drawn under the result screen.
		this.InGameLod();
		int margin = 10;
		GUI.Box(new Rect(margin, margin, Screen.width - 2 * margin, Screen.height - 2 * margin), string.Empty);
		int buttonWidth = 100;
		int buttonHeight = 25;
		if (GUI.Button(new Rect((float)(Screen.width / 2 - buttonWidth / 2), (float)(Screen.height / 2 - buttonHeight / 2) + 0f * (float)buttonHeight, (float)buttonWidth, (float)buttonHeight), "PLAY AGAIN"))
		{
			this.playerLeft.ResetAll();
			this.playerRight.ResetAll();
			this.ball.ResetAll();
			this.state = LodState.INGAME;
		}
		int resultSize = 100;
		int nameWidth = 150;
		int nameHeight = 25;
		// With AI on, the human is the right player, so a lower left score means the human won;
		// the result, name field and SAVE button sit in the right half.
		if (this.inteligenceON)
		{
			int side = 1;
			if (this.playerLeft.points < this.playerRight.points)
			{
				// side 1 centres the image at Screen.width/4 + Screen.width/2; for an 800 px
				// screen that is x 600, so the 100 px image starts at 550.
				GUI.DrawTexture(new Rect((float)(side * Screen.width / 4 + Screen.width / 2 - resultSize / 2), (float)(Screen.height / 2 - resultSize / 2), (float)resultSize, (float)resultSize), this.youWinTexture);
			}
			else
			{
				GUI.DrawTexture(new Rect((float)(side * Screen.width / 4 + Screen.width / 2 - resultSize / 2), (float)(Screen.height / 2 - resultSize / 2), (float)resultSize, (float)resultSize), this.youLoseTexture);
			}
			this.yourName = GUI.TextField(new Rect((float)(side * Screen.width / 4 + Screen.width / 2 - nameWidth / 2), (float)(Screen.height / 2 - nameHeight / 2 + resultSize / 2 + margin), (float)nameWidth, (float)nameHeight), this.yourName);
			// While a save is pending, a checked toggle takes the SAVE button's place so it cannot
			// be pressed again, and the method returns.
			if (Rank.addRankWaiting)
			{
				GUI.Toggle(new Rect((float)(side * Screen.width / 4 + Screen.width / 2 - buttonWidth / 2), (float)(Screen.height / 2 - buttonHeight / 2 + resultSize / 2 + margin + nameHeight + margin), (float)buttonWidth, (float)buttonHeight), true, "SAVE");
				return;
			}
			if (GUI.Button(new Rect((float)(side * Screen.width / 4 + Screen.width / 2 - buttonWidth / 2), (float)(Screen.height / 2 - buttonHeight / 2 + resultSize / 2 + margin + nameHeight + margin), (float)buttonWidth, (float)buttonHeight), "SAVE"))
			{
				// Spaces in the name become underscores and tabs are removed before the entry is
				// built with the right player's points first and the left (AI) player's points
				// second.
				StartCoroutine(Rank.AddRank(new Rank(this.yourName.Replace(" ", "_").Replace("\t", string.Empty), this.playerRight.points, this.playerLeft.points)));
				this.playerLeft.ResetAll();
				this.playerRight.ResetAll();
				this.ball.ResetAll();
				this.state = LodState.RANKING;
				return;
			}
		}
		else
		{
			// Without AI there is no saved result: side -1 puts the win image over the left half
			// (centre Screen.width/4) when left scored more, and a tie puts it on the right.
			int side = ((this.playerLeft.points <= this.playerRight.points) ? 1 : -1);
			GUI.DrawTexture(new Rect((float)(side * Screen.width / 4 + Screen.width / 2 - resultSize / 2), (float)(Screen.height / 2 - resultSize / 2), (float)resultSize, (float)resultSize), this.youWinTexture);
		}
	}

	private void HelpLod()
	{
		int margin = 10;
		int top = Screen.height / 2 - 50;
		int buttonWidth = 100;
		int buttonHeight = 25;
		int textWidth = 200;
		int lineHeight = 15;
		GUI.Box(new Rect(margin, margin, Screen.width - 2 * margin, Screen.height - 2 * margin), string.Empty);
		// Backing panel for the text, wider than the labels by half their width and eleven lines
		// tall, starting just below the CONTINUE button.
		GUI.Box(new Rect(Screen.width / 2 - textWidth / 2 - textWidth / 4, top - buttonHeight / 2 + 1.5f * buttonHeight + 0f * lineHeight, textWidth + textWidth / 2, lineHeight * 11), string.Empty);
		if (GUI.Button(new Rect((float)(Screen.width / 2 - buttonWidth / 2), (float)(top - buttonHeight / 2) + 0f * (float)buttonHeight, (float)buttonWidth, (float)buttonHeight), "CONTINUE"))
		{
			this.state = LodState.BEGIN;
		}
		// Each label is drawn twice, one pixel apart horizontally, which thickens the text.
		int[] offsets = new int[] { 0, 1 };
		for (int i = 0; i < offsets.Length; i++)
		{
			GUI.Label(new Rect((float)(offsets[i] + Screen.width / 2 - textWidth / 2), (float)(top - buttonHeight / 2) + 1.5f * (float)buttonHeight + 0f * (float)lineHeight, (float)textWidth, (float)buttonHeight), "How to play:");
			GUI.Label(new Rect((float)(offsets[i] + Screen.width / 2 - textWidth / 2), (float)(top - buttonHeight / 2) + 1.5f * (float)buttonHeight + 1f * (float)lineHeight, (float)textWidth, (float)buttonHeight), "      Blue Player: AWD to move");
			GUI.Label(new Rect((float)(offsets[i] + Screen.width / 2 - textWidth / 2), (float)(top - buttonHeight / 2) + 1.5f * (float)buttonHeight + 2f * (float)lineHeight, (float)textWidth, (float)buttonHeight), "                         S to fire");
			GUI.Label(new Rect((float)(offsets[i] + Screen.width / 2 - textWidth / 2), (float)(top - buttonHeight / 2) + 1.5f * (float)buttonHeight + 3f * (float)lineHeight, (float)textWidth, (float)buttonHeight), "      Red Player: Arrows to move");
			GUI.Label(new Rect((float)(offsets[i] + Screen.width / 2 - textWidth / 2), (float)(top - buttonHeight / 2) + 1.5f * (float)buttonHeight + 4f * (float)lineHeight, (float)textWidth, (float)buttonHeight), "                        Down to fire");
			GUI.Label(new Rect((float)(offsets[i] + Screen.width / 2 - textWidth / 2), (float)(top - buttonHeight / 2) + 1.5f * (float)buttonHeight + 5f * (float)lineHeight, (float)textWidth, (float)buttonHeight), "      Esc do pause");
			GUI.Label(new Rect((float)(offsets[i] + Screen.width / 2 - textWidth / 2), (float)(top - buttonHeight / 2) + 1.5f * (float)buttonHeight + 6f * (float)lineHeight, (float)textWidth, (float)buttonHeight), "      M to switch music");
			// The per-set and per-point limits are read from Ball and Player, so this text follows
			// those values.
			GUI.Label(new Rect((float)(offsets[i] + Screen.width / 2 - textWidth / 2), (float)(top - buttonHeight / 2) + 1.5f * (float)buttonHeight + 7f * (float)lineHeight, (float)textWidth, (float)buttonHeight), "      " + Ball.SET_POINTS + " points per set");
			GUI.Label(new Rect((float)(offsets[i] + Screen.width / 2 - textWidth / 2), (float)(top - buttonHeight / 2) + 1.5f * (float)buttonHeight + 8f * (float)lineHeight, (float)textWidth, (float)buttonHeight), "      " + Player.MAX_FIRES + " fires per point");
			GUI.Label(new Rect((float)(offsets[i] + Screen.width / 2 - textWidth / 2), (float)(top - buttonHeight / 2) + 1.5f * (float)buttonHeight + 9f * (float)lineHeight, (float)textWidth, (float)buttonHeight), "      Unlimited fires against AI");
		}
	}

	private void BeginLod()
	{
		int margin = 10;
		GUI.Box(new Rect(margin, margin, Screen.width - 2 * margin, Screen.height - 2 * margin), string.Empty);
		int buttonWidth = 100;
		int buttonHeight = 25;
		if (GUI.Button(new Rect((float)(Screen.width / 2 - buttonWidth / 2), (float)(Screen.height / 2 - buttonHeight / 2) + 0f * (float)buttonHeight, (float)buttonWidth, (float)buttonHeight), "START"))
		{
			this.state = LodState.INGAME;
		}
		// The label names the action a click performs, so it reads OFF while AI is on.
		if (GUI.Button(new Rect((float)(Screen.width / 2 - buttonWidth / 2), (float)(Screen.height / 2 - buttonHeight / 2) + 1.5f * (float)buttonHeight, (float)buttonWidth, (float)buttonHeight), "TURN " + (!this.inteligenceON ? "ON" : "OFF") + " AI"))
		{
			this.TurnInteligenceOn(!this.inteligenceON);
		}
		if (GUI.Button(new Rect((float)(Screen.width / 2 - buttonWidth / 2), (float)(Screen.height / 2 - buttonHeight / 2) + 3f * (float)buttonHeight, (float)buttonWidth, (float)buttonHeight), "RANKING"))
		{
			this.state = LodState.RANKING;
		}
	}

	private void PauseLod()
	{
		this.InGameLod();
		int margin = 10;
		GUI.Box(new Rect(margin, margin, Screen.width - 2 * margin, Screen.height - 2 * margin), string.Empty);
		int buttonWidth = 100;
		int buttonHeight = 25;
		if (GUI.Button(new Rect((float)(Screen.width / 2 - buttonWidth / 2), (float)(Screen.height / 2 - buttonHeight / 2) + 0f * (float)buttonHeight, (float)buttonWidth, (float)buttonHeight), "CONTINUE"))
		{
			this.state = LodState.INGAME;
		}
		// BACK only returns the players and ball to their start positions; scores are kept and the
		// game stays paused.
		if (GUI.Button(new Rect((float)(Screen.width / 2 - buttonWidth / 2), (float)(Screen.height / 2 - buttonHeight / 2) + 1.5f * (float)buttonHeight, (float)buttonWidth, (float)buttonHeight), "BACK"))
		{
			this.playerLeft.ResetPosition();
			this.playerRight.ResetPosition();
			this.ball.ResetPosition();
		}
		// RESET clears the whole match and goes back to the start menu.
		if (GUI.Button(new Rect((float)(Screen.width / 2 - buttonWidth / 2), (float)(Screen.height / 2 - buttonHeight / 2) + 3f * (float)buttonHeight, (float)buttonWidth, (float)buttonHeight), "RESET"))
		{
			this.playerLeft.ResetAll();
			this.playerRight.ResetAll();
			this.ball.ResetAll();
			this.state = LodState.BEGIN;
		}
		if (GUI.Button(new Rect((float)(Screen.width / 2 - buttonWidth / 2), (float)(Screen.height / 2 - buttonHeight / 2) + 4.5f * (float)buttonHeight, (float)buttonWidth, (float)buttonHeight), "TURN " + (!this.inteligenceON ? "ON" : "OFF") + " AI"))
		{
			this.TurnInteligenceOn(!this.inteligenceON);
		}
	}

	private void PrepareInGameLod()
	{
		this.inGameOK = false;
		// Every digit is sized from the first digit image, scaled by 0.75: a 64 by 80 image gives
		// 48 by 60 per digit and a 96 wide two-digit box.
		this.inGame_texw = this.digits[0].width;
		this.inGame_texh = this.digits[0].height;
		this.inGame_sizePoints = 0.75f;
		this.inGame_sizeBeachball = 0.4f;
		this.inGame_xleft = 10;
		this.inGame_yleft = 10;
		this.inGame_yright = this.inGame_yleft;
		this.inGame_fireSize = 30;
		this.inGame_2_texw_sizePoints = (float)(2 * this.inGame_texw) * this.inGame_sizePoints;
		this.inGame_texh_sizePoints = (float)this.inGame_texh * this.inGame_sizePoints;
		this.inGame_texw_sizePoints = (float)this.inGame_texw * this.inGame_sizePoints;
		this.inGameOK = true;
	}

	private void InGameLod()
	{
		if (!this.inGameOK)
		{
			this.PrepareInGameLod();
		}
		int leftPoints = this.playerLeft.points;
		int rightPoints = this.playerRight.points;
		// Recomputed each call from Screen.width, so the right score stays 10 px from the right
		// edge when the window size changes.
		float rightX = (float)(Screen.width - this.inGame_xleft) - this.inGame_2_texw_sizePoints;
		// Example: 12 points gives tens 1 and units 2, drawn in the left and right halves of the
		// two-digit box.
		int leftTens = leftPoints / 10;
		int leftUnits = leftPoints % 10;
		if (this.inGame_rectL0.width == 0f)
		{
			this.inGame_rectL0 = new Rect((float)this.inGame_xleft, (float)this.inGame_yleft, this.inGame_2_texw_sizePoints, this.inGame_texh_sizePoints);
		}
		if (this.inGame_rectL1.width == 0f)
		{
			this.inGame_rectL1 = new Rect((float)this.inGame_xleft, (float)this.inGame_yleft, this.inGame_texw_sizePoints, this.inGame_texh_sizePoints);
		}
		if (this.inGame_rectL2.width == 0f)
		{
			this.inGame_rectL2 = new Rect((float)this.inGame_xleft + this.inGame_texw_sizePoints, (float)this.inGame_yleft, this.inGame_texw_sizePoints, this.inGame_texh_sizePoints);
		}
		if (this.inGame_rectL3 == null)
		{
			this.inGame_rectL3 = new Rect[5];
		}
		if (this.inGame_rectL4 == null)
		{
			this.inGame_rectL4 = new Rect[5];
		}
		GUI.Box(this.inGame_rectL0, string.Empty);
		GUI.DrawTexture(this.inGame_rectL1, this.digits[leftTens]);
		GUI.DrawTexture(this.inGame_rectL2, this.digits[leftUnits]);
		// Left fire icons appear only when a human plays the left side; against AI they are
		// hidden.
		if (!this.inteligenceON)
		{
			// One icon per fire still available, that is MAX_FIRES minus fires used.
			for (int i = 0; i < Player.MAX_FIRES - this.playerLeft.fireCount; i++)
			{
				// Icons run rightwards from the left margin with a 5 px gap: icon 2 starts at 10 +
				// 2*30 + 2*5 = 80.
				this.inGame_rectL3[i].x = (float)(this.inGame_xleft + i * this.inGame_fireSize + 5 * i);
				if (this.inGame_rectL3[i].width == 0f)
				{
					// Icons sit in a row 5 px below the score box.
					this.inGame_rectL3[i].y = (float)this.inGame_yleft + this.inGame_texh_sizePoints + 5f;
					this.inGame_rectL3[i].width = (float)this.inGame_fireSize;
					this.inGame_rectL3[i].height = (float)this.inGame_fireSize;
				}
				this.inGame_rectL4[i].x = (float)(this.inGame_xleft + i * this.inGame_fireSize + 5 * i);
				if (this.inGame_rectL4[i].width == 0f)
				{
					this.inGame_rectL4[i].y = (float)this.inGame_yleft + this.inGame_texh_sizePoints + 5f;
					this.inGame_rectL4[i].width = (float)this.inGame_fireSize;
					this.inGame_rectL4[i].height = (float)this.inGame_fireSize;
				}
				GUI.Box(this.inGame_rectL3[i], string.Empty);
				GUI.DrawTexture(this.inGame_rectL4[i], this.fireTexture);
			}
		}
		int rightTens = rightPoints / 10;
		int rightUnits = rightPoints % 10;
		if (this.inGame_rectR0.width == 0f)
		{
			this.inGame_rectR0 = new Rect(rightX, (float)this.inGame_yright, this.inGame_2_texw_sizePoints, this.inGame_texh_sizePoints);
		}
		if (this.inGame_rectR1.width == 0f)
		{
			this.inGame_rectR1 = new Rect(rightX, (float)this.inGame_yright, this.inGame_texw_sizePoints, this.inGame_texh_sizePoints);
		}
		if (this.inGame_rectR2.width == 0f)
		{
			this.inGame_rectR2 = new Rect(rightX + this.inGame_texw_sizePoints, (float)this.inGame_yright, this.inGame_texw_sizePoints, this.inGame_texh_sizePoints);
		}
		// Unlike the left side, the right rectangles are built once but have x refreshed each
		// call, because rightX depends on the current screen width.
		this.inGame_rectR0.x = rightX;
		this.inGame_rectR1.x = rightX;
		this.inGame_rectR2.x = rightX + this.inGame_texw_sizePoints;
		if (this.inGame_rectR3 == null)
		{
			this.inGame_rectR3 = new Rect[6];
		}
		if (this.inGame_rectR4 == null)
		{
			this.inGame_rectR4 = new Rect[6];
		}
		GUI.Box(this.inGame_rectR0, string.Empty);
		GUI.DrawTexture(this.inGame_rectR1, this.digits[rightTens]);
		GUI.DrawTexture(this.inGame_rectR2, this.digits[rightUnits]);
		for (int i = 0; i < Player.MAX_FIRES - this.playerRight.fireCount; i++)
		{
			// Right icons are right-aligned with the score box and grow leftwards: icon 0 ends at
			// the box's right edge and each next one starts 35 px further left.
			this.inGame_rectR3[i].x = rightX + this.inGame_2_texw_sizePoints - (float)this.inGame_fireSize - (float)i * (float)this.inGame_fireSize - 5f * (float)i;
			if (this.inGame_rectR3[i].width == 0f)
			{
				this.inGame_rectR3[i].y = (float)this.inGame_yleft + this.inGame_texh_sizePoints + 5f;
				this.inGame_rectR3[i].width = (float)this.inGame_fireSize;
				this.inGame_rectR3[i].height = (float)this.inGame_fireSize;
			}
			this.inGame_rectR4[i].x = rightX + this.inGame_2_texw_sizePoints - (float)this.inGame_fireSize - (float)i * (float)this.inGame_fireSize - 5f * (float)i;
			if (this.inGame_rectR4[i].width == 0f)
			{
				this.inGame_rectR4[i].y = (float)this.inGame_yleft + this.inGame_texh_sizePoints + 5f;
				this.inGame_rectR4[i].width = (float)this.inGame_fireSize;
				this.inGame_rectR4[i].height = (float)this.inGame_fireSize;
			}
			GUI.Box(this.inGame_rectR3[i], string.Empty);
			GUI.DrawTexture(this.inGame_rectR4[i], this.fireTexture);
		}
	}

	private void SoundLod()
	{
		if (this.muteMusic)
		{
			// Both music images use textureMusic's size, placed 5 px in from the bottom-right
			// corner; the image shown is the current state and a click flips it.
			if (GUI.Button(new Rect((float)(Screen.width - this.textureMusic.width - 5), (float)(Screen.height - this.textureMusic.height - 5), (float)this.textureMusic.width, (float)this.textureMusic.height), this.textureMusicMute))
			{
				this.muteMusic = false;
			}
		}
		else if (GUI.Button(new Rect((float)(Screen.width - this.textureMusic.width - 5), (float)(Screen.height - this.textureMusic.height - 5), (float)this.textureMusic.width, (float)this.textureMusic.height), this.textureMusic))
		{
			this.muteMusic = true;
		}
		// Applied at once so a click mutes or unmutes in the same GUI pass, ahead of the next
		// Update.
		this.musicAudioSource.mute = this.muteMusic;
	}
}
