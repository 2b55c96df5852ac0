/*
 * Runs a game's whole screen flow, from the start menu through the match HUD, pause, help,
 * credits, end-of-match and online ranking screens, as one state machine held in the state field.
 * Update reads the keyboard and window size and may switch between INGAME and PAUSE, while OnGUI
 * picks one Draw method per state and also sets the time scale. Button handlers inside the Draw
 * methods change state and lastState, and the next GUI pass draws the new screen. StartMatch
 * configures the players and ball for a new match, and the Rank statics hold the ranking list that
 * the ranking and submit screens read and reset.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class Lod2 : MonoBehaviour{
	public GUISkin skin;
	public Ball ball;
	public bool inteligenceON;
	public AudioSource soundAudioSource;
	public AudioSource musicAudioSource;
	/// <summary>
	/// Current screen; OnGUI draws the screen for this value and the button handlers reassign it.
	/// </summary>
	public Lod2State state;
	/// <summary>
	/// Screen to return to when Back is pressed; DrawBack swaps it with state, so Back only goes
	/// one step back.
	/// </summary>
	public Lod2State lastState;

	
	/// <summary>
	/// Each style below is filled in Start from a fixed slot of the skin's custom style array, and
	/// every Draw method sizes its rect from the style's normal background texture.
	/// </summary>
	private GUIStyle styleBeachBallBig;
	private GUIStyle styleBeachBallSmall;
	private GUIStyle styleCancel;
	private GUIStyle styleBack;
	private GUIStyle styleContinue;
	private GUIStyle styleCredits;
	private GUIStyle styleCreditsTitle;
	private GUIStyle styleStart;
	private GUIStyle styleBackground;
	private GUIStyle stylePlay;
	private GUIStyle styleRanking;
	private GUIStyle styleHelp;
	private GUIStyle styleSingleplayer;
	private GUIStyle styleMultiplayer;
	private GUIStyle styleHelpTitle;
	private GUIStyle styleHelpContent1;
	private GUIStyle styleHelpContent2;
	private GUIStyle styleHelpContent3;
	/// <summary>
	/// The three help page styles in page order, so DrawHelpContent can pick page n at slot n - 1.
	/// </summary>
	private GUIStyle[] styleHelpContents;
	private GUIStyle styleLeft;
	private GUIStyle styleRight;
	private GUIStyle styleDevelopedBy;
	private GUIStyle styleRankingTitle;
	private GUIStyle styleLoading;
	private GUIStyle styleRankingScroll;
	private GUIStyle styleRankingScrollLabel;
	private GUIStyle styleRefresh;
	private GUIStyle styleFireBall;
	private GUIStyle stylePlacarBlue;
	private GUIStyle stylePlacarRed;
	private GUIStyle stylePlacarLabel;
	private GUIStyle styleMusicOn;
	private GUIStyle styleMusicOff;
	private GUIStyle stylePauseTitle;
	private GUIStyle stylePauseBackground;
	private GUIStyle styleExitMatch;
	private GUIStyle styleExitMatchQuestion;
	private GUIStyle styleYes;
	private GUIStyle styleYouWin;
	private GUIStyle styleYouLose;
	private GUIStyle stylePlayAgain;
	private GUIStyle styleExit;
	private GUIStyle styleYouWinTitle;
	private GUIStyle styleYouLoseTitle;
	private GUIStyle styleSubmitScore;
	/// <summary>
	/// Last seen Screen.width; Update compares against it to detect a window resize.
	/// </summary>
	private int currentWidth;
	/// <summary>
	/// Text typed on the single-player end screen; it starts as the placeholder that
	/// DrawSubmitScore refuses to submit.
	/// </summary>
	private String screenSingleplayerEndName;
	/// <summary>
	/// Scroll offset of the ranking list, kept across GUI passes so the list stays scrolled.
	/// </summary>
	private Vector2 screenRankingScrollPosition;
	public Lod2(){
		this.state = Lod2State.START;
		this.screenSingleplayerEndName = "your name";
	}
	
	/// <summary>
	/// Reads the styles by position, so the skin's custom style array must hold at least 44 entries
	/// in exactly this order; a reordered skin silently swaps the graphics of buttons and titles.
	/// </summary>
	public virtual void Start(){
		currentWidth = Screen.width;
		styleBeachBallBig = (skin.customStyles[0] as GUIStyle);
		styleBeachBallSmall = (skin.customStyles[1] as GUIStyle);
		styleCancel = (skin.customStyles[2] as GUIStyle);
		styleBack = (skin.customStyles[3] as GUIStyle);
		styleContinue = (skin.customStyles[4] as GUIStyle);
		styleCredits = (skin.customStyles[5] as GUIStyle);
		styleCreditsTitle = (skin.customStyles[6] as GUIStyle);
		styleStart = (skin.customStyles[7] as GUIStyle);
		styleBackground = (skin.customStyles[8] as GUIStyle);
		stylePlay = (skin.customStyles[9] as GUIStyle);
		styleRanking = (skin.customStyles[10] as GUIStyle);
		styleHelp = (skin.customStyles[11] as GUIStyle);
		styleSingleplayer = (skin.customStyles[12] as GUIStyle);
		styleMultiplayer = (skin.customStyles[13] as GUIStyle);
		styleHelpTitle = (skin.customStyles[14] as GUIStyle);
		styleHelpContent1 = (skin.customStyles[15] as GUIStyle);
		styleHelpContent2 = (skin.customStyles[16] as GUIStyle);
		styleHelpContent3 = (skin.customStyles[17] as GUIStyle);
		styleHelpContents = new GUIStyle[]{styleHelpContent1,styleHelpContent2,styleHelpContent3};
		styleLeft = (skin.customStyles[18] as GUIStyle);
		styleRight = (skin.customStyles[19] as GUIStyle);
		styleDevelopedBy = (skin.customStyles[20] as GUIStyle);
		styleRankingTitle = (skin.customStyles[21] as GUIStyle);
		styleLoading = (skin.customStyles[22] as GUIStyle);
		styleRankingScroll = (skin.customStyles[23] as GUIStyle);
		styleRankingScrollLabel = (skin.customStyles[24] as GUIStyle);
		styleRefresh = (skin.customStyles[25] as GUIStyle);
		styleFireBall = (skin.customStyles[26] as GUIStyle);
		stylePlacarBlue = (skin.customStyles[27] as GUIStyle);
		stylePlacarRed = (skin.customStyles[28] as GUIStyle);
		stylePlacarLabel = (skin.customStyles[29] as GUIStyle);
		styleMusicOn = (skin.customStyles[30] as GUIStyle);
		styleMusicOff = (skin.customStyles[31] as GUIStyle);
		stylePauseTitle = (skin.customStyles[32] as GUIStyle);
		stylePauseBackground = (skin.customStyles[33] as GUIStyle);
		styleExitMatch = (skin.customStyles[34] as GUIStyle);
		styleExitMatchQuestion = (skin.customStyles[35] as GUIStyle);
		styleYes = (skin.customStyles[36] as GUIStyle);
		styleYouWin = (skin.customStyles[37] as GUIStyle);
		styleYouLose = (skin.customStyles[38] as GUIStyle);
		stylePlayAgain = (skin.customStyles[39] as GUIStyle);
		styleExit = (skin.customStyles[40] as GUIStyle);
		styleYouWinTitle = (skin.customStyles[41] as GUIStyle);
		styleYouLoseTitle = (skin.customStyles[42] as GUIStyle);
		styleSubmitScore = (skin.customStyles[43] as GUIStyle);
	}
	
	/// <summary>
	/// A width change only forces PAUSE and skips the key checks for that frame; after that, F1
	/// toggles between INGAME and PAUSE and M mutes music, but only during a match.
	/// </summary>
	public virtual void Update(){
		if (currentWidth != Screen.width){
			currentWidth = Screen.width;
			this.state = Lod2State.PAUSE;
		}
		else{
			if (this.state == Lod2State.INGAME){
				if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.F1)){
					this.state = Lod2State.PAUSE;
				}
				if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.M)){
					this.musicAudioSource.mute = !this.musicAudioSource.mute;
				}
			}
			else if (this.state == Lod2State.PAUSE){
				if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.F1)){
					this.state = Lod2State.INGAME;
				}
			}
		}
	}
	/// <summary>
	/// Time is frozen on every GUI pass and set back to 1 only while a match is shown, so menus,
	/// pause and end screens all stop the game simulation.
	/// </summary>
	public virtual void OnGUI(){
		UnityEngine.Time.timeScale = 0;
		if (state == Lod2State.INGAME){
			UnityEngine.Time.timeScale = 1;
			DrawScreenInGame();
		}
		
		else if (state == Lod2State.START){
			DrawScreenStart();
		}
		else if (state == Lod2State.MAINMENU){
			DrawScreenMainMenu();
		}
		else if (state == Lod2State.PLAY){
			DrawScreenPlay();
		}
		else if (state == Lod2State.RANKING){
			DrawScreenRanking();
		}
		else if (state == Lod2State.HELP1){
			DrawScreenHelp(1);
		}
		else if (state == Lod2State.HELP2){
			DrawScreenHelp(2);
		}
		else if (state == Lod2State.HELP3){
			DrawScreenHelp(3);
		}
		else if (state == Lod2State.CREDITS){
			DrawScreenCredits();
		}
		
		else if (state == Lod2State.PAUSE){
			DrawScreenPause();
		}
		else if (state == Lod2State.EXIT){
			DrawScreenExitMatch();
		}
		else if (state == Lod2State.MULTIPLAYEREND){
			DrawScreenMultiplayerEnd();
		}
		else if (state == Lod2State.SINGLEPLAYEREND){
			DrawScreenSingleplayerEnd();
		}
		// Drawn after the chosen screen on every state, so the music button sits on top of each
		// screen.
		DrawMusicToggle();
	}
	
	/// <summary>
	/// With inteligence true the left player is driven by PlayerInputIA and its keyboard input is
	/// turned off; with false it goes the other way. Both players and the ball are reset before the
	/// referee is played, so each match starts from a clean score.
	/// </summary>
	public virtual void StartMatch(bool inteligence){
		this.inteligenceON = inteligence;
		if (this.inteligenceON){
			ball.playerLeft.GetComponent<PlayerInputKeyBoard>().enabled = false;
			ball.playerLeft.GetComponent<PlayerInputIA>().enabled = true;
		}
		else{
			ball.playerLeft.GetComponent<PlayerInputKeyBoard>().enabled = true;
			ball.playerLeft.GetComponent<PlayerInputIA>().enabled = false;
		}
		ball.playerLeft.ResetAll();
		ball.playerRight.ResetAll();
		ball.ResetAll();
		ball.PlayReferee();
	}
	/// <summary>
	/// Centres horizontally on x and keeps y as the top edge. tex.width / 2 is integer division, so
	/// a 101 px texture at x = 400 starts at 350.
	/// </summary>
	public virtual Rect GetCenterXRect(Texture tex, float x, float y){
		return new Rect((float) (x - tex.width / 2), y, (float) tex.width, (float) tex.height);
	}
	/// <summary>
	/// Centres vertically on y and keeps x as the left edge, using the same integer halving as
	/// GetCenterXRect.
	/// </summary>
	public virtual Rect GetCenterYRect(Texture tex, float x, float y){
		return new Rect(x, (float) (y - tex.height / 2), (float) tex.width, (float) tex.height);
	}
	public virtual Rect GetCenterXYRect(Texture tex, float x, float y){
		return new Rect((float) (x - tex.width / 2), (float) (y - tex.height / 2), (float) tex.width, (float) tex.height);
	}
	/// <summary>
	/// Items are stacked downward from under the small ball, one title-height per row: title, name
	/// field, submit button, then Play Again and Exit.
	/// </summary>
	public virtual void DrawScreenSingleplayerEnd(){
		DrawBackground();
		DrawBeachBallSmall();
		int beachBallSmallHeight = styleBeachBallSmall.normal.background.height;
		int youWinTitleHeight = styleYouWinTitle.normal.background.height;
		DrawPlacarLeft(beachBallSmallHeight);
		DrawPlacarRight(beachBallSmallHeight);
		// The right player is the human in single player, since StartMatch(true) hands the left
		// player to the AI; a tie fails this test and shows the lose title.
		if (ball.playerRight.points > ball.playerLeft.points){
			DrawYouWinTitle(beachBallSmallHeight + youWinTitleHeight * 0);
		}
		else{
			DrawYouLoseTitle(beachBallSmallHeight + youWinTitleHeight * 0);
		}
		DrawNameTextField(beachBallSmallHeight + youWinTitleHeight * 1);
		DrawSubmitScore(beachBallSmallHeight + youWinTitleHeight * 2);
		DrawPlayAgainAndExit(beachBallSmallHeight + youWinTitleHeight * 3);
	}
	/// <summary>
	/// Submits only when the name still has characters after removing spaces and tabs and is not
	/// the placeholder. Before sending, spaces become underscores and tabs are dropped, so "my
	/// name" is sent as "my_name".
	/// </summary>
	public virtual void DrawSubmitScore(float y){
		Rect rectSubmitScore = GetCenterXRect((Texture) styleSubmitScore.normal.background, (float) (Screen.width / 2), y);
		if (GUI.Button(rectSubmitScore, String.Empty, styleSubmitScore)){
			if (!screenSingleplayerEndName.Replace(" ", String.Empty).Replace("\t", String.Empty).Equals(String.Empty) && !screenSingleplayerEndName.Equals("your name")){
				// Clearing the cached list makes the ranking screen show its loading text and
				// fetch a fresh list that can include the new entry.
				Rank.rankArray = null;
				// Passes the right (human) player's points first and the left player's points
				// second.
				StartCoroutine(Rank.AddRank(new Rank(screenSingleplayerEndName.Replace(" ", "_").Replace("\t", String.Empty), ball.playerRight.points, ball.playerLeft.points)));
				lastState = Lod2State.PLAY;
				state = Lod2State.RANKING;
			}
		}
	}
	public virtual void DrawNameTextField(float y){
		int width = 300;
		int height = 30;
		// The 300 x 30 field is centred and shifted down by 71 - 30 = 41 px, so its bottom edge
		// sits 71 px below y.
		Rect rectNameTextField = new Rect((float) (Screen.width / 2 - width / 2), y + (71 - height), (float) width, (float) height);
		// Setting the skin makes the text field use the skin's default text field look instead of
		// Unity's built-in one; input is capped at 20 characters.
		GUI.skin = skin;
		screenSingleplayerEndName = GUI.TextField(rectNameTextField, screenSingleplayerEndName, 20);
	}
	public virtual void DrawYouWinTitle(float y){
		Rect rectYouWinTitle = GetCenterXRect((Texture) styleYouWinTitle.normal.background, (float) (Screen.width / 2), y);
		GUI.Box(rectYouWinTitle, String.Empty, styleYouWinTitle);
	}
	public virtual void DrawYouLoseTitle(float y){
		Rect rectYouLoseTitle = GetCenterXRect((Texture) styleYouLoseTitle.normal.background, (float) (Screen.width / 2), y);
		GUI.Box(rectYouLoseTitle, String.Empty, styleYouLoseTitle);
	}
	/// <summary>
	/// The score boxes are shifted down by half the difference between the win graphic's height and
	/// the score box height, so they line up with the middle of the win and lose graphics.
	/// </summary>
	public virtual void DrawScreenMultiplayerEnd(){
		DrawBackground();
		DrawBeachBallSmall();
		int beachBallSmallHeight = styleBeachBallSmall.normal.background.height;
		int playAgainHeight = stylePlayAgain.normal.background.height;
		int youWinHeight = styleYouWin.normal.background.height;
		int placarHeight = (stylePlacarRed.normal.background as Texture).height;
		DrawPlacarLeft(beachBallSmallHeight + (youWinHeight / 2 - placarHeight / 2));
		DrawPlacarRight(beachBallSmallHeight + (youWinHeight / 2 - placarHeight / 2));
		// The left player wins only with strictly more points; on a tie the left side shows the
		// lose graphic and the right side the win graphic.
		if (ball.playerLeft.points > ball.playerRight.points){
			// Win and lose graphics are centred at one third and two thirds of the screen width,
			// over the left and right players.
			DrawYouWin(2 * Screen.width / 6, beachBallSmallHeight);
			DrawYouLose(4 * Screen.width / 6, beachBallSmallHeight);
		}
		else{
			DrawYouLose(2 * Screen.width / 6, beachBallSmallHeight);
			DrawYouWin(4 * Screen.width / 6, beachBallSmallHeight);
		}
		// Leaves one empty row of Play Again height between the result graphics and the buttons.
		DrawPlayAgainAndExit(beachBallSmallHeight + youWinHeight + playAgainHeight);
	}
	/// <summary>
	/// Places the two buttons side by side and centres the pair as a whole. With widths 200 and 100
	/// on an 800 px screen, Play Again starts at 400 - 150 = 250 and Exit at 450.
	/// </summary>
	public virtual void DrawPlayAgainAndExit(float y){
		int playAgainWidth = stylePlayAgain.normal.background.width;
		int exitWidth = styleExit.normal.background.width;
		Rect rectPlayAgain = new Rect(Screen.width / 2 - (playAgainWidth + exitWidth) / 2, y, playAgainWidth, stylePlayAgain.normal.background.height);
		Rect rectExit = new Rect(Screen.width / 2 - (playAgainWidth + exitWidth) / 2 + playAgainWidth, y, exitWidth, styleExit.normal.background.height);
		// State is set to INGAME before StartMatch, and the stored inteligenceON replays the same
		// mode as the match that just ended.
		if (GUI.Button(rectPlayAgain, String.Empty, stylePlayAgain)){
			lastState = state;
			state = Lod2State.INGAME;
			StartMatch(inteligenceON);
		}
		if (GUI.Button(rectExit, String.Empty, styleExit)){
			lastState = state;
			state = Lod2State.MAINMENU;
		}
	}
	public virtual void DrawYouWin(float cx, float y){
		Rect rectYouWin = GetCenterXRect((Texture) styleYouWin.normal.background, cx, y);
		GUI.Box(rectYouWin, String.Empty, styleYouWin);
	}
	public virtual void DrawYouLose(float cx, float y){
		Rect rectYouLose = GetCenterXRect((Texture) styleYouLose.normal.background, cx, y);
		GUI.Box(rectYouLose, String.Empty, styleYouLose);
	}
	/// <summary>
	/// Reached only from the pause screen, whose Exit Match button stores PAUSE in lastState, so
	/// Back here returns to the pause screen.
	/// </summary>
	public virtual void DrawScreenExitMatch(){
		DrawPauseBackground();
		
		// Rows use the pause title height as their step, starting below the small ball's height
		// even though the ball itself is not drawn here.
		int beachBallSmallHeight = styleBeachBallSmall.normal.background.height;
		int pauseTitleHeight = stylePauseTitle.normal.background.height;
		
		DrawExitMatchQuestion(beachBallSmallHeight + pauseTitleHeight * 0);
		DrawYes(beachBallSmallHeight + pauseTitleHeight * 1);
		DrawBack(beachBallSmallHeight + pauseTitleHeight * 2);
	}
	public virtual void DrawExitMatchQuestion(float y){
		Rect rectExitMatchQuestion = GetCenterXRect((Texture) styleExitMatchQuestion.normal.background, (float) (Screen.width / 2), y);
		GUI.Box(rectExitMatchQuestion, String.Empty, styleExitMatchQuestion);
	}
	public virtual void DrawYes(float y){
		Rect rectYes = GetCenterXRect((Texture) styleYes.normal.background, (float) (Screen.width / 2), y);
		if (GUI.Button(rectYes, String.Empty, styleYes)){
			lastState = state;
			state = Lod2State.MAINMENU;
		}
	}
	/// <summary>
	/// Rows start below the small ball's height although only the pause background is drawn. The
	/// Help button here stores PAUSE as lastState, so Back on the first help page returns to pause.
	/// </summary>
	public virtual void DrawScreenPause(){
		DrawPauseBackground();
		
		int beachBallSmallHeight = styleBeachBallSmall.normal.background.height;
		int pauseTitleHeight = stylePauseTitle.normal.background.height;
		
		DrawPauseTitle(beachBallSmallHeight + pauseTitleHeight * 0);
		DrawContinue(beachBallSmallHeight + pauseTitleHeight * 1);
		DrawExitMatch(beachBallSmallHeight + pauseTitleHeight * 2);
		DrawHelp(beachBallSmallHeight + pauseTitleHeight * 3);
	}
	public virtual void DrawExitMatch(float y){
		Rect rectExitMatch = GetCenterXRect((Texture) styleExitMatch.normal.background, (float) (Screen.width / 2), y);
		if (GUI.Button(rectExitMatch, String.Empty, styleExitMatch)){
			lastState = state;
			state = Lod2State.EXIT;
		}
	}
	public virtual void DrawContinue(float y){
		Rect rectContinue = GetCenterXRect((Texture) styleContinue.normal.background, (float) (Screen.width / 2), y);
		if (GUI.Button(rectContinue, String.Empty, styleContinue)){
			lastState = state;
			state = Lod2State.INGAME;
		}
	}
	public virtual void DrawPauseBackground(){
		GUI.Box(new Rect(0, 0, (float) Screen.width, (float) Screen.height), String.Empty, stylePauseBackground);
	}
	public virtual void DrawPauseTitle(float y){
		Rect rectPauseTitle = GetCenterXRect((Texture) stylePauseTitle.normal.background, (float) (Screen.width / 2), y);
		GUI.Box(rectPauseTitle, String.Empty, stylePauseTitle);
	}
	/// <summary>
	/// Anchored to the bottom-right corner with a 2 px margin. The rect is always sized from the
	/// music-on texture, and the button shown depends on the current mute flag.
	/// </summary>
	public virtual void DrawMusicToggle(){
		Rect rectMusicToggle = new Rect((float) (Screen.width - 2 - (styleMusicOn.normal.background as Texture).width), (float) (Screen.height - 2 - (styleMusicOn.normal.background as Texture).height), (float) (styleMusicOn.normal.background as Texture).width, (float) (styleMusicOn.normal.background as Texture).height);
		if (this.musicAudioSource.mute){
			if (GUI.Button(rectMusicToggle, String.Empty, styleMusicOff)){
				this.musicAudioSource.mute = false;
			}
		}
		else{
			if (GUI.Button(rectMusicToggle, String.Empty, styleMusicOn)){
				this.musicAudioSource.mute = true;
			}
		}
	}
	/// <summary>
	/// Scales the box to 75% while keeping its top-left corner, so the left score shrinks toward
	/// the screen edge; the score text is drawn over the same rect.
	/// </summary>
	public virtual void DrawPlacarLeft(float y){
		Rect rectPlacarBlue = GetPlacarBlueRect(y);
		rectPlacarBlue.width *= 0.75F;
		rectPlacarBlue.height *= 0.75F;
		GUI.Box(rectPlacarBlue, String.Empty, stylePlacarBlue);
		GUI.Label(rectPlacarBlue, String.Empty + ball.playerLeft.points, stylePlacarLabel);
	}
	/// <summary>
	/// Also scaled to 75%, but moved right by a quarter of the full width so its right edge stays
	/// put. With width 100 on screen W, x goes from W - 110 to W - 85 and the right edge stays at W
	/// - 10.
	/// </summary>
	public virtual void DrawPlacarRight(float y){
		Rect rectPlacarRed = GetPlacarRedRect(y);
		rectPlacarRed.x += rectPlacarRed.width * 0.25F;
		rectPlacarRed.width *= 0.75F;
		rectPlacarRed.height *= 0.75F;
		GUI.Box(rectPlacarRed, String.Empty, stylePlacarRed);
		GUI.Label(rectPlacarRed, String.Empty + ball.playerRight.points, stylePlacarLabel);
	}
	/// <summary>
	/// Besides the two score boxes, shows one fire icon per fire the player has left, computed as
	/// Player.MAX_FIRES minus fireCount; the left player's icons are drawn only in multiplayer.
	/// </summary>
	public virtual void DrawScreenInGame(){
		DrawPlacarLeft(10);
		DrawPlacarRight(10);
		int fireBallWidth = (styleFireBall.normal.background as Texture).width;
		int fireBallHeight = (styleFireBall.normal.background as Texture).height;
		// Right edge available for the red icons, so the last icon ends one icon width inside the
		// screen.
		int spaceDisponivel = Screen.width - fireBallWidth;
		for (int i = 0; i < Player.MAX_FIRES - ball.playerRight.fireCount; i++){
			// Each later icon has one fewer column to its right, and icons step by half a width so
			// they overlap. With 3 left, width 40 and screen 800, the icons start at x = 680, 700
			// and 720.
			int solidColums = Player.MAX_FIRES - ball.playerRight.fireCount - i - 1;
			Rect rectFireBallRed = new Rect(spaceDisponivel - solidColums * fireBallWidth / 2 - fireBallWidth, Screen.height - 10 - fireBallHeight, fireBallWidth, fireBallHeight);
			GUI.Box(rectFireBallRed, String.Empty, styleFireBall);
		}
		if (!inteligenceON){
			for (int j = 0; j < Player.MAX_FIRES - ball.playerLeft.fireCount; j++){
				int solidColums = Player.MAX_FIRES - ball.playerLeft.fireCount - j - 1;
				// Mirrors the red layout from the left side; the negative width makes each rect
				// reach leftward from its x, so with width 40 and no columns it covers x = 40 to
				// 80.
				Rect rectFireBallBlue = new Rect(fireBallWidth + solidColums * fireBallWidth / 2 + fireBallWidth, Screen.height - 10 - fireBallHeight, 0 - fireBallWidth, fireBallHeight);
				GUI.Box(rectFireBallBlue, String.Empty, styleFireBall);
			}
		}
	}
	/// <summary>
	/// Full-size score box 10 px from the left edge; DrawPlacarLeft shrinks it afterward.
	/// </summary>
	public virtual Rect GetPlacarBlueRect(float y){
		return new Rect((float) 10, y, (float) (stylePlacarBlue.normal.background as Texture).width, (float) (stylePlacarBlue.normal.background as Texture).height);
	}
	/// <summary>
	/// Full-size score box placed 10 px from the right edge.
	/// </summary>
	public virtual Rect GetPlacarRedRect(float y){
		return new Rect((float) (Screen.width - 10 - (stylePlacarRed.normal.background as Texture).width), y, (float) (stylePlacarRed.normal.background as Texture).width, (float) (stylePlacarRed.normal.background as Texture).height);
	}
	/// <summary>
	/// Draws the list inside a scroll view that sits in the framed box below the ranking title,
	/// then places Refresh and Exit under the box.
	/// </summary>
	public virtual void DrawScreenRanking(){
		GUI.skin = skin;
		DrawBackground();
		DrawBeachBallSmall();
		int beachBallSmallHeight = styleBeachBallSmall.normal.background.height;
		DrawRankingTitle(beachBallSmallHeight);
		int rankingTitleHeight = styleRankingTitle.normal.background.height;
		Rect rectRankingScroll = GetCenterXRect(styleRankingScroll.normal.background as Texture, (float) (Screen.width / 2), beachBallSmallHeight + rankingTitleHeight);
		// The content area is moved 5 px right and 10 px down but only shrinks by the same
		// amounts, so it keeps its right and bottom edges. The scroll view inside is a further 10
		// px narrower and shorter.
		Rect rectRankingScrollPadding = new Rect(rectRankingScroll.x + 5, rectRankingScroll.y + 10, rectRankingScroll.width - 5, rectRankingScroll.height - 10);
		float innerWidth = rectRankingScrollPadding.width - 10;
		float innerHeight = rectRankingScrollPadding.height - 10;
		GUI.Box(rectRankingScroll, String.Empty, styleRankingScroll);
		GUILayout.BeginArea(rectRankingScrollPadding);
		screenRankingScrollPosition = GUILayout.BeginScrollView(screenRankingScrollPosition, GUILayout.Width(innerWidth), GUILayout.Height(innerHeight));
		// Shows the loading text both while no list is held and while a submitted score is still
		// pending, so a new entry is not shown against an old list.
		if (Rank.rankArray == null || Rank.addRankWaiting){
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("Loading Ranking...", styleRankingScrollLabel);
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
		}
		else if (Rank.rankArray.length == 0){
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("Nobody ranked yet!", styleRankingScrollLabel);
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
		}
		else{
			// Each row shows the 1-based position, the name, and the score as playerPoints x
			// aiPoints, in fixed-width columns split by flexible space.
			for (int i = 0; i < Rank.rankArray.length; i++){
				Rank rank = (Rank)Rank.rankArray[i];
				GUILayout.BeginHorizontal();
				GUILayout.Label(String.Empty + (i + 1), styleRankingScrollLabel, GUILayout.Width(30));
				GUILayout.FlexibleSpace();
				GUILayout.Label(rank.name, styleRankingScrollLabel, GUILayout.Width(250));
				GUILayout.FlexibleSpace();
				GUILayout.Label(String.Empty + rank.playerPoints + "x" + rank.aiPoints, styleRankingScrollLabel, GUILayout.Width(75));
				GUILayout.EndHorizontal();
			}
		}
		GUILayout.EndScrollView();
		GUILayout.EndArea();
		DrawRefreshAndExit(rectRankingScroll.y + rectRankingScroll.height);
		// The fetch starts after the frame is drawn and only when no list is held and rankLoading
		// is false, which keeps repeated GUI passes from starting a new load each time.
		if (Rank.rankArray == null && !Rank.rankLoading){
			StartCoroutine(Rank.LoadRanking());
		}
	}
	public virtual void DrawRefreshAndExit(float y){
		int refreshWidth = styleRefresh.normal.background.width;
		int exitWidth = styleExit.normal.background.width;
		Rect rectRefresh = new Rect(Screen.width / 2 - (refreshWidth + exitWidth) / 2, y, refreshWidth, styleRefresh.normal.background.height);
		Rect rectExit = new Rect(Screen.width / 2 - (refreshWidth + exitWidth) / 2 + refreshWidth, y, exitWidth, styleExit.normal.background.height);
		// Refresh only clears the cached list; the next pass of DrawScreenRanking shows loading
		// and starts the fetch.
		if (GUI.Button(rectRefresh, String.Empty, styleRefresh)){
			Rank.rankArray = null;
		}
		if (GUI.Button(rectExit, String.Empty, styleExit)){
			lastState = state;
			state = Lod2State.MAINMENU;
		}
	}
	public virtual void DrawRankingTitle(float y){
		Rect rectRankingTitle = GetCenterXRect((Texture) styleRankingTitle.normal.background, (float) (Screen.width / 2), y);
		GUI.Box(rectRankingTitle, String.Empty, styleRankingTitle);
	}
	/// <summary>
	/// Uses the Play button height as the step from the title to the developer graphic, then places
	/// Back right under that graphic.
	/// </summary>
	public virtual void DrawScreenCredits(){
		DrawBackground();
		DrawBeachBallSmall();
		
		int beachBallSmallHeight = styleBeachBallSmall.normal.background.height;
		int playHeight = stylePlay.normal.background.height;
		int developedByHeight = styleDevelopedBy.normal.background.height;
		
		DrawCreditsTitle(beachBallSmallHeight + playHeight * 0);
		DrawDevelopedBy(beachBallSmallHeight + playHeight * 1);
		DrawBack(beachBallSmallHeight + playHeight * 1 + developedByHeight);
	}
	public virtual void DrawCreditsTitle(float y){
		Rect rectCreditsTitle = GetCenterXRect((Texture) styleCreditsTitle.normal.background, (float) (Screen.width / 2), y);
		GUI.Box(rectCreditsTitle, String.Empty, styleCreditsTitle);
	}
	public virtual void DrawDevelopedBy(float y){
		Rect rectDevelopedBy = GetCenterXRect((Texture) styleDevelopedBy.normal.background, (float) (Screen.width / 2), y);
		GUI.Box(rectDevelopedBy, String.Empty, styleDevelopedBy);
	}
	/// <summary>
	/// index is the help page from 1 to 3 and must stay in that range, since DrawHelpContent
	/// indexes a three-element array with it. Back goes under the content, and the arrows sit
	/// beside the vertical middle of the content.
	/// </summary>
	public virtual void DrawScreenHelp(int index){
		DrawBackground();
		DrawBeachBallSmall();
		
		int beachBallSmallHeight = styleBeachBallSmall.normal.background.height;
		int helpTitleHeight = styleHelpTitle.normal.background.height;
		int helpContentHeight = styleHelpContent1.normal.background.height;
		
		DrawHelpTitle(beachBallSmallHeight + helpTitleHeight * 0);
		DrawHelpContent(index, beachBallSmallHeight + helpTitleHeight * 1);
		DrawBack(beachBallSmallHeight + helpTitleHeight * 1 + helpContentHeight);
		// The left arrow is shown only after page 1 and the right arrow only before page 3, so the
		// switch values cannot leave 1 to 3. Changing pages does not touch lastState, so Back on
		// any page returns to the screen that opened help.
		if (index > 1){
			int dirLeft = DrawLeft(beachBallSmallHeight + helpTitleHeight * 1 + helpContentHeight / 2, index);
			if (dirLeft != index){
				switch (dirLeft){
					case 1:
					state = Lod2State.HELP1;
					break;
					case 2:
					state = Lod2State.HELP2;
					break;
					case 3:
					state = Lod2State.HELP3;
					break;
				}
			}
		}
		if (index < 3){
			int dirRight = DrawRight(beachBallSmallHeight + helpTitleHeight * 1 + helpContentHeight / 2, index);
			if (dirRight != index){
				switch (dirRight){
					case 1:
					state = Lod2State.HELP1;
					break;
					case 2:
					state = Lod2State.HELP2;
					break;
					case 3:
					state = Lod2State.HELP3;
					break;
				}
			}
		}
	}
	/// <summary>
	/// Single player and Multiplayer both start a match at once; Back returns to the main menu
	/// stored in lastState.
	/// </summary>
	public virtual void DrawScreenPlay(){
		DrawBackground();
		DrawBeachBallSmall();
		
		int beachBallSmallHeight = styleBeachBallSmall.normal.background.height;
		int singleplayerHeight = styleSingleplayer.normal.background.height;
		
		DrawSingleplayer(beachBallSmallHeight + singleplayerHeight * 0);
		DrawMultiplayer(beachBallSmallHeight + singleplayerHeight * 1);
		DrawBack(beachBallSmallHeight + singleplayerHeight * 2);
	}
	public virtual void DrawScreenMainMenu(){
		DrawBackground();
		DrawBeachBallSmall();
		
		int beachBallSmallHeight = styleBeachBallSmall.normal.background.height;
		int playHeight = stylePlay.normal.background.height;
		
		DrawPlay(beachBallSmallHeight + playHeight * 0);
		DrawRanking(beachBallSmallHeight + playHeight * 1);
		DrawHelp(beachBallSmallHeight + playHeight * 2);
		DrawCredits(beachBallSmallHeight + playHeight * 3);
	}
	/// <summary>
	/// The start button sits directly under the big ball graphic, at its height.
	/// </summary>
	public virtual void DrawScreenStart(){
		DrawBackground();
		DrawBeachBallBig();
		
		int beachBallBigHeight = styleBeachBallBig.normal.background.height;
		
		DrawStart(beachBallBigHeight);
	}
	/// <summary>
	/// Returns value - 1 when the arrow was clicked in this pass and value otherwise; the arrow is
	/// 5 px from the left edge, centred on cy.
	/// </summary>
	public virtual int DrawLeft(float cy, int value){
		Rect rectLeft = GetCenterYRect((Texture) styleLeft.normal.background, 5, cy);
		return GUI.Button(rectLeft, String.Empty, styleLeft) ? (value - 1) : value;
	}
	/// <summary>
	/// Returns value + 1 when clicked and value otherwise; the arrow is placed 5 px plus its width
	/// in from the right edge.
	/// </summary>
	public virtual int DrawRight(float cy, int value){
		int rightWidth = styleRight.normal.background.width;
		Rect rectRight = GetCenterYRect((Texture) styleLeft.normal.background, Screen.width - rightWidth - 5, cy);
		return GUI.Button(rectRight, String.Empty, styleRight) ? (value + 1) : value;
	}
	public virtual void DrawHelpTitle(float y){
		Rect rectHelpTitle = GetCenterXRect((Texture) styleHelpTitle.normal.background, (float) (Screen.width / 2), y);
		GUI.Box(rectHelpTitle, String.Empty, styleHelpTitle);
	}
	public virtual void DrawHelpContent(int index, float y){
		Rect rectHelpContent = GetCenterXRect((Texture) styleHelpContents[index - 1].normal.background, (float) (Screen.width / 2), y);
		GUI.Box(rectHelpContent, String.Empty, styleHelpContents[index - 1]);
	}
	/// <summary>
	/// StartMatch(true) gives the left player to the AI, so the human plays on the right.
	/// </summary>
	public virtual void DrawSingleplayer(float y){
		Rect rectSingleplayer = GetCenterXRect((Texture) styleSingleplayer.normal.background, (float) (Screen.width / 2), y);
		if (GUI.Button(rectSingleplayer, String.Empty, styleSingleplayer)){
			lastState = state;
			state = Lod2State.INGAME;
			StartMatch(true);
		}
	}
	public virtual void DrawMultiplayer(float y){
		Rect rectMultiplayer = GetCenterXRect((Texture) styleMultiplayer.normal.background, (float) (Screen.width / 2), y);
		if (GUI.Button(rectMultiplayer, String.Empty, styleMultiplayer)){
			lastState = state;
			state = Lod2State.INGAME;
			StartMatch(false);
		}
	}
	/// <summary>
	/// Swaps state and lastState rather than copying, so pressing Back and then the same screen's
	/// button again moves between the same two screens.
	/// </summary>
	public virtual void DrawBack(float y){
		Rect rectBack = GetCenterXRect((Texture) styleBack.normal.background, (float) (Screen.width / 2), y);
		if (GUI.Button(rectBack, String.Empty, styleBack)){
			Lod2State temp = lastState;
			lastState = state;
			state = temp;
		}
	}
	/// <summary>
	/// Drawn at the top edge; its height is the starting y that every menu screen uses for its
	/// first row.
	/// </summary>
	public virtual void DrawBeachBallSmall(){
		Rect rectBeachBallSmall = GetCenterXRect((Texture) styleBeachBallSmall.normal.background, (float) (Screen.width / 2), (float) 0);
		GUI.Box(rectBeachBallSmall, String.Empty, styleBeachBallSmall);
	}
	public virtual void DrawPlay(float y){
		Rect rectPlay = GetCenterXRect((Texture) stylePlay.normal.background, (float) (Screen.width / 2), y);
		if (GUI.Button(rectPlay, String.Empty, stylePlay)){
			lastState = state;
			state = Lod2State.PLAY;
		}
	}
	/// <summary>
	/// Clearing the cached list on entry makes the ranking screen fetch a fresh list each time it
	/// is opened.
	/// </summary>
	public virtual void DrawRanking(float y){
		Rect rectRanking = GetCenterXRect((Texture) styleRanking.normal.background, (float) (Screen.width / 2), y);
		if (GUI.Button(rectRanking, String.Empty, styleRanking)){
			lastState = state;
			state = Lod2State.RANKING;
			Rank.rankArray = null;
		}
	}
	public virtual void DrawHelp(float y){
		Rect rectHelp = GetCenterXRect((Texture) styleHelp.normal.background, (float) (Screen.width / 2), y);
		if (GUI.Button(rectHelp, String.Empty, styleHelp)){
			lastState = state;
			state = Lod2State.HELP1;
		}
	}
	public virtual void DrawCredits(float y){
		Rect rectCredits = GetCenterXRect((Texture) styleCredits.normal.background, (float) (Screen.width / 2), y);
		if (GUI.Button(rectCredits, String.Empty, styleCredits)){
			lastState = state;
			state = Lod2State.CREDITS;
		}
	}
	public virtual void DrawStart(float y){
		Rect rectStart = GetCenterXRect((Texture) styleStart.normal.background, (float) (Screen.width / 2), y);
		if (GUI.Button(rectStart, String.Empty, styleStart)){
			lastState = state;
			state = Lod2State.MAINMENU;
		}
	}
	/// <summary>
	/// Fills the whole screen, so it must be drawn before the other elements of a screen to sit
	/// behind them.
	/// </summary>
	public virtual void DrawBackground(){
		Rect rect = new Rect(0, 0, (float) Screen.width, (float) Screen.height);
		GUI.Box(rect, String.Empty, styleBackground);
	}
	public virtual void DrawBeachBallBig(){
		Rect rectBeachBallBig = GetCenterXRect((Texture) styleBeachBallBig.normal.background, (float) (Screen.width / 2), (float) 0);
		GUI.Box(rectBeachBallBig, String.Empty, styleBeachBallBig);
	}
}
