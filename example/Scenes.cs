// The host's part: builds each scene's objects, components, names, tags, hierarchy and field
// values as Unity would load the scene file. Unity's scene files are not written.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public const string First = "Splash";

	/// <summary>
	/// Pairs each scene name with a builder through Host.Register: lambdas for the small scenes and
	/// named methods for the rest. Builders only create objects, so each run makes a new, separate
	/// set.
	/// </summary>
	public static void Register()
	{
		Host.Register(First, () => Add<MASHStartLoading>(O("StartLoading")));
		Host.Register("MASHInGameLoading", () => Add<MASHInGameLoading>(O("Loading")));
		Host.Register("MainMenu", MainMenu);
		Host.Register("LevelSelection", LevelSelection);
		Host.Register("Store", () => { AdObject(); Add<StoreSceneHandler>(O("Store")); });
		Host.Register("AdsTestScene", () => { AdObject(); GameObject g = O("AdsTest"); Add<AdsTestSceneHandler>(g); Add<AdvertisementSettingsReadTest>(g); });
		Host.Register("Gameplay Raft", GameplayRaft);
		Host.Register("GamePlay Waypoint", GamePlayWaypoint);
	}

	/// <summary>
	/// The stub's GameObject constructor already registers the object with Host and starts it
	/// active, so SetActive changes anything only for active: false; with no parent the object
	/// stays at the root.
	/// </summary>
	static GameObject O(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		var g = new GameObject(name) { tag = tag };
		if (parent != null) g.transform.SetParent(parent.transform);
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Position is set after parenting, so x, y and z are world coordinates even under a parent:
	/// level 3's Start gets x = 300 whatever Level3's own position is.
	/// </summary>
	static GameObject O(string name, float x, float y, float z, GameObject parent = null)
	{
		GameObject g = O(name, parent);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static T Add<T>(GameObject g) where T : Component, new() { return g.AddComponent<T>(); }

	/// <summary>
	/// Returns the Text, not the object; callers that need the object, like LevelNo, go through its
	/// gameObject.
	/// </summary>
	static Text Label(string name, string text, GameObject parent = null)
	{
		Text t = Add<Text>(O(name, parent));
		t.text = text;
		return t;
	}

	/// <summary>Sets a serialized private field, as the scene file does.</summary>
	static void Set(object target, string field, object value)
	{
		// With Instance, Public and NonPublic, GetField finds fields declared on the runtime type
		// and non-private inherited ones, but not private fields of base classes; an absent name
		// makes GetField return null and SetValue throw NullReferenceException.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
	}

	/// <summary>
	/// All three ad scripts share one root object; every scene except the two loading scenes begins
	/// with this call, so each of them builds its own copy.
	/// </summary>
	static void AdObject()
	{
		GameObject g = O("AdInitializer");
		Add<AdInitializer>(g);
		Add<AdInitializerJS>(g);
		Add<AdCallingTestJS>(g);
	}

	static void MainMenu()
	{
		AdObject();
		GameObject menu = O("Menu");
		Add<MainMenuButtons>(menu);
		Add<MainMenuHandler>(menu);
		O("RateUsDialogue");
		O("RemoveAds");
		O("Advertisement");
	}

	static void LevelSelection()
	{
		AdObject();
		GameObject selection = O("Selection");
		// Two style groups of ten buttons, 20 in all; each group root is a child of Selection and
		// also an entry of LevelButtonStyleParents.
		SelectionSceneButtons buttons = Add<SelectionSceneButtons>(selection);
		Add<SelectionScreenBackHandler>(selection);
		buttons.LevelButtonStyleParents = new GameObject[2];
		for (int s = 0; s < 2; s++)
		{
			GameObject parent = buttons.LevelButtonStyleParents[s] = O("ButtonStyle" + s, selection);
			for (int i = 0; i < 10; i++)
			{
				// Names are one-based: i = 0 gives Level1 and i = 9 gives Level10, so both groups
				// repeat the same ten names.
				GameObject button = O("Level" + (i + 1), parent);
				Add<Button>(button);
				Add<LevelSelectionButton>(button).Lock = O("Lock", button);
			}
		}
		O("Image", 0, 0, 0);
	}

	static void GameplayRaft()
	{
		AdObject();
		Add<GamePlaySceneBackHandler>(O("GameplayBack"));
		Label("objectiveText", "Objective: Reach the island and save yourself");
		Add<RefreshLevelNoOnStart>(Label("LevelNo", "").gameObject);
		GameObject controller = O("GameplayController");
		GameplayController gameplay = Add<GameplayController>(controller);
		gameplay.Levels = new GameplayLevelInfo[11];
		for (int i = 0; i < 11; i++)
			gameplay.Levels[i] = new GameplayLevelInfo { FirstPersonFlag = i % 2 == 1, ThirdPersonFlag = i % 2 == 0 };
		Add<GameplayScreensHandler>(controller);
		InputControl input = Add<InputControl>(O("InputControl"));

		GameObject player = O("Player", null, "Player");
		Add<BoxCollider>(player);
		FPSPlayer fps = Add<FPSPlayer>(player);
		// Key 7 is the KeyID of the locked door built below, so the player already holds its key.
		Add<KeysHolder>(player).KeyIDs = new[] { 7 };
		WeaponBehavior weapon = Add<WeaponBehavior>(O("Weapon", player));
		weapon.InputComponent = input;
		weapon.FPSPlayerComponent = fps;
		fps.WeaponBehaviorComponent = weapon;
		fps.PlayerWeaponsComponent = Add<PlayerWeapons>(player);
		fps.PlayerWeaponsComponent.weaponOrder = new[] { weapon };
		O("TPCameraPivot", player, "TPCameraPivot").transform.localPosition = new Vector3(0, 2, 0);

		GameObject mainCamera = O("MainCamera", 0, 10, -10);
		// Tagged afterwards because the positioned overload takes no tag; the stub's Camera.main
		// needs this tag and an enabled Camera.
		mainCamera.tag = "MainCamera";
		Add<Camera>(mainCamera);
		Add<CameraControl>(mainCamera).playerObj = player;
		var follow = Add<UnityStandardAssets.Utility.SmoothFollow>(mainCamera);
		// Set finds the field by name through reflection, so a renamed field fails only when this
		// scene is built.
		Set(follow, "rotationDamping", 3f);
		Set(follow, "heightDamping", 2f);

		GameObject canvas = O("Controls");
		Add<Canvas>(canvas);
		InputCanvasUIController ui = Add<InputCanvasUIController>(canvas);
		ui.DefaultInput = input;
		ui.WeaponSelectionScreen = O("WeaponSelection", canvas);
		ui.PauseScreen = O("PauseScreen", canvas, active: false);
		ui.GCScreen = O("LevelComplete", canvas, active: false);
		// Labels under inactive screens are skipped by the stub's GameObject.Find and
		// FindObjectsOfType until their screen is activated.
		Label("CompleteText", "Level Complete", ui.GCScreen);
		ui.GFScreen = O("LevelFail", canvas, active: false);
		Label("FailText", "Level Failed", ui.GFScreen);
		ui.DelayedUseTime = 3f;
		ui.DelayedBar = O("DelayedBar", O("DelayedBarBack", canvas));

		GameObject elevator = O("Elevator", 0, 0, 20);
		Elevator lift = Add<Elevator>(elevator);
		lift.FloorInfos = new ElevatorFloorInfo[2];
		// Floor i has its stop point at (0, 5i, 20) and its door one unit further along z: floor 0
		// is at height 0 and floor 1 at height 5.
		for (int i = 0; i < 2; i++)
		{
			ElevatorDoor door = Add<ElevatorDoor>(O("FloorDoor" + i, 0, 5 * i, 21));
			Add<Animator>(door.gameObject);
			lift.FloorInfos[i] = new ElevatorFloorInfo { LiftStopPoint = O("LiftStop" + i, 0, 5 * i, 20).transform, ConnectedElevatorDoor = door };
		}
		// Placed at y 5, floor 1's height, which matches FloorNo 1, the second of the two
		// FloorInfos.
		ElevatorCallButton call = Add<ElevatorCallButton>(O("ElevatorCallButton", 1, 5, 21));
		call.ConnectedElevatorGO = elevator;
		call.FloorNo = 1;
		ElevatorGOButton go = Add<ElevatorGOButton>(O("ElevatorGOButton", elevator));
		go.ConnectedElevatorGO = elevator;
		go.ConnectedDoorGO = O("LiftDoor", elevator);
		Add<Animator>(go.ConnectedDoorGO);
		Add<ElevatorDoor>(go.ConnectedDoorGO);

		// One loop builds both doors: false gives Door at x -5 with no key, KeyID -1 and
		// clockwise; true gives LockedDoor at x 5, needing key 7 and anticlockwise.
		foreach (bool locked in new[] { false, true })
		{
			GameObject doorObject = O(locked ? "LockedDoor" : "Door", locked ? 5 : -5, 0, 5);
			Add<HingeJoint>(doorObject);
			DoorOpenPickUp door = Add<DoorOpenPickUp>(doorObject);
			door.RequiresKey = locked;
			door.KeyID = locked ? 7 : -1;
			door.isClockwise = !locked;
			door.PlayerKeys = player.GetComponent<KeysHolder>();
		}

		Add<BoxCollider>(O("SecurityCam", 0, 4, 0));
		// Find returns the first active object of that name in Host.objects, which is the one just
		// made unless an earlier active object shares the name; Checkpoint below relies on the
		// same.
		Add<SecurityCamDetector>(GameObject.Find("SecurityCam"));
		Add<AlarmOffOnPickUp>(O("AlarmOff", 3, 0, 3));

		GameObject shark = O("Shark", 0, 0, -20);
		Add<BoxCollider>(shark);
		Add<NavMeshAgent>(shark);
		Animator sharkAnimator = Add<Animator>(shark);
		// AnimationController drives isAttacking on the Animator added just before, the same one
		// Damage receives.
		Add<AnimationController>(shark);
		SharkAttack attack = Add<SharkAttack>(shark);
		attack.AttackPoint = player.transform;
		attack.PlayerDamageRate = 10;
		Damage damage = Add<Damage>(shark);
		damage.animatorController = sharkAnimator;
		damage.lifeBar = O("LifeBar", shark);
		damage.lifeBar.transform.localScale = new Vector3(0, 1, 1);

		GameObject enemy = O("Enemy", null, "Flesh");
		enemy.transform.position = new Vector3(-30, 0, 3);
		Add<BoxCollider>(enemy);
		Add<CharacterDamage>(enemy);
		// C# evaluates the left side first, so LocationDamage is added before AI, and the new AI
		// is then stored in AIComponent.
		Add<LocationDamage>(enemy).AIComponent = Add<AI>(enemy);
		GameObject civilian = O("Civilian", -30, 0, 0);
		Add<Animator>(civilian);
		CapturedCivillianHandler captured = Add<CapturedCivillianHandler>(civilian);
		captured.RandomAfraidPoseChangeMinTime = 1f;
		captured.RandomAfraidPoseChangeMaxTime = 3f;

		Add<BoxCollider>(O("Checkpoint", 10, 0, 10));
		Add<Checkpoint>(GameObject.Find("Checkpoint"));
		// new GameObject runs the stub's constructor, so the Coin is registered with Host before
		// Host.Prefab receives it.
		Add<SpawnGOONDeath>(O("Spawner", 2, 0, 2)).Prefab = Host.Prefab(new GameObject("Coin"));

		GameObject deathCamera = O("DeathCamera");
		Add<Renderer>(deathCamera);
		DeathHandler death = Add<DeathHandler>(deathCamera);
		death.CameraAnimator = Add<Animator>(deathCamera);
		death.CameraMaterialsToDie = new[] { new Material { name = "DeadCamera" } };
		death.CameraLightGO = O("DeathLight", deathCamera);
		Add<Renderer>(death.CameraLightGO);
		death.CameraLightMaterialsToDie = new[] { new Material { name = "DeadLight" } };
		death.ObjectsToDestroyAfterDeath = new[] { O("Hud") };

		Add<FollowTargetCamera>(O("FollowCamera", 0, 5, -5)).Target = player.transform;
		Add<LookAtTargetController>(O("LookAtCamera", 10, 5, 0)).Target = player.transform;
		Add<SmoothLookAt>(O("SmoothLookAtCamera", -10, 5, 0)).target = player;
		Add<PersistanceStoragePath>(O("Storage"));

		// The intro comes last: it disables every camera, and the security camera finds Camera.main at Start.
		GameObject intro = O("MissionIntro");
		MissionStartAnimation mission = Add<MissionStartAnimation>(intro);
		GameObject introUI = O("IntroUI", intro);
		mission.HelpLabel = Label("HelpLabel", "", introUI);
		Add<TextCharacterByCharacterAppearance>(mission.HelpLabel.gameObject);
		mission.ObjectsToEnable = new[] { introUI };
		mission.MissionStartObjectiveTexts = new[] { "Reach the island", "Find Woods and rocks" };
		mission.AnimDuration = 12f;
		// Each intro camera sits on its own rig under MissionIntro; the two cameras pair with the
		// two switch timings, 3 and 4 seconds.
		mission.MissionStartCameras = new[] { Add<Camera>(O("IntroCamera0", O("IntroRig0", intro))), Add<Camera>(O("IntroCamera1", O("IntroRig1", intro))) };
		mission.MissionStartCamerasSwitchTimings = new[] { 3f, 4f };
	}

	static void GamePlayWaypoint()
	{
		AdObject();
		TruckGamePlay game = Add<TruckGamePlay>(O("TruckGamePlay"));
		game.TLevels = new GameObject[10];
		game.Levels = new LevelInfoRickShaw[10];
		game.FreePositions = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			game.TLevels[i] = O("Level" + i);
			// Kinds cycle with i % 3: 0 is collection, 1 photo and 2 checkpoint, so level 4 (4 % 3
			// = 1) is a photo level; LTime runs from 60 at level 0 to 150 at level 9.
			game.Levels[i] = new LevelInfoRickShaw
			{
				RickShawPosition = O("Start", 100 * i, 0, 10, game.TLevels[i]),
				LevelHelpText = "Level " + i + " help",
				ObjectiveText = "Level " + i + " objective",
				isObjectCollection = i % 3 == 0,
				isPhotoCaptured = i % 3 == 1,
				isCheckpoint = i % 3 == 2,
				LTime = 60 + 10 * i,
				selectedAssetsIndex = i % 3
			};
			game.FreePositions[i] = O("FreePosition" + i, 10 * i, 0, -50);
		}
		game.RickShaws = new[] { Vehicle("Vehicle0"), Vehicle("Vehicle1") };
		// Every result screen starts inactive.
		game.GameCompleteController = O("GameComplete", active: false);
		game.GameOverController = O("GameOver", active: false);
		game.PausedController = O("Paused", active: false);
		game.BustedController = O("Busted", active: false);
		game.OutOfFuelController = O("OutOfFuel", active: false);
		game.TimesUpController = O("TimesUp", active: false);
		game.GotNewLimoScreen = O("GotNewLimo", active: false);
		game.ObjectiveText = Label("ObjectiveText", "");
		game.MainObjectiveText = Label("MainObjectiveText", "");
		game.TargetText = Label("TargetText", "");
		game.EarnedCoinText = Label("EarnedCoinText", "");
		game.BlackOut = O("BlackOut");
		Add<BlackOutHandler>(game.BlackOut);
		game.aListener = Add<AudioListener>(O("Listener"));
		game.GameSounds = Add<SoundController>(O("Sounds"));
		game.GameSounds.photoAudioSource = Add<AudioSource>(O("PhotoSound", game.GameSounds.gameObject));
		game.GameSounds.ButtonAudioSource = Add<AudioSource>(O("ButtonSound", game.GameSounds.gameObject));
		game.loading = O("loading");
		game.ArrowIcon = O("ArrowIcon");
		game.SteeringIcon = O("SteeringIcon");
		game.Arrow = O("Arrow");
		game.Steering = O("Steering");
		game.targetController = O("targetController");
		// Three icons, one for each value that i % 3 gives selectedAssetsIndex.
		game.assetsIcon = new[] { O("AssetIcon0"), O("AssetIcon1"), O("AssetIcon2") };
		game.fLevelTCollider = O("fLevelTCollider");
		game.gameCompleteStars = O("Stars");
		for (int i = 0; i < 3; i++) O("Star" + i, game.gameCompleteStars);
		game.TimeObj = O("TimeObj");
		game.GameDriveControlls = O("GameDriveControlls");
		game.cameraSelection = O("MainCamera", 0, 5, -10);
		game.cameraSelection.tag = "MainCamera";
		Add<Camera>(game.cameraSelection);
		Add<SmoothFollow>(game.cameraSelection);
		game.AutoPassenger = O("AutoPassenger");
		game.timerControler = O("timerControler");
		game.pakingController = O("pakingController");
		game.HelpTextController = O("HelpTextController");
		game.ObjectTarget = O("ObjectTarget");
		Add<TargetTimer>(O("Timer", game.ObjectTarget));
		game.PhotoTarget = O("PhotoTarget");
		game.CheckPointTarget = O("CheckPointTarget");
		// Only the object and checkpoint targets get a Timer child with TargetTimer.
		Add<TargetTimer>(O("Timer", game.CheckPointTarget));
		game.flash = O("flash");
		game.EnemyJeep = O("EnemyJeep");
		game.help = O("help");
		Add<RotateArround>(O("Orbiter", 10, 0, 0)).Target = O("OrbitCenter").transform;
	}

	/// <summary>
	/// A vehicle as TruckGamePlay reads it: child 0 holds three cargo sets of four targets, children
	/// 1 to 4 are the wheels, 5 to 8 their meshes, child 11 the lights with the siren as child 3.
	/// </summary>
	static GameObject Vehicle(string name)
	{
		GameObject vehicle = O(name);
		Add<RickShawDrive>(vehicle);
		GameObject assets = O("Assets", vehicle);
		for (int i = 0; i < 3; i++)
		{
			GameObject cargo = O("Cargo" + i, assets);
			for (int j = 0; j < 4; j++) O("Target" + j, cargo);
		}
		for (int i = 0; i < 4; i++) Add<WheelCollider>(O("Wheel" + i, vehicle)).suspensionDistance = 0.2f;
		// GetChild(i + 1) skips Assets at index 0, so WheelMesh0 follows Wheel0 at child 1 and
		// WheelMesh3 follows Wheel3 at child 4; this needs the wheels to be made right after
		// Assets.
		for (int i = 0; i < 4; i++) Add<WheelColliderSync>(O("WheelMesh" + i, vehicle)).TyreWheelColliderGameObject = vehicle.transform.GetChild(i + 1).gameObject;
		O("Body", vehicle);
		O("Cabin", vehicle);
		GameObject lights = O("Lights", vehicle);
		// i < 3 leaves Light0 to Light2 active, while child 3, named Siren, starts inactive; Body
		// and Cabin above keep Lights at index 11.
		for (int i = 0; i < 4; i++) O(i == 3 ? "Siren" : "Light" + i, lights, active: i < 3);
		O("Horn", vehicle);
		return vehicle;
	}
}
