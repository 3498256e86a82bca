// The host's part that Unity's scene files would hold: the scenes "loader" and "game", built in
// code with the engine stand-in's API. No art: a shown thing is a label or a renderer.
using PathologicalGames;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Each name maps to the method that builds that scene; nothing is built here, only stored in
	/// Engine.Scenes.
	/// </summary>
	public static void Register()
	{
		Engine.Scenes["loader"] = Loader;
		Engine.Scenes["game"] = Game;
	}

	static void Loader()
	{
		// The loader scene holds a level loader, a "Loading" label given a rotation vector about z
		// only, and AdMobPlugin beside AdsServer on one object.
		Obj("Loader").AddComponent<CommonLoadLevel>();
		GameObject spinner = Text("Spinner", null, 0, 0, "Loading");
		spinner.AddComponent<CommonRotate>().rotationVector = new Vector3(0, 0, -180);
		GameObject ads = Obj("AdsServer");
		ads.AddComponent<AdMobPlugin>();
		ads.AddComponent<AdsServer>();
	}

	static void Game()
	{
		GameObject global = Obj("Global");
		global.AddComponent<Global>();
		global.AddComponent<InputSwipeDetect>();
		global.AddComponent<InputButtonPress>();
		global.AddComponent<ConfigureAudio>();
		global.AddComponent<InventoryController>();

		GameObject splatter = Obj("ButtonSplatter");
		Source(splatter);
		// The splatter's AudioSource gets no clip of its own; the two click sounds go to
		// HudButtonSplatter instead.
		splatter.AddComponent<HudButtonSplatter>().clips = new[] { Sound("click1"), Sound("click2") };

		Source(Obj("_MusicTrack"), Sound("music", 60), true).playOnAwake = true;
		GooglePlayController googlePlay = Obj("GooglePlay").AddComponent<GooglePlayController>();
		Obj("Elements").AddComponent<SpawnPool>().poolName = "Elements";
		// Two 45-wide ground pieces centred at x 0 and 45 meet end to end, spanning -22.5 to 22.5
		// and 22.5 to 67.5, both at y -4.23.
		foreach (GameObject ground in new[] { Obj("Ground1", null, 0, -4.23f), Obj("Ground2", null, 45, -4.23f) })
		{
			ground.AddComponent<BoxCollider2D>().size = new Vector2(45, 1);
			ground.AddComponent<Renderer>();
			ground.AddComponent<CommonParallaxExact>();
		}

		GameObject controller = Obj("GameController");
		// The start, restart and end scripts share one object and its AudioSource, whose clip is
		// the 1.5-second death sound.
		SceneStartGame startGame = controller.AddComponent<SceneStartGame>();
		SceneRestartGame restartGame = controller.AddComponent<SceneRestartGame>();
		SceneEndGame endGame = controller.AddComponent<SceneEndGame>();
		Source(controller, Sound("death", 1.5f));

		GameObject scene = Obj("SCENE");
		scene.AddComponent<SceneMove>();
		GameObject hills = Obj("Hills", scene, 0, 1, 10);
		hills.AddComponent<Renderer>();
		hills.AddComponent<CommonParallax>().multiply = 0.5f;

		// GameComponents starts inactive, so the Dasher, the horde and the HUD under it stay
		// inactive with it; startGame and restartGame are handed it below.
		GameObject gameComponents = Obj("GameComponents", scene, active: false);
		// The moving root is tagged PlayerBase; its child DasherCollider carries the Player tag
		// and the trigger box.
		GameObject dasher = Obj("Dasher", gameComponents, -4, -2.729826f, tag: "PlayerBase");
		// playFirst makes "run" the clip played on enable; lengths are in seconds, and run,
		// falling and sliding loop while the rest play once.
		Animation dasherAnimation = Anim(dasher, true, Clip("run", 1, WrapMode.Loop), Clip("land", 0.3f), Clip("falling", 1, WrapMode.Loop),
			Clip("sliding", 1, WrapMode.Loop), Clip("jump", 0.6f), Clip("die", 1.5f));
		Source(dasher);
		dasher.AddComponent<Rigidbody2D>().isKinematic = true;
		DasherMove move = dasher.AddComponent<DasherMove>();
		move.playerJumpAnimations = new[] { "jump" };
		move.runningSounds = new[] { Sound("step1", 0.15f), Sound("step2", 0.15f), Sound("step3", 0.15f) };
		move.slideClip = Sound("slide", 0.5f);
		move.modifiers.slowDownOnHit = 2;
		dasher.AddComponent<CommonLockZPosition>();
		// DasherCollide sits on the child, so it is handed the root transform and the root's
		// Animation explicitly.
		GameObject dasherCollider = Obj("DasherCollider", dasher, tag: "Player");
		Box2D(dasherCollider, 1, 2, true);
		DasherCollide collide = dasherCollider.AddComponent<DasherCollide>();
		collide.root = dasher.transform;
		collide.ani = dasherAnimation;
		dasherCollider.AddComponent<AchievementHeadKick>();
		move.slideParticles = Particles("SlideParticles", dasher);
		move.jumpParticles = Particles("JumpParticles", dasher);
		Particles("gore", dasher);

		// The horde is placed at x -15.08739, just behind the chase range's start of -15; the
		// range ends at -6.
		GameObject horde = Obj("followingHorde", gameComponents, -15.08739f, -2.729826f);
		SceneChasingZombies chasing = horde.AddComponent<SceneChasingZombies>();
		chasing.startPosition = -15;
		chasing.endPosition = -6;
		Source(horde, Sound("growl", 2), true);
		horde.AddComponent<AudioCheckEnabled>();
		GameObject hordeZombie = Obj("HordeZombie", horde, tag: "Zombie");
		Anim(hordeZombie, true, Clip("run", 1, WrapMode.Loop), Clip("chow", 1, WrapMode.Loop));
		Source(hordeZombie);
		ZombieChow hordeChow = hordeZombie.AddComponent<ZombieChow>();
		hordeChow.chowIfBehind = true;
		hordeChow.chowClips = new[] { "chow" };
		hordeChow.chowSounds = new[] { Sound("chow1"), Sound("chow2") };
		// The dust is switched off here and listed in a CommonActivate on the horde that has
		// onStart set.
		GameObject hordeDust = Particles("hordeDust", horde).gameObject;
		hordeDust.SetActive(false);
		CommonActivate dustOnStart = horde.AddComponent<CommonActivate>();
		dustOnStart.onStart = true;
		dustOnStart.objects = new[] { hordeDust };

		// The HUD sits under GameComponents, so it is inactive in the hierarchy while that object
		// is.
		GameObject hud = Obj("GameHud", gameComponents);
		GameObject distance = Obj("Distance", hud, -6, 4);
		// Parts adds the whole and fraction labels as children, and the tuple fills baseText and
		// subText in that order.
		HudDisplayDistance displayDistance = distance.AddComponent<HudDisplayDistance>();
		(displayDistance.baseText, displayDistance.subText) = Parts(distance);
		Source(distance, Sound("tick", 0.1f));
		GameObject runBest = Obj("RunBest", hud, -6, 3);
		HudDisplaySpeed displayRunBest = runBest.AddComponent<HudDisplaySpeed>();
		displayRunBest.displayTopVelocity = true;
		(displayRunBest.baseText, displayRunBest.subText) = Parts(runBest);
		// The pause button is built with no triggers; its ScenePause is added afterwards, and the
		// trigger list is replaced at the end of this block.
		HudButton pauseButton = Button("PauseButton", hud, 6, 4, "Pause");
		ScenePause pause = pauseButton.gameObject.AddComponent<ScenePause>();
		// ScenePause gets the button's own label, the hidden "Paused" prompt, and red and white as
		// its on and off colours.
		pause.textMesh = pauseButton.GetComponent<TextMesh>();
		pause.prompt = Text("PausePrompt", hud, 0, 2, "Paused", false);
		pause.onColour = new Color(1, 0, 0);
		pause.offColour = new Color(1, 1, 1);
		pauseButton.triggerScripts = new MonoBehaviour[] { pause };
		Text("SpeedMeter", hud, 6, 3, "Speed").AddComponent<HudScaleToSpeed>();

		// Tagged MainCamera at z -10: Camera.main finds the camera by that tag, and rays it casts
		// start at z -10, in front of the panels placed at local z 10 under it.
		GameObject cameraObject = Obj("Main Camera", scene, 0, 0, -10, "MainCamera");
		cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<CameraAspectRatio>();
		CameraShake shake = cameraObject.AddComponent<CameraShake>();
		shake.curveX = Curve(0, 0, 0.1f, 1);
		shake.curveY = Curve(0, 0, 0.1f, -1);
		shake.curveRot = Curve(0, 0, 0.1f, 1);
		// Kept in spawn, which is given its sequence, the menu and the score display near the end.
		SceneSpawn spawn = cameraObject.AddComponent<SceneSpawn>();
		cameraObject.AddComponent<CameraHeightOffset>().follow = dasher.transform;
		cameraObject.AddComponent<AchievementDistance>();

		// The haze is a camera child at local z 10, so at world z 0; its renderer starts disabled
		// with a fresh Material.
		GameObject redHaze = Obj("RedHaze", cameraObject, 0, 0, 10);
		Renderer hazeRenderer = redHaze.AddComponent<Renderer>();
		hazeRenderer.enabled = false;
		hazeRenderer.material = new Material();
		// The haze curve rises from 0 to 1 at time 0.5 and falls back to 0 at time 1.
		redHaze.AddComponent<HudRedHaze>().curve = Curve(0, 0, 0.5f, 1, 1, 0);

		GameObject menu = Obj("Menu", cameraObject, 0, 0, 10, active: false);
		menu.AddComponent<HudMenu>();
		GameObject logo = Text("Logo", menu, 0, 3, "Run!");
		logo.AddComponent<CommonScaleBounce>().curve = Curve(0, 1, 1, 1.1f, 2, 1);
		logo.AddComponent<MenuSliceBox>();
		// Play triggers startGame; its testKey, Return, is a key the host's keydown command can
		// send.
		HudButton play = Button("PlayButton", menu, 0, 1, "Play", startGame);
		play.testKey = KeyCode.Return;
		// Settings triggers nothing itself; its revealOnStart is set once the settings panel
		// exists.
		HudButton settingsButton = Button("SettingsButton", menu, 0, -0.5f, "Settings");
		GameObject topDistance = Obj("TopDistance", menu, 0, -2);
		HudDistanceScore topDistanceScore = topDistance.AddComponent<HudDistanceScore>();
		topDistanceScore.top = true;
		(topDistanceScore.baseText, topDistanceScore.subText) = Parts(topDistance);
		// Only Sign in starts active; each lambda sets one request flag on its
		// GooglePlayButtonRequest before the button is shown or hidden.
		GameObject signIn = PlayRequest("SignInButton", menu, 5, 2, "Sign in", true, r => r.login = true);
		GameObject leaderboard = PlayRequest("LeaderboardButton", menu, 5, 0.5f, "Leaderboard", false, r => r.showLeaderboards = true);
		GameObject achievements = PlayRequest("AchievementsButton", menu, 5, -1, "Achievements", false, r => r.showAchievements = true);
		GameObject signOut = PlayRequest("SignOutButton", menu, 5, -2.5f, "Sign out", false, r => r.logout = true);
		GameObject menuPrompts = Text("MenuPrompts", menu, 0, -3, "Sign in to Google Play", false);
		GameObject loggingIn = Text("LoggingIn", menu, 0, -3.5f, "Logging in...", false);
		Text("PlayLog", menu, 0, -4.3f, "").AddComponent<GooglePlayLog>();

		GameObject settings = Obj("Settings", cameraObject, 0, 0, 10, active: false);
		CommonDeactivate closeSettings = settings.AddComponent<CommonDeactivate>();
		closeSettings.objects = new[] { settings };
		settingsButton.revealOnStart = new[] { settings };
		// Both toggles sit at x -5; the flag picks music or sound for the check, for ToggleAudio
		// and for the label text.
		Toggle("MusicToggle", settings, 2, true);
		Toggle("SoundToggle", settings, 0.5f, false);
		Button("BackButton", settings, -5, -1, "Back", closeSettings);

		GameObject getReady = Text("GetReady", cameraObject, 0, 2, "Get ready!", false);
		// Text passes no z, so the local position is set again here to put the label at z 10 like
		// the other camera children.
		getReady.transform.localPosition = new Vector3(0, 2, 10);
		getReady.AddComponent<CommonDisableAfterTime>().disableTime = 1.5f;
		play.revealOnStart = new[] { getReady };

		GameObject death = Obj("DeathScreen", cameraObject, 0, 0, 10, active: false);
		CommonActivate deathButtons = death.AddComponent<CommonActivate>();
		Text("Title", death, 0, 3, "You were eaten").AddComponent<CommonScaleOnStart>().curve = Curve(0, 0, 0.3f, 1);
		HudButton restart = Button("RestartButton", death, -3, 0.5f, "Retry", restartGame);
		restart.revealOnStart = new[] { getReady };
		HudButton toMenu = Button("MenuButton", death, 3, 0.5f, "Menu", restartGame);
		// Retry and Menu trigger the same restartGame; Menu names TriggerMain as the method to
		// call.
		toMenu.triggerScriptsMethod = "TriggerMain";
		// Both death buttons start inactive and are the objects of the death screen's
		// CommonActivate, which has onStart set and a delay of 1.
		restart.gameObject.SetActive(false);
		toMenu.gameObject.SetActive(false);
		deathButtons.onStart = true;
		deathButtons.delay = 1;
		deathButtons.objects = new[] { restart.gameObject, toMenu.gameObject };
		GameObject topScore = Obj("TopScore", death, 0, -1);
		HudDisplaySpeed topScoreDisplay = topScore.AddComponent<HudDisplaySpeed>();
		topScoreDisplay.displayTopSavedVelocity = true;
		(topScoreDisplay.baseText, topScoreDisplay.subText) = Parts(topScore);
		GameObject bestDistance = Obj("BestDistance", death, 0, -2);
		HudDistanceScore bestDistanceScore = bestDistance.AddComponent<HudDistanceScore>();
		bestDistanceScore.top = true;
		(bestDistanceScore.baseText, bestDistanceScore.subText) = Parts(bestDistance);
		GameObject deathPlay = Obj("DeathPlay", death, 0, -3.5f);
		// Inside DeathPlay, the leaderboard button goes in activate and the sign-in button in
		// deactivate; both are built active.
		GooglePlayActivateIfLoggedIn ifLoggedIn = deathPlay.AddComponent<GooglePlayActivateIfLoggedIn>();
		ifLoggedIn.activate = new[] { PlayRequest("DeathLeaderboard", deathPlay, -3, 0, "Leaderboard", true, r => r.showLeaderboards = true) };
		ifLoggedIn.deactivate = new[] { PlayRequest("DeathSignIn", deathPlay, 3, 0, "Sign in", true, r => r.login = true) };

		// The login lists activate Leaderboard, Achievements and Sign out and deactivate Sign in,
		// the prompt and the logging-in label; the logout lists do the opposite for those four
		// buttons; the failed-login lists deactivate the logging-in label and activate Sign in.
		googlePlay.activateOnLogin = new[] { leaderboard, achievements, signOut };
		googlePlay.deactivateOnLogin = new[] { signIn, menuPrompts, loggingIn };
		googlePlay.deactivateOnLoginFailed = new[] { loggingIn };
		googlePlay.activateOnLoginFailed = new[] { signIn };
		googlePlay.activateOnLogout = new[] { signIn };
		googlePlay.deactivateOnLogout = new[] { leaderboard, achievements, signOut };
		googlePlay.menuPrompts = menuPrompts;
		googlePlay.loggingIn = loggingIn;

		// The scene scripts are handed the panels built above; restartGame gets death, game, menu
		// and HUD.
		startGame.menuComponents = menu;
		startGame.gameComponents = gameComponents;
		restartGame.deathComponents = death;
		restartGame.gameComponents = gameComponents;
		restartGame.menuComponents = menu;
		restartGame.gameHud = hud;
		endGame.deadComponents = death;
		endGame.disableOnDeath = new[] { hud };
		endGame.playerDeathAnimations = new[] { "die" };

		// Head and Arm are inactive, parentless templates tagged Limb; the zombie's kill script is
		// given them below.
		Transform head = Limb("Head"), arm = Limb("Arm");
		// The zombie is an inactive template with no parent, tagged Zombie, named both by
		// SceneSpawn and by each barrier's CommonSpawn.
		GameObject zombie = Obj("Zombie", tag: "Zombie", active: false);
		SceneTouchZombieKill kill = zombie.AddComponent<SceneTouchZombieKill>();
		// playFirst is false, so this Animation has no default clip.
		kill.zombieAnimator = Anim(zombie, false, Clip("tpose", 0.2f), Clip("walk"), Clip("lurch"), Clip("die1"), Clip("die2"), Clip("chow", 1, WrapMode.Loop));
		Source(zombie);
		// The box centre sits 2.73 below the zombie's origin; at y 0 that is level with the Dasher
		// at y -2.729826.
		Box2D(zombie, 1, 2, true).offset = new Vector2(0, -2.73f);
		kill.deathAnimations = new[] { "die1", "die2" };
		kill.deathSounds = new[] { Sound("zombieDie1"), Sound("zombieDie2") };
		kill.dropArmOnAnimation = 1;
		kill.deathParticles = Particles("deathParticles", zombie);
		kill.chompSound = Sound("chomp");
		kill.head = head;
		kill.arm = arm;
		kill.headSpawn = Obj("headSpawn", zombie, 0, -1.9f).transform;
		kill.armSpawn = Obj("armSpawn", zombie, 0, -2.5f).transform;
		ZombieChow chow = zombie.AddComponent<ZombieChow>();
		chow.chowClips = new[] { "chow" };
		chow.chowSounds = new[] { Sound("chow1"), Sound("chow2") };
		zombie.AddComponent<CommonAnimateRandom>().clips = new[] { "walk", "lurch" };
		zombie.AddComponent<CommonDespawn>();

		// The barrier template holds a 1x1 Killzone trigger at y -3.23 and, 6 to the right, a
		// spawner of the zombie template.
		GameObject barrier = Obj("Barrier", tag: "Element", active: false);
		barrier.AddComponent<CommonDespawn>();
		GameObject spikes = Obj("Spikes", barrier, 0, -3.23f, tag: "Killzone");
		Box2D(spikes, 1, 1, true);
		spikes.AddComponent<Renderer>();
		Obj("ZombieSpawner", barrier, 6, 0).AddComponent<CommonSpawn>().spawnObject = zombie.transform;

		spawn.sequence = new[] {
			new SceneSpawn.SpawnSequence { name = "zombie", spawnRandomObject = new[] { zombie.transform }, delayPreSpawn = 1, delayPostSpawn = 1 },
			new SceneSpawn.SpawnSequence { name = "barrier", spawnRandomObject = new[] { barrier.transform }, delayPreSpawn = 1.5f, delayPostSpawn = 1 },
		};
		spawn.activateOnStart = new[] { menu };
		spawn.scoreDisplay = hud;
	}

	static Transform Limb(string name)
	{
		// Limbs get a non-kinematic rigidbody and a solid, non-trigger 0.5 box, unlike the trigger
		// boxes elsewhere.
		GameObject limb = Obj(name, tag: "Limb", active: false);
		limb.AddComponent<Rigidbody2D>();
		Box2D(limb, 0.5f, 0.5f, false);
		limb.AddComponent<ZombieHeadFly>();
		ZombieBodyPartCollide splat = limb.AddComponent<ZombieBodyPartCollide>();
		splat.emitParticles = Particles("splatParticles", limb);
		splat.clips = new[] { Sound("splat1"), Sound("splat2") };
		Source(limb);
		limb.AddComponent<CommonDespawn>();
		return limb.transform;
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to it: RedHaze at local z
	/// 10 under the camera at z -10 lands at world z 0; activity is set last.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true)
	{
		GameObject g = new GameObject(name) { tag = tag };
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	static GameObject Text(string name, GameObject parent, float x, float y, string text, bool active = true)
	{
		GameObject g = Obj(name, parent, x, y, active: active);
		g.AddComponent<TextMesh>().text = text;
		return g;
	}

	/// <summary>A number shown in two parts: the whole part and the fraction.</summary>
	static (TextMesh, TextMesh) Parts(GameObject g)
	{
		// Names follow the parent, as in "DistanceWhole" and "DistanceFraction"; the fraction sits
		// one unit to the right and starts as ".0".
		return (Text(g.name + "Whole", g, 0, 0, "0").GetComponent<TextMesh>(), Text(g.name + "Fraction", g, 1, 0, ".0").GetComponent<TextMesh>());
	}

	/// <summary>A button: tag Button, a box collider, a label and a HudButton that triggers the scripts.</summary>
	static HudButton Button(string name, GameObject parent, float x, float y, string label, params MonoBehaviour[] triggers)
	{
		GameObject g = Text(name, parent, x, y, label);
		g.tag = "Button";
		g.AddComponent<BoxCollider>().size = new Vector3(3, 1, 1);
		HudButton button = g.AddComponent<HudButton>();
		button.triggerScripts = triggers;
		return button;
	}

	/// <summary>A button whose HudButton triggers the GooglePlayButtonRequest beside it.</summary>
	static GameObject PlayRequest(string name, GameObject parent, float x, float y, string label, bool active, System.Action<GooglePlayButtonRequest> request)
	{
		HudButton button = Button(name, parent, x, y, label);
		GooglePlayButtonRequest trigger = button.gameObject.AddComponent<GooglePlayButtonRequest>();
		// The request flag is set before the trigger list and before activity, which is applied
		// last.
		request(trigger);
		button.triggerScripts = new MonoBehaviour[] { trigger };
		button.gameObject.SetActive(active);
		return button.gameObject;
	}

	static void Toggle(string name, GameObject parent, float y, bool music)
	{
		GameObject g = Obj(name, parent, -5, y, tag: "ToggleButton");
		g.AddComponent<BoxCollider>().size = new Vector3(3, 1, 1);
		HudButtonToggle toggle = g.AddComponent<HudButtonToggle>();
		toggle.checkMusic = music;
		toggle.checkSound = !music;
		toggle.toggledOnObject = Text(name + "On", g, 0, 0, (music ? "Music" : "Sounds") + ": on");
		toggle.toggledOffObject = Text(name + "Off", g, 0, 0, (music ? "Music" : "Sounds") + ": off");
		ToggleAudio audio = g.AddComponent<ToggleAudio>();
		audio.music = music;
		toggle.triggerOnToggle = new MonoBehaviour[] { audio };
	}

	static BoxCollider2D Box2D(GameObject g, float width, float height, bool trigger)
	{
		BoxCollider2D box = g.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	static ParticleSystem Particles(string name, GameObject parent)
	{
		return Obj(name, parent).AddComponent<ParticleSystem>();
	}

	static AnimationClip Clip(string name, float length = 1, WrapMode wrapMode = WrapMode.Once)
	{
		return new AnimationClip { name = name, length = length, wrapMode = wrapMode };
	}

	/// <summary>An Animation with these clips; with playFirst the first is its clip, played on enable.</summary>
	static Animation Anim(GameObject g, bool playFirst, params AnimationClip[] clips)
	{
		Animation animation = g.AddComponent<Animation>();
		foreach (AnimationClip clip in clips) animation.AddClip(clip, clip.name);
		// clips[0] needs at least one clip when playFirst is true; with false, clip is null.
		animation.clip = playFirst ? clips[0] : null;
		return animation;
	}

	static AudioClip Sound(string name, float length = 0.3f)
	{
		return new AudioClip { name = name, length = length };
	}

	static AudioSource Source(GameObject g, AudioClip clip = null, bool loop = false)
	{
		AudioSource source = g.AddComponent<AudioSource>();
		source.clip = clip;
		source.loop = loop;
		return source;
	}

	/// <summary>A curve from pairs of time and value.</summary>
	static AnimationCurve Curve(params float[] pairs)
	{
		// Integer division drops an odd last value; Curve(0, 0, 0.5f, 1, 1, 0) gives the keys (0,
		// 0), (0.5, 1) and (1, 0).
		Keyframe[] keys = new Keyframe[pairs.Length / 2];
		for (int i = 0; i < keys.Length; i++) keys[i] = new Keyframe(pairs[2 * i], pairs[2 * i + 1]);
		return new AnimationCurve(keys);
	}
}
