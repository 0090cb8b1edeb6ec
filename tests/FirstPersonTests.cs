// The first-person scene "Gameplay Raft" (002_Utility): what a player does in it and the rules that rests on.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Most tests call Level to skip the intro; the others use Load alone and so run while the intro
/// still plays.
/// </summary>
public class FirstPersonTests : Play
{
	/// <summary>
	/// Looked up on every access, so after a reload it returns the new scene's object; Controls and
	/// Player work the same way.
	/// </summary>
	InputControl Input { get { return Object.FindObjectOfType<InputControl>(); } }

	InputCanvasUIController Controls { get { return Object.FindObjectOfType<InputCanvasUIController>(); } }

	FPSPlayer Player { get { return Find<FPSPlayer>("Player"); } }

	/// <summary>Loads the level and waits out the 12 s mission intro.</summary>
	void Level(int level = 1)
	{
		PlayerPrefs.SetInt("SelectedLevel", level);
		Load("Gameplay Raft");
		// The extra 0.1 s lets the frame that ends the intro run, so the controls and main camera
		// are live afterwards.
		Host.Run(12.1f);
	}

	[Fact]
	public void MissionIntro()
	{
		Load("Gameplay Raft");
		Text help = Find<Text>("HelpLabel");
		Assert.Null(Find("Controls"));
		Assert.False(Find<Camera>("MainCamera").enabled);
		Assert.True(Find<Camera>("IntroCamera0").enabled);
		Assert.Null(Find("IntroRig1"));
		Host.Run(0.3f);
		Assert.Equal("Reach ", help.text);
		Host.Run(2.8f);
		Assert.Equal("Reach the island", help.text);
		Assert.Null(Find("IntroRig0"));
		Assert.True(Find<Camera>("IntroCamera1").enabled);
		Host.Run(3f);
		Assert.Equal("Find W", help.text);
		// At 12.1 s, the sum of the runs above, the controls exist, the main camera is on and the
		// intro UI and last intro camera are destroyed.
		Host.Run(6f);
		Assert.NotNull(Find("Controls"));
		Assert.True(Find<Camera>("MainCamera").enabled);
		Assert.Null(Find("IntroUI"));
		Assert.Null(Find("IntroCamera1"));
	}

	[Fact]
	public void ButtonsSetAndClearTheInputFlags()
	{
		Level();
		// Each row holds the pressed message, the released message and the public InputControl
		// field; the sprint row sends one message twice, so that button toggles.
		string[,] buttons =
		{
			{ "MoveForwardPressed", "MoveForwardReleased", "forwardHold" }, { "UsePressedDown", "UsePressOnClick", "useHold" },
			{ "ShootPressDown", "ShootPressUp", "fireHold" }, { "ZoomPressDown", "ZoomPressUp", "zoomHold" },
			{ "ReloadPressDown", "ReloadPressUp", "reloadPress" }, { "GrenadePressDown", "GrenadePressUp", "grenadeHold" },
			{ "HolsterPressDown", "HolsterPressUp", "holsterPress" }, { "JumpPressDown", "JumpPressUp", "jumpHold" },
			{ "CrouchPressDown", "CrouchPressUp", "crouchHold" }, { "CameraChangePressDown", "CameraChangePressUp", "toggleCameraHold" },
			{ "DropWeaponPressDown", "DropWeaponPressUp", "dropPress" }, { "ToggleFlashLightPressDown", "ToggleFlashLightPressUp", "flashlightPress" },
			{ "SelectFlashLightPressDown", "SelectFlashLightPressUp", "selectFlashLightPress" }, { "SelectNextGernadePressDown", "SelectNextGernadePressUp", "selectGrenPress" },
			{ "SprintPressOnClick", "SprintPressOnClick", "sprintHold" }
		};
		// The nine extra passes build the weapon names: i = 15 gives SelectWeap1PressDown,
		// SelectWeap1PressUp and selectWeap1Press, up to slot 9 at i = 23.
		for (int i = 0; i < buttons.GetLength(0) + 9; i++)
		{
			bool weapon = i >= buttons.GetLength(0);
			string down = weapon ? "SelectWeap" + (i - buttons.GetLength(0) + 1) + "PressDown" : buttons[i, 0];
			string up = weapon ? down.Replace("Down", "Up") : buttons[i, 1];
			// GetField by name alone finds only public fields, so a renamed or private field gives
			// null and GetValue throws.
			FieldInfo flag = typeof(InputControl).GetField(weapon ? "selectWeap" + (i - buttons.GetLength(0) + 1) + "Press" : buttons[i, 2]);
			Send("Controls", down);
			Assert.True((bool)flag.GetValue(Input), down);
			Send("Controls", up);
			Assert.False((bool)flag.GetValue(Input), up);
		}
		CnControls.CnInputManager.SetAxis("Horizontal", 0.5f);
		Frames(1);
		Assert.Equal(0.5f, Input.lookX);
	}

	[Fact]
	public void DelayedUseRaisesTheUseFlagsUnlessReleasedEarly()
	{
		Level();
		Send("Controls", "UsePressedDelayedDown");
		Assert.True(Find("DelayedBarBack").activeSelf);
		// Send already ran one frame, so about 2.97 s have passed: flags up, bar x scale between
		// 0.9 and 1; by 3.07 s both flags drop and the backing is gone.
		Host.Run(2.95f);
		Assert.True(Input.usePress && Input.useHold);
		Assert.InRange(Find("DelayedBar").transform.localScale.x, 0.9f, 1f);
		Host.Run(0.1f);
		Assert.False(Input.usePress || Input.useHold);
		Assert.Null(Find("DelayedBarBack"));

		// Released after 1 s, the use must never fire: each of 180 frames, 3 s in all, is checked.
		Send("Controls", "UsePressedDelayedDown");
		Host.Run(1f);
		Send("Controls", "UsePressedDelayedUp");
		for (int i = 0; i < 180; i++)
		{
			Frames(1);
			Assert.False(Input.usePress);
		}
	}

	[Fact]
	public void PauseScreensAndWeapons()
	{
		Level();
		Send("Controls", "PauseScreenButtonPress");
		Assert.True(Controls.PauseScreen.activeSelf && Player.paused);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, Count("AdInitializer ShowGamePausedAdd"));
		Send("Controls", "ResumeGameButtonPress");
		Assert.False(Controls.PauseScreen.activeSelf || Player.paused);
		Assert.Equal(1f, Time.timeScale);
		// Count covers the whole log since the test began, so this total also includes hides made
		// before the resume.
		Assert.Equal(2, Count("AdInitializer HideBannerView"));

		Send("Controls", "ShowWeaponSelection");
		Assert.True(Controls.WeaponSelectionScreen.activeSelf && Player.paused);
		Send("Controls", "HideWeaponSelection");
		Assert.False(Controls.WeaponSelectionScreen.activeSelf || Player.paused);

		Send("Controls", "GiveAllWeapons");
		Host.Run(1.9f);
		Assert.False(Player.WeaponBehaviorComponent.haveWeapon);
		Host.Run(0.2f);
		Assert.True(Player.WeaponBehaviorComponent.haveWeapon);
		Assert.Equal(30, Player.WeaponBehaviorComponent.ammo);

		// Off Android, or in a build without the bridge class, the bridge call throws.
		Application.LogCallback noBridge = (text, trace, type) => { if (text.Contains("mediaLoadNative")) throw new System.Exception("no bridge"); };
		// The handler throws inside the log callback when a line mentions mediaLoadNative; the
		// event is static, so the finally block removes it before later tests.
		Application.logMessageReceived += noBridge;
		try
		{
			// Sent twice, but its ad counts once, so a repeated fail shows no second ad; the
			// complete screen can still follow.
			Send("Controls", "ShowLevelFail");
			Send("Controls", "ShowLevelFail");
			Assert.True(Controls.GFScreen.activeSelf);
			Assert.Equal(1, Count("AdInitializer ShowGameFaillScreenAdd"));
			Assert.Equal(0f, Time.timeScale);
			Send("Controls", "ShowLevelComplete");
			Assert.True(Controls.GCScreen.activeSelf);
			Assert.Equal(1, Count("AdInitializer ShowGameCompleteScreenAdd"));
		}
		finally
		{
			Application.logMessageReceived -= noBridge;
		}
	}

	[Fact]
	public void Elevator()
	{
		Level();
		Transform lift = Find("Elevator").transform;
		// The lift climbs about 1 unit per second: y is 2.5 at 2.5 s (one decimal) and rests at 5
		// by 5.1 s with door 1 open.
		Send("ElevatorCallButton", "PickUpItem", Find("Player"));
		Host.Run(2.5f);
		Assert.Equal(2.5f, lift.position.y, 1);
		Host.Run(2.6f);
		Assert.Equal(5f, lift.position.y);
		Assert.True(Find<Animator>("FloorDoor1").GetBool("Open"));

		// GO shuts the door at once; the lift waits at 5 for at least 2.4 s and is at 0 by 7.6 s.
		Send("ElevatorGOButton", "PickUpItem", Find("Player"));
		Assert.False(Find<Animator>("FloorDoor1").GetBool("Open"));
		Host.Run(2.4f);
		Assert.Equal(5f, lift.position.y);
		Host.Run(5.2f);
		Assert.Equal(0f, lift.position.y);
		Assert.True(Find<Animator>("FloorDoor0").GetBool("Open"));
		Send("ElevatorGOButton", "LiftReached");
		Assert.True(Find<Animator>("LiftDoor").GetBool("Open"));
	}

	[Fact]
	public void DoorsOpenByTheirHingeAndKey()
	{
		Level();
		HingeJoint hinge = Find<HingeJoint>("Door");
		// Each pick-up flips the door: opening drives the motor at -100, closing at +100, so the
		// sign sets the swing.
		Send("Door", "PickUpItem");
		Assert.True(Find<DoorOpenPickUp>("Door").Opened && hinge.useMotor);
		Assert.Equal(-100f, hinge.motor.targetVelocity);
		Send("Door", "PickUpItem");
		Assert.False(Find<DoorOpenPickUp>("Door").Opened);
		Assert.Equal(100f, hinge.motor.targetVelocity);

		DoorOpenPickUp locked = Find<DoorOpenPickUp>("LockedDoor");
		// The locked door opens between 3.9 s and 4.1 s, swings at +100 and no longer requires a
		// key.
		Send("LockedDoor", "PickUpItem");
		Host.Run(3.9f);
		Assert.False(locked.Opened);
		Host.Run(0.2f);
		Assert.True(locked.Opened);
		Assert.Equal(100f, Find<HingeJoint>("LockedDoor").motor.targetVelocity);
		Assert.False(locked.RequiresKey);
	}

	[Fact]
	public void LockedDoorStaysShutWithoutItsKey()
	{
		Level();
		Find<KeysHolder>("Player").KeyIDs = new int[0];
		Send("LockedDoor", "PickUpItem");
		Host.Run(5f);
		Assert.False(Find<DoorOpenPickUp>("LockedDoor").Opened);
		Assert.False(Find<HingeJoint>("LockedDoor").useMotor);
	}

	[Fact]
	public void SecurityAlarm()
	{
		Level();
		GameplayController controller = Find<GameplayController>("GameplayController");
		Send("SecurityCam", "OnTriggerEnter", Find<Collider>("Player"));
		// Firing inside the camera's trigger raises the alarm on both the controller and the
		// camera one frame later.
		Send("Controls", "ShootPressDown");
		Frames(1);
		Assert.True(controller.AlarmOn && Find<SecurityCamDetector>("SecurityCam").AlarmOn);
		Send("Controls", "ShootPressUp");
		Send("AlarmOff", "PickUpItem", Find("Player"));
		Frames(2);
		Assert.False(controller.AlarmOn);

		AI enemy = Find<AI>("Enemy");
		Send("SecurityCam", "OnTriggerEnter", Find<Collider>("Enemy"));
		Assert.Equal(Find("SecurityCam"), enemy.SecurityCameraWatchingGO);
		Send("SecurityCam", "OnTriggerExit", Find<Collider>("Enemy"));
		Assert.Null(enemy.SecurityCameraWatchingGO);
	}

	[Fact]
	public void NoAlarmForSilentShotsOrOutOfSight()
	{
		Level();
		// Fire is never released here, so it continues through all three phases: out of view, in
		// view with silent shots, out of view again.
		Send("Controls", "ShootPressDown");
		Frames(2);
		Assert.False(Find<GameplayController>("GameplayController").AlarmOn);
		Player.WeaponBehaviorComponent.silentShots = true;
		Send("SecurityCam", "OnTriggerEnter", Find<Collider>("Player"));
		Frames(2);
		Assert.False(Find<GameplayController>("GameplayController").AlarmOn);
		Player.WeaponBehaviorComponent.silentShots = false;
		Send("SecurityCam", "OnTriggerExit", Find<Collider>("Player"));
		Frames(2);
		Assert.False(Find<GameplayController>("GameplayController").AlarmOn);
	}

	[Fact]
	public void DamageKillsAtZeroAndSpawnsOnDeath()
	{
		Load("Gameplay Raft");
		Damage damage = Find<Damage>("Shark");
		// The bar's x scale grows with damage taken: 80 gives 1.2 (three decimals), 90 gives 1.55.
		Transform bar = damage.lifeBar.transform;
		damage.ApplyDamage(40);
		damage.ApplyDamage(40);
		Assert.Equal(1.2f, bar.localScale.x, 3);
		damage.ApplyDamage(10);
		Assert.Equal(1.55f, bar.localScale.x);
		Assert.False(damage.damaged);
		damage.ApplyDamage(10);
		Assert.Equal(0f, damage.hitPoints);
		Vector3 deadAt = Find("Shark").transform.position;
		// One second after death the agent is stopped, the body unmoved, and the attack script and
		// box collider gone.
		Frames(60);
		Assert.True(Find<NavMeshAgent>("Shark").isStopped);
		Assert.Equal(deadAt, Find("Shark").transform.position);
		Assert.Null(Find<SharkAttack>("Shark"));
		Assert.Null(Find<BoxCollider>("Shark"));
		Assert.True(Find<Animator>("Shark").GetBool("isDead"));
		damage.ApplyDamage(25);
		Assert.Equal(0f, damage.hitPoints);
		Host.Run(5f);
		Assert.Null(Find("Shark"));

		Send("Spawner", "DeathHandler");
		Assert.Equal(new Vector3(2, 0.5f, 2), Find("Coin").transform.position);
	}

	[Fact]
	public void SharkFollowsAndBites()
	{
		Load("Gameplay Raft");
		Transform shark = Find("Shark").transform;
		// By 1 s the shark is near z = -16.5; the first 10-point bite lands between 4.2 s and 4.4
		// s, the next between 5.9 s and 8.1 s.
		Host.Run(1f);
		Assert.Equal(-16.5f, shark.position.z, 1);
		Host.Run(3.2f);
		Assert.Equal(100f, Player.hitPoints);
		Host.Run(0.2f);
		Assert.Equal(90f, Player.hitPoints);
		Assert.True(Find<Animator>("Shark").GetBool("isAttacking"));
		Host.Run(1.5f);
		Assert.Equal(90f, Player.hitPoints);
		Host.Run(2.2f);
		Assert.Equal(80f, Player.hitPoints);
	}

	[Fact]
	public void SharkStopsBitingAtZeroAndWaitsOutOfRange()
	{
		Load("Gameplay Raft");
		// One bite of 10 takes 5 to -5 and none follows in 10 s, so biting stops once the player
		// is at or below zero.
		Player.hitPoints = 5;
		Find<SharkAttack>("Shark").FollowStartDistance = 30;
		Host.Run(10f);
		Assert.Equal(-5f, Player.hitPoints);
		Load("Gameplay Raft");
		// With follow distance 10 the shark stays near its start, z = -20 to whole units, instead
		// of closing in.
		Find<SharkAttack>("Shark").FollowStartDistance = 10;
		Host.Run(2f);
		Assert.Equal(-20f, Find("Shark").transform.position.z, 0);
	}

	[Fact]
	public void CivilianIsAfraidOnlyOfALiveEnemyNearby()
	{
		Load("Gameplay Raft");
		Animator civilian = Find<Animator>("Civilian");
		Assert.True(civilian.GetBool("Afraid"));
		Host.Run(3.1f);
		Assert.True(Count("Random Animation Number is") >= 2);
		Find<CharacterDamage>("Enemy").isDead = true;
		Host.Run(2f);
		Assert.False(civilian.GetBool("Afraid"));
	}

	[Fact]
	public void DeathCamera()
	{
		Load("Gameplay Raft");
		DeathHandler death = Find<DeathHandler>("DeathCamera");
		Send("DeathCamera", "Dead");
		Assert.True(Find<Animator>("DeathCamera").GetBool("Dead"));
		Assert.Equal(death.CameraMaterialsToDie, Find<Renderer>("DeathCamera").materials);
		Assert.Equal(death.CameraLightMaterialsToDie, Find<Renderer>("DeathLight").materials);
		Assert.Null(Find("Hud"));
	}

	[Fact]
	public void CheckpointActivates()
	{
		Load("Gameplay Raft");
		int activated = 0;
		Find<Checkpoint>("Checkpoint").CheckpointActivated = () => activated++;
		Send("Checkpoint", "OnTriggerEnter", Find<Collider>("Player"));
		Assert.Equal(1, activated);
	}

	[Fact]
	public void SmoothFollowTargetsThePlayerOrThePivotByLevel()
	{
		PlayerPrefs.SetInt("SelectedLevel", 1);
		// Host.LoadScene runs no frame, so the tag changes before the first frame and the camera
		// holds y = 10 through the intro.
		Host.LoadScene("Gameplay Raft");
		Find("Player").tag = "Untagged";
		Host.Run(12.1f);
		Transform camera = Find("MainCamera").transform;
		Assert.Equal(10f, camera.position.y);
		// With the tag back, the camera settles within 3 s at z = -10, y = 5; level 2 settles at y
		// = 7.
		Find("Player").tag = "Player";
		Host.Run(3f);
		Assert.Equal(-10f, camera.position.z, 1);
		Assert.Equal(5f, camera.position.y, 1);
		Level(2);
		Host.Run(3f);
		Assert.Equal(7f, Find("MainCamera").transform.position.y, 1);
	}

	[Fact]
	public void LookAndFollowCamerasTurnToTheirTarget()
	{
		Load("Gameplay Raft");
		Transform follow = Find("FollowCamera").transform, smooth = Find("SmoothLookAtCamera").transform, look = Find("LookAtCamera").transform;
		// Taken before any frame, so after 0.1 s the distance must have shrunk by at least 0.1
		// while staying at 0.1 or more.
		float gap = follow.position.magnitude;
		Host.Run(0.1f);
		Assert.InRange(follow.position.magnitude, 0.1f, gap - 0.1f);
		// After 0.1 s the smooth camera is partway from 0 to 90 degrees and the look camera
		// partway from 360 to 270; both arrive by 3.1 s.
		Assert.InRange(smooth.eulerAngles.y, 1f, 89f);
		Assert.InRange(look.eulerAngles.y, 271f, 359f);
		Host.Run(3f);
		Assert.Equal(90f, smooth.eulerAngles.y, 0);
		Assert.Equal(270f, look.eulerAngles.y, 0);
		Find<LookAtTargetController>("LookAtCamera").smooth = false;
		Find("Player").transform.position = new Vector3(10, 0, -10);
		Frames(1);
		Assert.Equal(180f, look.eulerAngles.y, 0);
	}

	[Fact]
	public void StoragePathIsSetAtStart()
	{
		Load("Gameplay Raft");
		Assert.Equal(Application.persistentDataPath, Find<PersistanceStoragePath>("Storage").PPath);
	}
}
