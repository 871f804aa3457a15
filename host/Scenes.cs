using Core;
using UnityEngine;

/// <summary>
/// The game's two scenes as the engine would load them: each builder only creates the objects the
/// code looks up and sets their inspector fields; the engine then sends Awake/OnEnable/Start.
/// </summary>
public static class Scenes
{
	public const string LOADER = "Loader";
	public const string MAIN = "Main";

	/// <summary>Registers both builders with the engine under their scene names.</summary>
	public static void Register()
	{
		Engine.RegisterScene(LOADER, BuildLoader);
		Engine.RegisterScene(MAIN, BuildMain);
	}

	/// <summary>
	/// "Loader": a GUI root holding the loading screen with GameLoader, its progress bar and its
	/// tip label. GameLoader.Start loads the data, fills the pool and loads "Main".
	/// </summary>
	public static void BuildLoader()
	{
		GameObject root = new GameObject("UI Root");
		root.layer = LayerMask.NameToLayer("GUI");
		GameObject screen = Child(root, "LoaderPanel");
		screen.AddComponent<UIPanel>();
		GameLoader loader = screen.AddComponent<GameLoader>();
		loader.progressBar = Child(screen, "ProgressBar").AddComponent<UIProgressBar>();
		loader.progressBar.value = 0f;
		loader.tipLabel = Child(screen, "Tip").AddComponent<UILabel>();
	}

	/// <summary>
	/// "Main": `_Game` with Game, the player (collider, kinematic Rigidbody, animator, gadgets, model
	/// with its clips, particles), the camera (clips, weather transform) and the GUI root whose
	/// direct children are the pooled panels.
	/// </summary>
	public static void BuildMain()
	{
		// First in the scene, so Game.Awake runs before the others.
		GameObject gameObject = new GameObject("_Game");
		Game game = gameObject.AddComponent<Game>();

		Transform weather = new GameObject("Weather").transform;

		GameObject cameraObject = new GameObject("Main Camera");
		cameraObject.tag = "MainCamera";
		cameraObject.AddComponent<Camera>();
		Animation cameraClips = cameraObject.AddComponent<Animation>();
		AddClip(cameraClips, "Camera Main Menu", 4f, WrapMode.Loop);
		AddClip(cameraClips, "Camera Cutscene", 1.9f, WrapMode.Once);
		BreakLooseCamera camera = cameraObject.AddComponent<BreakLooseCamera>();
		camera.m_Weather = weather;

		GameObject playerObject = new GameObject("Player");
		playerObject.layer = LayerMask.NameToLayer("Player");
		BoxCollider box = playerObject.AddComponent<BoxCollider>();
		box.center = new Vector3(0f, 0.9f, 0f);
		box.size = new Vector3(0.8f, 1.8f, 0.6f);
		Rigidbody body = playerObject.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.useGravity = false;
		// Played at speed 0.5, so it ends within the 1.95 s of PreparingToRun.
		AddClip(playerObject.AddComponent<Animation>(), "Player Cutscene", 0.9f, WrapMode.Once);
		BreakLoosePlayer player = playerObject.AddComponent<BreakLoosePlayer>();
		PlayerAnimator animator = playerObject.AddComponent<PlayerAnimator>();
		PlayerGadgets gadgets = playerObject.AddComponent<PlayerGadgets>();

		GameObject model = Child(playerObject, "Model");
		Animation clips = model.AddComponent<Animation>();
		AddClip(clips, "Main Menu Idle 1", 3f, WrapMode.Loop);
		AddClip(clips, "Opening Cutscene", 1.9f, WrapMode.Once);
		AddClip(clips, "Run Cycle", 0.7f, WrapMode.Loop);
		AddClip(clips, "Running Attack", 0.6f, WrapMode.Once);
		AddClip(clips, "Death 1", 1.5f, WrapMode.ClampForever);
		AddClip(clips, "Death 2", 1.5f, WrapMode.ClampForever);
		AddClip(clips, "Death L Side", 1.2f, WrapMode.ClampForever);
		AddClip(clips, "Death R Side", 1.2f, WrapMode.ClampForever);
		AddClip(clips, "Death Zombie", 1.5f, WrapMode.ClampForever);
		AddClip(clips, "Fall", 0.8f, WrapMode.Loop);
		AddClip(clips, "Jump 1", 0.8f, WrapMode.Once);
		AddClip(clips, "Jump 2", 0.8f, WrapMode.Once);
		AddClip(clips, "Jump 3", 1f, WrapMode.Once);
		AddClip(clips, "Rage Attack", 0.7f, WrapMode.Loop);
		AddClip(clips, "Rage bash 1", 0.6f, WrapMode.Once);
		AddClip(clips, "Rage bash 2", 0.6f, WrapMode.Once);
		AddClip(clips, "Damage Run Cycle", 0.7f, WrapMode.Loop);
		AddClip(clips, "L Side Jump", 0.4f, WrapMode.Once);
		AddClip(clips, "R Side Jump", 0.4f, WrapMode.Once);
		AddClip(clips, "L Side Jump into void", 1f, WrapMode.ClampForever);
		AddClip(clips, "R Side Jump into void", 1f, WrapMode.ClampForever);
		AddClip(clips, "Dual Pistol Run Cycle", 0.7f, WrapMode.Loop);
		AddClip(clips, "Jetboots Run Cycle", 0.7f, WrapMode.Loop);
		AddClip(clips, "Dive roll", 0.5f, WrapMode.Once);

		gadgets.headMaterial = Child(model, "Head");
		gadgets.headMaterial.AddComponent<Renderer>();
		gadgets.torsoMaterial = Child(model, "Torso");
		gadgets.torsoMaterial.AddComponent<Renderer>();
		gadgets.legsMaterial = Child(model, "Legs");
		gadgets.legsMaterial.AddComponent<Renderer>();
		gadgets.hood = Child(model, "Hood");
		gadgets.backPack = Child(model, "BackPack");
		gadgets.lPistol = Child(model, "Pistol L");
		gadgets.rPistol = Child(model, "Pistol R");
		gadgets.jetboot1 = Child(model, "JetBoot 1");
		gadgets.jetboot2 = Child(model, "JetBoot 2");
		gadgets.jetboot3 = Child(model, "JetBoot 3");
		gadgets.jetboot4 = Child(model, "JetBoot 4");

		animator.playerModel = model;
		animator.shadow = Child(playerObject, "Shadow");
		animator.particleOwner = Child(playerObject, "Particles");
		animator.lShot = Particle(animator.particleOwner, "Shot L");
		animator.rShot = Particle(animator.particleOwner, "Shot R");
		animator.furyAttack = Particle(animator.particleOwner, "Fury Attack");
		animator.auraFuryAttack = Particle(animator.particleOwner, "Fury Aura");
		animator.tapAttack1 = Particle(animator.particleOwner, "Tap Attack 1");
		animator.tapAttack2 = Particle(animator.particleOwner, "Tap Attack 2");
		animator.shotZombie = Particle(animator.particleOwner, "Shot Zombie");
		animator.jumpJet = Particle(animator.particleOwner, "Jump Jet");
		animator.getCoins = Particle(animator.particleOwner, "Get Coins");

		GameObject uiRoot = new GameObject("UI Root");
		uiRoot.layer = LayerMask.NameToLayer("GUI");
		GameObject guiObject = Child(uiRoot, "GUI");
		GuiController gui = guiObject.AddComponent<GuiController>();

		game.player = player;
		game.playerAnimator = animator;
		game.playerGadgets = gadgets;
		game.guiController = gui;
		game.m_MainCamera = camera;
		game.clearPlayerPrefs = false;
		game.initialGameState = Game.InitialGameState.AS_PRODUCTION;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.layer = parent.layer;
		return child;
	}

	static ParticleSystem Particle(GameObject parent, string name)
	{
		return Child(parent, name).AddComponent<ParticleSystem>();
	}

	static void AddClip(Animation animation, string name, float length, WrapMode wrapMode)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		clip.length = length;
		clip.wrapMode = wrapMode;
		animation.clips.Add(clip);
	}
}
