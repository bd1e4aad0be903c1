/*
 * Builds the game's first scene in code and starts it. Start registers Build as scene 0, loads it
 * and runs a frame. Build creates the camera, the UI screens, the managers, two worlds of nine
 * levels each, the inactive prefabs and the player. It then fills each value-type field group of
 * AnimationTriggerManager by reflection. Every trap it creates is recorded under its prefix plus
 * field name, so the wiring that follows can fetch particular traps. The trap loop must therefore
 * run before any Trap lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds scene 0 in code, the way the editor wires it: every object that the scripts' fields name.
/// Levels sit at the origin, one active at a time: the start marker (child 0) at (-3, 0), ground
/// under it from x -4 to 4 on the Ground layer, a wall on its right from x 3.5.
/// </summary>
public static class DemoScene
{
	/// <summary>Which level of which world holds each group of AnimationTriggerManager's traps,
	/// and the prefix its trigger names carry.</summary>
	static readonly Dictionary<string, (bool classic, int level, string prefix)> trapGroups = new Dictionary<string, (bool, int, string)>
	{
		// The level number is a zero-based child index into ClassicWorld (true) or NewWorld
		// (false), so (true, 1, "L2") puts the group in W1Level2. Several groups can share one
		// level: index 4 holds level5Objects, w1Level5Objects and level10Objects. Build looks up
		// every value-type field of AnimationTriggerManager here, so a group missing from this
		// table throws KeyNotFoundException.
		["level2Objects"] = (true, 1, "L2"), ["level3Objects"] = (true, 2, "L3"), ["level4Objects"] = (true, 3, "L4"),
		["level5Objects"] = (true, 4, "L5"), ["w1Level5Objects"] = (true, 4, "W1L5"), ["level10Objects"] = (true, 4, "L10"),
		["level6Objects"] = (true, 5, "L6"), ["level6NewObjects"] = (true, 5, "L_6"), ["level7NewObjects"] = (true, 6, "L_7"),
		["level8Objects"] = (true, 7, "L8"), ["w1LevelEndObjects"] = (true, 8, "W1LEnd"),
		["level9Objects"] = (false, 5, "L9"), ["w2Level7Objects"] = (false, 7, "W2L7"), ["w2Level8Objects"] = (false, 8, "W2L8"),
	};

	/// <summary>Trigger names that don't follow from their field's name.</summary>
	static readonly Dictionary<string, string> triggerNames = new Dictionary<string, string>
	{
		["L2spikeBrick3Trigger"] = "TakeOutTheSpikes", ["L2bricksStartFallingTrigger"] = "StartFallingDown",
		["L2spikeFromGroundTrigger"] = "TakeOutSpikeFromGround", ["L4startShowingUpBallTrigger"] = "BallShowsUp",
		["L4StartMovingBallTowardsRightTrigger"] = "BallMoveTowardsRight", ["L5mainMenuTrigger"] = "MainMenuButton",
		["L5rateTrigger"] = "RateButton", ["L5cautionTrigger"] = "CautionButton",
	};

	/// <summary>
	/// Build is registered as scene 0's builder before the scene is loaded. The frame that follows
	/// lets the loaded objects run their start-up code.
	/// </summary>
	public static void Start()
	{
		EngineHost.Reset();
		EngineHost.Scenes[0] = Build;
		EngineHost.LoadScene(0);
		EngineHost.Frame();
	}

	/// <summary>
	/// The object is parented first, so x and y are local to the parent, or world coordinates when
	/// the parent is null. The z coordinate is always 0, and the object is activated or deactivated
	/// only as the last step.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, bool active = true)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent);
		go.transform.localPosition = new Vector3(x, y, 0);
		go.SetActive(active);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

	/// <summary>
	/// Returns the Text component rather than its object, with the text already set.
	/// </summary>
	static Text TextObj(string name, Transform parent, string text = "") => Add<Text>(Obj(name, parent)).Also(t => t.text = text);

	/// <summary>
	/// Runs the setter on the value and hands back that same value, so a component can be
	/// configured inside an expression. For example, Add&lt;AudioSource&gt;(...).Also(s =&gt;
	/// s.loop = true) still yields the AudioSource.
	/// </summary>
	static T Also<T>(this T value, Action<T> set)
	{
		set(value);
		return value;
	}

	/// <summary>
	/// UIScreen is a plain object, not a component, so it is created with new and its screen
	/// becomes a child of the canvas. isScreenOn stays false.
	/// </summary>
	static T Screen<T>(string name, Transform canvas) where T : UIScreen, new() => new T { screen = Obj(name, canvas) };

	/// <summary>
	/// Each life is an Image child spaced 0.3 apart along x, so with 10 lives Life1 sits at 0 and
	/// Life10 at 2.7.
	/// </summary>
	static GameObject LivesBar(string name, Transform parent, int lives)
	{
		GameObject bar = Obj(name, parent);
		for (int i = 0; i < lives; i++)
			Add<Image>(Obj("Life" + (i + 1), bar.transform, i * 0.3f));
		return bar;
	}

	/// <summary>
	/// Only the first of the nine levels starts active. Ground is centred at x 0 with width 8, so
	/// it spans -4 to 4 with its top at -0.68 + 0.5 = -0.18. The wall is centred at 3.75 with width
	/// 0.5, so it spans 3.5 to 4 and runs 2 high from y -0.5 to 1.5.
	/// </summary>
	static Transform World(string name, string levelPrefix)
	{
		Transform world = Obj(name).transform;
		for (int i = 0; i < 9; i++)
		{
			GameObject level = Obj(levelPrefix + (i + 1), world, active: i == 0);
			Obj("StartPosition", level.transform, -3, 0);
			foreach (var (part, x, y, w, h) in new[] { ("Ground", 0f, -0.68f, 8f, 1f), ("Wall", 3.75f, 0.5f, 0.5f, 2f) })
			{
				GameObject solid = Obj(part, level.transform, x, y);
				// Putting both parts on the Ground layer lets the player's whatIsGround mask match
				// them.
				solid.layer = LayerMask.NameToLayer("Ground");
				Add<BoxCollider2D>(solid).size = new Vector2(w, h);
			}
		}
		return world;
	}

	static void Build()
	{
		GameObject camera = Obj("Main Camera", null, 0, 0);
		// The MainCamera tag is what Unity's Camera.main looks up.
		camera.tag = "MainCamera";
		Add<Camera>(camera);
		Add<CameraShake>(camera);

		// UI
		Transform canvas = Obj("Canvas").transform;
		UIManager ui = Add<UIManager>(Obj("UIManager"));
		ui.mainMenuScreen = Screen<MainMenuScreen>("MainMenuScreen", canvas);
		ui.mainMenuScreen.storeBtn = Obj("StoreButton", ui.mainMenuScreen.screen.transform);
		ui.mainMenuScreen.levelOfPlayerText = TextObj("LevelOfPlayerText", ui.mainMenuScreen.screen.transform);
		ui.mainMenuScreen.totalExperienceGainedText = TextObj("ExperienceText", ui.mainMenuScreen.screen.transform);
		ui.mainMenuScreen.bestStageUnlockedText = TextObj("BestStageText", ui.mainMenuScreen.screen.transform);
		ui.quitMenuScreen = Screen<QuitMenuScreen>("QuitMenuScreen", canvas);
		ui.IAPScreen = Screen<IAPScreen>("IAPScreen", canvas);
		ui.settingsScreen = Screen<SettingsScreen>("SettingsScreen", canvas);
		ui.mainGameplayScreen = Screen<MainGameplayScreen>("MainGameplayScreen", canvas);
		ui.gamePauseScreen = Screen<GamePauseScreen>("GamePauseScreen", canvas);
		ui.loadingScreen = Screen<LoadingScreen>("LoadingScreen", canvas);
		ui.gameOverScreen = Screen<GameOverScreen>("GameOverScreen", canvas);
		ui.gameOverScreen.continueButton = Obj("ContinueButton", ui.gameOverScreen.screen.transform);
		Obj("WatchAdIcon", ui.gameOverScreen.continueButton.transform);
		ui.gameCompleteScreen = Screen<GameCompleteScreen>("GameCompleteScreen", canvas);
		// These two start inactive, unlike the screens above, which Obj leaves active.
		ui.worldSelectionScreen = Obj("WorldSelectionScreen", canvas, active: false);
		ui.selectModePanel = Obj("SelectModePanel", canvas, active: false);
		ui.genericMessageText = TextObj("GenericMessageText", canvas);
		Transform hud = ui.mainGameplayScreen.screen.transform;

		LivesManager lives = Add<LivesManager>(Obj("LivesManager"));
		lives.liveBarParent10 = LivesBar("LivesBar10", hud, 10);
		lives.livesBarParent20 = LivesBar("LivesBar20", hud, 20);
		// The 10-life bar starts as the current bar, and GameManager's allHealthImageParent is
		// pointed at the same bar further down.
		lives.livesBarParent = lives.liveBarParent10;
		Image oxygenImage = Add<Image>(Obj("OxygenBar", hud));
		// The anchor shares the image's object, and both are handed to PlayerOxygenBar.
		UIAnchor oxygenBar = Add<UIAnchor>(oxygenImage.gameObject);

		SoundManager sound = Add<SoundManager>(Obj("SoundManager"));
		// Each Add call adds a separate AudioSource to the same object, giving three independent
		// sources: looping music, effects and walking.
		sound.musicSource = Add<AudioSource>(sound.gameObject).Also(s => { s.clip = new AudioClip { name = "MainMusic" }; s.loop = true; });
		sound.effectsSource = Add<AudioSource>(sound.gameObject);
		sound.walkSource = Add<AudioSource>(sound.gameObject).Also(s => s.clip = new AudioClip { name = "Walk" });
		sound.jumpSound = new AudioClip { name = "Jump" };
		sound.dieDound = new AudioClip { name = "Die" };
		sound.startUIClickClip = new AudioClip { name = "StartClick" };
		sound.normalUIClickClip = new AudioClip { name = "Click" };

		Add<GameStatsScript>(Obj("GameStats"));
		Add<UnityAnalyticsManager>(Obj("UnityAnalyticsManager"));
		Add<HeyzapTest>(Obj("HeyzapTest"));
		Add<MainAdManager>(Obj("MainAdManager"));
		Add<PurchasingScript>(Obj("PurchasingScript"));
		Add<FirebaseNotificationsManager>(Obj("FirebaseNotificationsManager"));
		NativeShare share = Add<NativeShare>(Obj("NativeShare"));
		// The sharing character is created inactive at the scene root.
		share.characterForSharing = Obj("CharacterForSharing", active: false);
		Add<SpriteRenderer>(share.characterForSharing);

		// Worlds and levels
		Transform classic = World("ClassicWorld", "W1Level"), newWorld = World("NewWorld", "W2Level");
		// The index is zero-based, so Level(true, 4) is W1Level5 and Level(true, 8) is W1Level9.
		Transform Level(bool inClassic, int index) => (inClassic ? classic : newWorld).GetChild(index);
		// LevelManager gets only the classic world's nine levels, in child order.
		Add<LevelManager>(Obj("LevelManager")).allLevels = Enumerable.Range(0, 9).Select(i => classic.GetChild(i).gameObject).ToArray();

		// Prefabs live under an inactive parent, so only their copies wake up.
		Transform prefabs = Obj("Prefabs", active: false).transform;
		GameObject ball = Obj("PongBall", prefabs);
		ball.tag = "PongBall";
		// The ball stays kinematic until PongBallScript.AddForceAndBegin makes it dynamic and
		// applies the impulse.
		Add<Rigidbody2D>(ball).bodyType = RigidbodyType2D.Kinematic;
		Add<BoxCollider2D>(ball).size = new Vector2(0.1f, 0.1f);
		Add<SpriteRenderer>(ball);
		Add<PongBallScript>(ball);
		GameObject bullet = Obj("CannonBullet", prefabs);
		bullet.tag = "Obstacle";
		Add<Rigidbody2D>(bullet).bodyType = RigidbodyType2D.Kinematic;
		Add<BoxCollider2D>(bullet);
		// The bullet carries two children: a BulletSpikes animation and a BrickDetector.
		Add<CannonBulletScript>(bullet).Also(b => { b.bulletUpMoveSpeed = 1f; b.bulletMoveRightSpeed = 2f; b.deathRotateSpeed = 300f; });
		Add<Animation>(Obj("BulletSpikes", bullet.transform));
		Add<TellDadToFall>(Obj("BrickDetector", bullet.transform));

		// Player
		Transform gameplay = Obj("Gameplay").transform;
		// Gameplay and every level sit at the origin, so the character's start at (-3, 0)
		// coincides with each level's StartPosition.
		GameObject character = Obj("Character", gameplay, -3, 0, active: false);
		Add<Rigidbody2D>(character);
		Add<BoxCollider2D>(character).size = new Vector2(0.16f, 0.3f);
		PlayerManager player = Add<PlayerManager>(character);
		player.playerSprite = Add<SpriteRenderer>(character);
		player.playerAnimator = Add<Animator>(character);
		Add<ConstantForce2D>(character);
		Add<JumpModifier>(character).Also(j => { j.fallMultiplier = 2.5f; j.jumpModifier = 2f; });
		Add<UnderwaterJumpModifier>(character);
		PlayerOxygenBar oxygen = Add<PlayerOxygenBar>(character);
		oxygen.oxygenBar = oxygenBar;
		oxygen.oxygenBarImage = oxygenImage;
		oxygen.colorGradient = new Gradient { colorKeys = new[] { new GradientColorKey(Color.green, 0), new GradientColorKey(Color.red, 1) } };
		// The collider is 0.3 high and centred on the character, so y -0.15 is its bottom edge.
		// The side checks at ±0.07 stay just inside its 0.08 half width.
		player.groundCheck = Obj("GroundCheck", character.transform, 0, -0.15f).transform;
		player.groundCheckLeft = Obj("GroundCheckLeft", character.transform, -0.07f, -0.15f).transform;
		player.groundCheckRight = Obj("GroundCheckRight", character.transform, 0.07f, -0.15f).transform;
		// A layer mask sets bit n for layer n, so the mask selects only the Ground layer.
		player.whatIsGround = 1 << LayerMask.NameToLayer("Ground");
		player.jumpForce = 4.2f;
		player.jumpTime = 0.35f;
		player.distLeftRightRay = 0.12f;
		player.distToDetectGround = 0.05f;
		player.maxTimeToJumpAfterGrounded = 0.1f;
		player.maxDashTime = 0.3f;
		player.groundSprite = new Sprite { name = "Ground" };
		player.underWaterSprite = new Sprite { name = "UnderWater" };
		player.underWaterForceY = 1.2f;
		player.underWaterCrouchForceY = -2f;
		player.constantForceJump = 0.6f;
		player.constantForceModifyTime = 0.4f;
		// The ball prefab is inactive under Prefabs, so only copies of it become active.
		player.ballPrefab = ball;
		player.ballForceX = 1.5f;
		player.ballForceY = 3f;
		player.realParent = gameplay;

		// Traps: one object per field of AnimationTriggerManager, in its level.
		AnimationTriggerManager traps = Add<AnimationTriggerManager>(Obj("AnimationTriggerManager"));
		traps.player = character.transform;
		// Maps prefix plus field name to the created value, for example "L2" + "brick1" gives
		// "L2brick1".
		var made = new Dictionary<string, object>();
		// Only the struct-typed fields are treated as trap groups, and each one needs a trapGroups
		// entry.
		foreach (FieldInfo group in typeof(AnimationTriggerManager).GetFields().Where(f => f.FieldType.IsValueType))
		{
			var (inClassic, index, prefix) = trapGroups[group.Name];
			object boxed = group.GetValue(traps);
			foreach (FieldInfo f in group.FieldType.GetFields())
			{
				object value = MakeTrap(prefix, f, Level(inClassic, index));
				// A null means MakeTrap had nothing to build, so the field keeps its default value
				// and nothing is recorded.
				if (value != null)
					f.SetValue(boxed, made[prefix + f.Name] = value);
			}
			group.SetValue(traps, boxed);
		}
		// Fetches a recorded trap. A missing key throws KeyNotFoundException and a wrong T throws
		// InvalidCastException.
		T Trap<T>(string key) => (T)made[key];

		Add<Target>(Trap<GameObject>("L3rotatingBrick")).Also(t => { t.rotateSpeed = 180f; t.moveSpeed = 0.5f; });
		Add<ObstacleObjectTriggersScript>(Trap<Animator>("L4ballAnim").gameObject);
		Trap<Transform>("L2spikeThatFollowsPlayer").localPosition = new Vector3(2.424f, 0.436f, 0);
		// Builds a FollowerSpikeHolder under the following spike, with a FollowerSpike under the
		// holder.
		Obj("FollowerSpike", Obj("FollowerSpikeHolder", Trap<Transform>("L2spikeThatFollowsPlayer")).transform);
		// Traps that a reset puts back start where it puts them.
		Trap<GameObject>("L2brick1").transform.localPosition = new Vector3(-0.356f, -0.454f, 0);
		Trap<GameObject>("L2brick2").transform.localPosition = new Vector3(0.535f, 0.147f, 0);
		Trap<GameObject>("L2brick3").transform.localPosition = new Vector3(1.426f, 0.747f, 0);
		// This sets the world position, which equals the local one because the level and its world
		// both sit at the origin.
		Trap<Animation>("L9extraLongSpike").transform.position = new Vector3(-0.723f, 0.8836533f, 0);
		// Child 0 of an Animation trap is the Spike child that MakeTrap gave it.
		Trap<Animation>("L9spikeLeftToRight").transform.GetChild(0).localPosition = new Vector3(-0.03f, 2.22f, 0);
		Trap<Animation>("W2L7centerPipePlatformLeftAnim").transform.localPosition = new Vector3(0.99f, -0.4f, 0);
		Trap<Animation>("W2L7centerPipePlatformRightAnim").transform.localPosition = new Vector3(1.3f, -0.4f, 0);
		Trap<Animation>("W2L8ballWithSpikeAnim").transform.localPosition = new Vector3(5.620999f, 1.543f, 0);
		Trap<Animation>("W2L8brickWithButtonAnim").transform.localPosition = new Vector3(2.04f, 1.057f, 0);
		Trap<Animation>("W1L5brickThatBlocksEntranceAnim").transform.localPosition = new Vector3(-0.4999995f, 2.075f, 0);
		// spikesFromTop is the Spikes object that MakeTrap created beside the laser in its level.
		Trap<LaserCollissionHandler>("W1L5redLaser").spikesFromTop.transform.localPosition = new Vector3(0.39f, 2.22f, 0);
		Trap<Transform>("W1LEndteleportPosRate").localPosition = new Vector3(2f, 1f, 0);
		Trap<Transform>("W1LEndteleportPosMainMeu").localPosition = new Vector3(-2f, 1f, 0);
		Trap<Animation>("L8brickSpikeFall").transform.localPosition = new Vector3(-2.3f, 1.2f, 0);
		Add<AnimateExtraLongSpike>(Trap<Animation>("L9extraLongSpike").gameObject);
		// Turns the brick's Spike child into a pressable button. It is renamed and untagged, and
		// its collider is enabled, so the player can land on it and PressingButtonScript sees the
		// Character collision.
		GameObject button = Trap<Animation>("W2L8brickWithButtonAnim").transform.GetChild(0).gameObject;
		button.name = "W2L8Button";
		button.tag = "Untagged";
		button.GetComponent<PolygonCollider2D>().enabled = true;
		Add<PressingButtonScript>(button).pressedOffset = new Vector3(0, -0.05f, 0);
		Add<WaterVerticalFollow>(Trap<GameObject>("L_6waterVerticalFollow")).Also(w => { w.speed = 0.5f; w.offestY = -0.3f; });
		// The side wall's collider starts disabled.
		Add<BoxCollider2D>(Trap<Animation>("L_7sideWallFallAnim").gameObject).enabled = false;

		GameObject stillBrick = Trap<GameObject>("L10stillBrick"), rotatingBrick = Trap<GameObject>("L10rotatingBrick");
		stillBrick.transform.localPosition = new Vector3(1.5f, 1f, 0);
		rotatingBrick.transform.localPosition = new Vector3(1f, 1f, 0);
		Add<SpriteRenderer>(stillBrick);
		Add<SpriteRenderer>(rotatingBrick);
		testAddForce circling = Add<testAddForce>(rotatingBrick);
		circling.box = stillBrick.transform;
		// The ball-game platform sits in W1Level5 at (0.5, 0.5), with a BallStart point 0.1 above
		// it.
		circling.platform = Obj("PlatformBallGame", Level(true, 4), 0.5f, 0.5f);
		Obj("BallStart", circling.platform.transform, 0, 0.1f);

		CannonScript cannon = Add<CannonScript>(Trap<GameObject>("L_7cannon"));
		Transform cannonT = cannon.transform;
		cannon.player = character.transform;
		cannon.bulletToFire = bullet;
		// The cannon's reference points are children at fixed offsets: fire point 0.2 up, right
		// limit 3 across, upper limit 1.5 up and lower limit 0.5 down.
		cannon.bulletFirePos = Obj("FirePos", cannonT, 0, 0.2f).transform;
		cannon.rightMostPos = Obj("RightMost", cannonT, 3f, 0).transform;
		cannon.upMax = Obj("UpMax", cannonT, 0, 1.5f).transform;
		cannon.downMin = Obj("DownMin", cannonT, 0, -0.5f).transform;

		// Paddle level (world 1 level 5)
		Transform paddleLevel = Level(true, 4);
		GameObject paddle = Trap<GameObject>("W1L5pongPlatform");
		paddle.name = "PongPlatform";
		paddle.transform.localPosition = new Vector3(-2.222f, 1.271f, 0);
		// The paddle is 0.6 wide, and its ball spawn point sits 0.15 above its centre.
		Add<BoxCollider2D>(paddle).size = new Vector2(0.6f, 0.1f);
		Obj("BallSpawnPoint", paddle.transform, 0, 0.15f);
		player.pongPlatform = paddle;
		// The player drives the paddle through this PongManager's SetSpeed.
		player.pongPlatformManager = Add<PongManager>(paddle);
		player.pongBallParent = Trap<GameObject>("W1L5pongBallsParent").transform;
		GameObject joystick = Trap<GameObject>("W1L5pongJoyStick");
		joystick.name = "PongJoystick";
		joystick.tag = "PongJoystick";
		Add<PolygonCollider2D>(joystick);
		// Also returns the handler, so setting its name and tag renames and tags the laser's
		// object.
		Trap<LaserCollissionHandler>("W1L5redLaser").Also(l => l.name = "RedLaser").tag = "RedLaser";
		Transform bricks = Obj("PaddleBricks", paddleLevel, 0, 2.5f).transform;
		// Six bricks 0.5 wide, spaced 0.6 apart, run from x -1.5 to 1.5 at height 2.5. Their names
		// contain "Brick", which is what PongBallScript checks before hiding one.
		for (int i = 0; i < 6; i++)
		{
			GameObject brick = Obj("Brick" + (i + 1), bricks, -1.5f + i * 0.6f);
			Add<SpriteRenderer>(brick);
			Add<BoxCollider2D>(brick).size = new Vector2(0.5f, 0.2f);
		}

		// Last level (world 1 level 9)
		Transform lastLevel = Level(true, 8);
		GameManager game = Add<GameManager>(Obj("GameManager"));
		game.lastLevelTopBricksParent = Obj("TopBricks", lastLevel, 0, 2f).transform;
		// Eight kinematic bricks sit 1 apart, from x -3.5 to 3.5, at height 2.
		for (int i = 0; i < 8; i++)
			Add<Rigidbody2D>(Obj("TopBrick" + (i + 1), game.lastLevelTopBricksParent, -3.5f + i)).bodyType = RigidbodyType2D.Kinematic;
		game.UsedBricksParent = Obj("UsedBricks", lastLevel).transform;
		game.endText = Add<TextMesh>(Obj("EndText", lastLevel, 0, 1f)).Also(t => t.text = "THE END");
		EndButtonsManager endButtons = Add<EndButtonsManager>(Obj("EndButtons", lastLevel, 1f, 0));
		endButtons.boxCollider2D = Add<BoxCollider2D>(endButtons.gameObject);

		game.classicWorldParent = classic;
		game.newWorldParent = newWorld;
		// allLevels receives the classic world's transform, whose children are its levels.
		game.allLevels = classic;
		game.player = character.transform;
		game.shakeText = Obj("ShakeText", hud);
		game.allHealthImageParent = lives.liveBarParent10;
		game.canPlay10LivesMode = true;
		game.canvas = canvas.gameObject;
		game.referenceImages = Obj("ReferenceImages");
		game.continueButton = ui.gameOverScreen.continueButton;
		game.levelNumberText = TextObj("LevelNumberText", hud, "1");
	}

	/// <summary>An object for one trap field, named after it; triggers carry their level's prefix.</summary>
	static object MakeTrap(string prefix, FieldInfo f, Transform level)
	{
		// The field type alone decides what gets built.
		Type t = f.FieldType;
		// A GameObject list gets an empty list and no scene object.
		if (t == typeof(List<GameObject>))
			return new List<GameObject>();
		// Fields of types that are not Unity objects return null, so the caller leaves them unset.
		if (!typeof(UnityEngine.Object).IsAssignableFrom(t))
			return null;
		// Only GameObject fields whose names contain "Trigger" become triggers.
		bool trigger = f.Name.Contains("Trigger") && t == typeof(GameObject);
		// For example, prefix "L2" and field spikeBrick3Trigger take the table entry
		// "TakeOutTheSpikes", giving the name L2TakeOutTheSpikes.
		string name = prefix + (trigger ? TriggerName(prefix, f.Name) : f.Name);
		GameObject go = Obj(name, level);
		if (trigger)
		{
			go.tag = "GameTrigger";
			Add<BoxCollider2D>(go).isTrigger = true;
			// These start off: an earlier step of their level turns them on.
			go.SetActive(!new[] { "L2StartFallingDown", "L4BallMoveTowardsRight", "L8MakeSpikeFollowPlayer", "W2L7CheckForJump", "W2L7CheckForGround" }.Contains(name));
			return go;
		}
		// An Animation trap gets a child Spike tagged Obstacle, with its collider off.
		if (t == typeof(Animation))
		{
			GameObject spike = Obj(name + "Spike", go.transform);
			spike.tag = "Obstacle";
			Add<PolygonCollider2D>(spike).enabled = false;
		}
		// The laser's handler is added here, so the branch below skips it. Its spikes become a
		// separate Spikes object in the same level.
		if (t == typeof(LaserCollissionHandler))
			Add<LaserCollissionHandler>(go).spikesFromTop = Add<Animation>(Obj(name + "Spikes", level));
		// A BoxCollider2D field gets a disabled collider. Any other component type is added as it
		// is, while GameObject and Transform fields need nothing added.
		if (t == typeof(BoxCollider2D))
			Add<BoxCollider2D>(go).enabled = false;
		else if (t != typeof(GameObject) && t != typeof(Transform) && t != typeof(LaserCollissionHandler))
			go.AddComponent(t);
		// Returns the value in the field's own type: the object, its transform or the matching
		// component.
		return t == typeof(GameObject) ? go : t == typeof(Transform) ? go.transform : (object)go.GetComponent(t);
	}

	static string TriggerName(string prefix, string field)
	{
		// The table is checked first, keyed by prefix plus field name.
		if (triggerNames.TryGetValue(prefix + field, out string name))
			return name;
		// Otherwise "spikeTrigger" becomes "Spike", any other "Trigger" is dropped, and the first
		// letter is capitalised. For example, checkForJumpTrigger gives CheckForJump, which with
		// prefix W2L7 is one of the triggers that start off.
		string stem = field.Replace("spikeTrigger", "Spike").Replace("Trigger", "");
		return char.ToUpper(stem[0]) + stem.Substring(1);
	}
}
