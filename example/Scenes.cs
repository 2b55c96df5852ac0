// The game's levels, built in code as the Unity scenes hold them, fields set as the inspector sets them. Missing art
// is a blank placeholder texture with a name.
using UnityEngine;

/// <summary>
/// Builds each level's objects and wires their fields. Game.Load calls Build after emptying the
/// scene and only then sends Awake, so every field set here is in place before any script runs.
/// </summary>
public static class Scenes
{
	/// <summary>The older HUD (Lod) instead of Lod2, as the argument "lod" asks.</summary>
	public static bool lod;

	/// <summary>Lod2's custom styles, in the order Lod2.Start reads them, with their placeholder sizes.</summary>
	static readonly (string name, int width, int height)[] styles = {
		("beachBallBig", 400, 300), ("beachBallSmall", 200, 150), ("cancel", 200, 60), ("back", 200, 60),
		("continue", 200, 60), ("credits", 200, 60), ("creditsTitle", 400, 60), ("start", 200, 60),
		("background", 800, 600), ("play", 200, 60), ("ranking", 200, 60), ("help", 200, 60),
		("singleplayer", 200, 60), ("multiplayer", 200, 60), ("helpTitle", 400, 60), ("helpContent1", 600, 250),
		("helpContent2", 600, 250), ("helpContent3", 600, 250), ("left", 40, 40), ("right", 40, 40),
		("developedBy", 400, 200), ("rankingTitle", 400, 60), ("loading", 200, 60), ("rankingScroll", 500, 300),
		("rankingScrollLabel", 100, 20), ("refresh", 200, 60), ("fireBall", 40, 40), ("placarBlue", 120, 80),
		("placarRed", 120, 80), ("placarLabel", 100, 20), ("musicOn", 40, 40), ("musicOff", 40, 40),
		("pauseTitle", 400, 60), ("pauseBackground", 800, 600), ("exitMatch", 200, 60), ("exitMatchQuestion", 400, 60),
		("yes", 200, 60), ("youWin", 200, 100), ("youLose", 200, 100), ("playAgain", 200, 60),
		("exit", 200, 60), ("youWinTitle", 400, 90), ("youLoseTitle", 400, 90), ("submitScore", 200, 60),
	};

	/// <summary>
	/// The name is what GUI.Record prints as texture=..., which is how drawn lines and tests tell
	/// placeholders apart. Sizes default to 64 by 64.
	/// </summary>
	static Texture2D Art(string name, int width = 64, int height = 64)
	{
		return new Texture2D(width, height) { name = name };
	}

	/// <summary>
	/// The GameObject constructor adds the object to GameObject.scene, so placing it is all it
	/// takes to be in the level. Place always sets z to 0.
	/// </summary>
	static GameObject Place(string name, float x, float y)
	{
		GameObject thing = new GameObject(name);
		thing.transform.position = new Vector3(x, y, 0);
		return thing;
	}

	public static void Build(int level)
	{
		if (level == 0)
		{
			TitleScene title = new GameObject("Title").AddComponent<TitleScene>();
			title.texture = Art("title", 512, 512);
			// The title then moves the game to level 1, which the first test sees within about 190
			// frames.
			title.levelToLoad = 1;
			return;
		}
		GameObject floorLeft = Place("FloorLeft", -2, 0), floorRight = Place("FloorRight", 2, 0);
		floorLeft.AddComponent<BoxCollider>();
		floorRight.AddComponent<BoxCollider>();
		GameObject leftGrid = Place("LeftGrid", -4, 2), rightGrid = Place("RightGrid", 4, 2);
		leftGrid.AddComponent<BoxCollider>();
		rightGrid.AddComponent<BoxCollider>();
		BoxCollider net = Place("Net", 0, 0.5f).AddComponent<BoxCollider>();
		GameObject airArea = Place("AirArea", 0, 2.5f);
		airArea.AddComponent<BoxCollider>();

		// The ball starts on StartLeft's spot. After a point it is put back on a start spot, (2,
		// 2.5) when the left floor was hit.
		GameObject ballObject = Place("Ball", -2, 2.5f);
		ballObject.AddComponent<Rigidbody>();
		Ball ball = ballObject.AddComponent<Ball>();
		ball.sphere = ballObject.AddComponent<SphereCollider>();
		ball.sphere.radius = 0.25f;
		ball.floorLeft = floorLeft;
		ball.floorRight = floorRight;
		ball.startLeft = Place("StartLeft", -2, 2.5f).transform;
		ball.startRight = Place("StartRight", 2, 2.5f).transform;
		ball.leftGrid = leftGrid;
		ball.rightGrid = rightGrid;
		ball.net = net;
		ball.airArea = airArea;
		ball.fire = new GameObject("Fire");
		ball.emitter = ball.fire.AddComponent<ParticleEmitter>();
		// These are two sources on one object. GetComponent would only ever find the first, so
		// both are handed over by reference.
		ball.audioSource = ballObject.AddComponent<AudioSource>();
		ball.audioRefereeSource = ballObject.AddComponent<AudioSource>();
		// AudioSource.played collects these clip names and Show prints them.
		ball.audioPass = new AudioClip { name = "pass" };
		ball.audioTouch = new AudioClip { name = "touch" };
		ball.audioFire = new AudioClip { name = "fire" };
		ball.audioReferee = new AudioClip { name = "referee" };

		Player left = MakePlayer("PlayerLeft", PlayerSide.LEFT, -2, floorLeft, ball);
		Player right = MakePlayer("PlayerRight", PlayerSide.RIGHT, 2, floorRight, ball);
		left.opponent = right;
		right.opponent = left;
		ball.playerLeft = left;
		ball.playerRight = right;
		// The left player carries both inputs: here the computer's is on and the keyboard's is
		// off, and the match start decides which stays enabled.
		PlayerInputIA ia = left.gameObject.AddComponent<PlayerInputIA>();
		ia.player = left;
		ia.target = ballObject;
		left.GetComponent<PlayerInputKeyBoard>().enabled = false;

		GameObject hud = new GameObject("HUD");
		Lod2 lod2 = hud.AddComponent<Lod2>();
		// There is one style per entry of styles, in its order. Each is backed by a placeholder of
		// the same name, so a drawn line shows style=x texture=x.
		lod2.skin = new GUISkin { customStyles = new GUIStyle[styles.Length] };
		for (int i = 0; i < styles.Length; i++)
			lod2.skin.customStyles[i] = new GUIStyle { name = styles[i].name, normal = { background = Art(styles[i].name, styles[i].width, styles[i].height) } };
		lod2.ball = ball;
		lod2.soundAudioSource = hud.AddComponent<AudioSource>();
		lod2.musicAudioSource = hud.AddComponent<AudioSource>();
		ball.lod = lod2;
		// With lod, the old HUD replaces Lod2. Game.Load still wakes the disabled Lod2, but
		// Game.Frame skips it for Start, Update and OnGUI. Both HUDs share the two audio sources.
		if (lod)
		{
			lod2.enabled = false;
			Lod old = hud.AddComponent<Lod>();
			old.digits = new Texture2D[10];
			for (int i = 0; i < 10; i++) old.digits[i] = Art("digit" + i, 40, 60);
			old.beachball = Art("beachball");
			old.fireTexture = Art("fire", 30, 30);
			old.youWinTexture = Art("youWin", 100, 100);
			old.youLoseTexture = Art("youLose", 100, 100);
			old.textureMusic = Art("music", 40, 40);
			old.textureMusicMute = Art("musicMute", 40, 40);
			old.textureSound = Art("sound", 40, 40);
			old.textureSoundMute = Art("soundMute", 40, 40);
			old.playerLeft = left;
			old.playerRight = right;
			old.ball = ball;
			old.soundAudioSource = lod2.soundAudioSource;
			old.musicAudioSource = lod2.musicAudioSource;
		}

		SmoothFollow2 camera = Place("Main Camera", 0, 3).AddComponent<SmoothFollow2>();
		camera.target = ballObject.transform;
		// distance is the offset from the ball that the camera heads for. The camera starts at (0,
		// 3, -8), since Place leaves z at 0.
		camera.distance = new Vector3(0, 1, -8);
		camera.transform.position = new Vector3(0, 3, -8);
		Follow shadow = Place("Shadow", -2, 0).AddComponent<Follow>();
		shadow.target = ballObject;
		// With the ball starting at (-2, 2.5, 0), the shadow lies at (-2, 0, 0).
		shadow.add = new Vector3(0, -2.5f, 0);
		GameObject sign = Place("Sign", 0, 4);
		sign.AddComponent<Renderer>();
		// The sign's Renderer starts white (1, 1, 1), the colour it returns to on mouse exit.
		sign.AddComponent<ChangeColorOnMouseOver>().mouseOverColor = new Color(1, 0.92f, 0.016f);
		OnClickCameraGoesTo goes = sign.AddComponent<OnClickCameraGoesTo>();
		goes.smoothFollow = camera;
		goes.newTarget = right.gameObject;
		GameObject fan = Place("Fan", 6, 0.5f);
		fan.AddComponent<Rigidbody>();
		// The fan has its own Rigidbody, watches the right player and jumps for a while after a
		// point.
		fan.AddComponent<Audience>().player = right;
	}

	/// <summary>
	/// Each player gets a head and a body sphere on one object, radii 0.3 and 0.5, and
	/// GetComponent&lt;SphereCollider&gt; would return the head. originalPosition is a separate
	/// spot that the player is put back on after a point.
	/// </summary>
	static Player MakePlayer(string name, PlayerSide side, float x, GameObject floor, Ball ball)
	{
		GameObject body = Place(name, x, 0.5f);
		body.AddComponent<Rigidbody>();
		Player player = body.AddComponent<Player>();
		body.AddComponent<PlayerInputKeyBoard>();
		player.side = side;
		player.floor = floor;
		player.ball = ball;
		player.head = body.AddComponent<SphereCollider>();
		player.head.radius = 0.3f;
		player.body = body.AddComponent<SphereCollider>();
		player.body.radius = 0.5f;
		player.originalPosition = Place(name + "Spot", x, 0.5f).transform;
		return player;
	}
}
