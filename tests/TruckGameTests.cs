// The truck game (001_part) in scene "GamePlay Waypoint": what a player does in it and the rules that rests on.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TruckGameTests : Play
{
	TruckGamePlay Game { get { return Object.FindObjectOfType<TruckGamePlay>(); } }

	void Start(int task, int bus, int freeMode = 0)
	{
		PlayerPrefs.SetInt("SelectedTask", task);
		PlayerPrefs.SetInt("SelectedBus", bus);
		PlayerPrefs.SetInt("FreeMode", freeMode);
		// 11 is the value stored once the help has been dismissed, so the first-play help stays
		// hidden.
		PlayerPrefs.SetInt("firsttimeHelp", 11);
		Load("GamePlay Waypoint");
	}

	[Fact]
	public void LevelStartKeepsTheChosenLevelAndVehicle()
	{
		Start(4, 1);
		Frames(1);
		Assert.Null(Find("Level3"));
		Assert.NotNull(Find("Level4"));
		Assert.Null(Find("Vehicle0"));
		// Level 4 with vehicle 1 keeps only those objects and starts the vehicle at (400, 0, 10).
		Transform vehicle = Find("Vehicle1").transform;
		Assert.Equal(new Vector3(400, 0, 10), vehicle.position);
		Assert.Equal("Level 4 help", Find<Text>("ObjectiveText").text);
		Assert.Equal("Level 4 objective", Find<Text>("MainObjectiveText").text);
		Assert.True(Game.PhotoTarget.activeSelf);
		Assert.False(Game.ObjectTarget.activeSelf);
		Assert.False(Game.CheckPointTarget.activeSelf);
		Assert.False(Game.fLevelTCollider.activeSelf);
		// The camera's horizontal gap to the vehicle is 10, to three decimals, with height
		// ignored.
		Vector3 gap = Find("MainCamera").transform.position - vehicle.position;
		Assert.Equal(10f, new Vector3(gap.x, 0, gap.z).magnitude, 3);
	}

	[Fact]
	public void FreeModePlacesTheVehicleAtAFreePosition()
	{
		Start(0, 0, 1);
		Vector3 position = Find("Vehicle0").transform.position;
		// Free mode starts at one of the FreePositions and turns off the timer, parking and enemy
		// jeep.
		Assert.Contains(Game.FreePositions, p => p.transform.position.Equals(position));
		Assert.False(Game.timerControler.activeSelf);
		Assert.False(Game.pakingController.activeSelf);
		Assert.False(Game.EnemyJeep.activeSelf);
	}

	[Fact]
	public void LevelTimerEndsInTimesUp()
	{
		Start(3, 0);
		// At 91.6 s in all there is no times-up screen yet; it shows by 92.6 s, and time is then
		// slowed to 1E-06 rather than stopped.
		Host.Run(2.1f);
		Host.Run(90 - 0.5f);
		Assert.False(Game.TimesUpController.activeSelf);
		Host.Run(1f);
		Assert.True(Game.TimesUpController.activeSelf);
		Assert.Equal(1E-06f, Time.timeScale);
	}

	[Fact]
	public void DrivingButtonsReachTheVehicle()
	{
		Start(0, 0);
		WheelCollider wheel = Find<WheelCollider>("Wheel0");
		Game.TgleGear();
		Game.RacePressed();
		Frames(1);
		Assert.Equal(-300f, wheel.motorTorque);
		Game.RaceUnPressed();
		Frames(1);
		Assert.Equal(0f, wheel.motorTorque);

		Game.ControllSwitch();
		Assert.True(Game.Steering.activeSelf && Game.ArrowIcon.activeSelf);
		Assert.False(Game.Arrow.activeSelf || Game.SteeringIcon.activeSelf);
		Game.ControllSwitch();
		Assert.True(Game.Arrow.activeSelf && Game.SteeringIcon.activeSelf);

		// Found by child index, 11 then 3, so reordering the vehicle's children changes what this
		// finds.
		GameObject siren = Game.SelectedRickShaw.transform.GetChild(11).GetChild(3).gameObject;
		Game.ShowLights();
		Assert.True(siren.activeSelf);
		Game.ShowLights();
		Assert.False(siren.activeSelf);

		Game.TuKhichMeriPhoto();
		Assert.True(Game.GameSounds.photoAudioSource.isPlaying);
	}

	[Fact]
	public void CargoTargetsCountDownToGameOver()
	{
		Start(1, 1);
		// Level 1 with vehicle 1 removes Cargo0 and shows icon 1; each ResetTarget lowers the
		// counter, and at 0 / 4 the game is over with the fail ad once.
		Game.initRickShawAssets();
		Assert.Null(Find("Cargo0"));
		Assert.True(Game.assetsIcon[1].activeSelf && !Game.assetsIcon[0].activeSelf);
		Assert.Equal("4 / 4", Game.TargetText.text);
		for (int i = 0; i < 3; i++) Game.ResetTarget();
		Assert.Equal("1 / 4", Game.TargetText.text);
		Assert.False(Game.GameOverController.activeSelf);
		Game.ResetTarget();
		Assert.Equal("0 / 4", Game.TargetText.text);
		Assert.True(Game.GameOverController.activeSelf);
		Assert.Equal(1, Count("ShowGameFaillScreenAddNonStatic"));
		Assert.Equal(1E-06f, Time.timeScale);
	}

	[Fact]
	public void LevelCompleteShowsAndSavesStarsAndCoins()
	{
		// With one target lost the result shows between 0.9 s and 1.1 s: 150 coins, star child 1
		// on and child 2 off, and time at 0.01.
		Start(3, 1);
		Game.initRickShawAssets();
		Game.ResetTarget();
		Game.JeepGameCompleted();
		Host.Run(0.9f);
		Assert.False(Game.GameCompleteController.activeSelf);
		Host.Run(0.2f);
		Assert.Equal("150", Game.EarnedCoinText.text);
		Assert.Equal(2, PlayerPrefs.GetInt("Star3"));
		Assert.Equal(150, PlayerPrefs.GetInt("BusTotalCoins"));
		Assert.Equal(300, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("lockFrom"));
		Assert.True(Game.GameCompleteController.activeSelf);
		Assert.False(Game.GotNewLimoScreen.activeSelf);
		Transform stars = Game.gameCompleteStars.transform;
		Assert.True(stars.GetChild(1).gameObject.activeSelf);
		Assert.False(stars.GetChild(2).gameObject.activeSelf);
		Assert.Equal(0.01f, Time.timeScale);
	}

	[Fact]
	public void StarBandsAndTheSavedStarOnlyRise()
	{
		Start(5, 1);
		// Each row holds targets left of 4, expected stars and coins: 4 left gives 3 stars and 200
		// coins, 1 gives 1 and 100; BusTotalCoins adds both, but Star5 keeps the best, 3.
		int[,] bands = { { 4, 3, 200 }, { 1, 1, 100 } };
		int coins = 0;
		for (int i = 0; i < 2; i++)
		{
			Game.maxtarget = 4;
			Game.currenttarget = bands[i, 0];
			Game.MangingStars();
			coins += bands[i, 2];
			Assert.Equal(bands[i, 1], Game.newStar);
			Assert.Equal(coins, PlayerPrefs.GetInt("BusTotalCoins"));
			Assert.Equal(3, PlayerPrefs.GetInt("Star5"));
		}
	}

	[Fact]
	public void UnlockOnlyFromTheNewestLevelAndCappedAtNine()
	{
		Start(9, 0);
		// lockFrom does not move when level 9 completes at 9 or level 2 completes at 5, and Next
		// from level 9 keeps SelectedTask at 9.
		PlayerPrefs.SetInt("lockFrom", 9);
		Game.FinalGameComplete();
		Assert.Equal(9, PlayerPrefs.GetInt("lockFrom"));
		Game.LevelNo = 2;
		PlayerPrefs.SetInt("lockFrom", 5);
		Game.FinalGameComplete();
		Assert.Equal(5, PlayerPrefs.GetInt("lockFrom"));
		Game.LevelNo = 9;
		Game.NextClick();
		Assert.Equal(9, PlayerPrefs.GetInt("SelectedTask"));
	}

	[Fact]
	public void LevelZeroRewardsTheNewLimo()
	{
		Start(0, 0);
		// Completing level 0 gives Limo1 and the new-limo screen in place of the complete screen,
		// with 3 stars.
		Assert.True(Game.fLevelTCollider.activeSelf);
		Game.JeepGameCompleted();
		Host.Run(1.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("Limo1"));
		Assert.True(Game.GotNewLimoScreen.activeSelf);
		Assert.False(Game.GameCompleteController.activeSelf);
		Assert.Equal(3, Game.newStar);
		Game.hideLimoNEw();
		Assert.False(Game.GotNewLimoScreen.activeSelf);
		Game.CanCelRewardScreen();
		Assert.True(Game.GameCompleteController.activeSelf);
		// Playing after the reward switches to vehicle 1 and level 1, reloading within two frames
		// with the vehicle at (100, 0, 10).
		Game.PlayAfterRewardScreen();
		Frames(2);
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedBus"));
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedTask"));
		Assert.NotNull(Find("Vehicle1"));
		Assert.Equal(new Vector3(100, 0, 10), Find("Vehicle1").transform.position);
	}

	[Fact]
	public void FailScreensFreezeTimeAndShowTheFailAd()
	{
		Start(2, 0);
		// SendMessage is called directly, with no frame run, so the fail screen, slowed time and
		// ad all follow within the call.
		Find("TruckGamePlay").SendMessage("OutOfFuel");
		Assert.True(Find("OutOfFuel").activeSelf);
		Assert.Equal(1E-06f, Time.timeScale);
		Assert.Equal(1, Count("ShowGameFaillScreenAddNonStatic"));
	}

	[Fact]
	public void PauseMenu()
	{
		Start(2, 0, 1);
		Game.PausedClick();
		Assert.True(Game.GameSounds.ButtonAudioSource.isPlaying);
		Assert.True(Game.PausedController.activeSelf);
		// Pause slows time to 0.0001, not the 1E-06 of fail screens, and logs the complete-screen
		// ad.
		Assert.Equal(0.0001f, Time.timeScale);
		Assert.Equal(1, Count("ShowGameCompleteScreenAddNonStatic"));
		Game.ResumedClick();
		Assert.False(Game.PausedController.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		// Next stores level 3 and reloads; the new controller reads level 3 one frame later, and
		// Restart keeps it.
		Send("TruckGamePlay", "NextClick");
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedTask"));
		Assert.Equal("GamePlay Waypoint", Scene);
		Frames(1);
		Assert.Equal(3, Game.LevelNo);
		Send("TruckGamePlay", "RestartClick");
		Frames(1);
		Assert.Equal(3, Game.LevelNo);
		Send("TruckGamePlay", "HomeClick");
		Assert.Equal("MainMenu", Scene);
		Assert.Equal(1, Count("ShowBackToMainMenuScreenAddNonStatic"));
	}

	[Fact]
	public void FirstPlayHelpShowsOnce()
	{
		Start(1, 0);
		// Set after the first load, so the reload shows the help between 9.9 s and 10.1 s;
		// switching camera hides it and stores 11, so the next load shows none.
		PlayerPrefs.SetInt("firsttimeHelp", 0);
		Load("GamePlay Waypoint");
		Host.Run(9.9f);
		Assert.False(Game.help.activeSelf);
		Host.Run(0.2f);
		Assert.True(Game.help.activeSelf);
		Game.CameraSwitch();
		Assert.False(Game.help.activeSelf);
		Assert.Equal(11, PlayerPrefs.GetInt("firsttimeHelp"));
		Load("GamePlay Waypoint");
		Host.Run(10.5f);
		Assert.False(Game.help.activeSelf);
	}

	[Fact]
	public void AdCallsReachTheAdInitializer()
	{
		Load("Store");
		foreach (string ad in new[] { "ShowStartButtonPressAdd", "ShowGamePlayStartAdd", "ShowGamePausedAdd", "ShowGameCompleteScreenAdd", "ShowGameFaillScreenAdd", "ShowBackToMainMenuScreenAdd", "ShowSelectionScreenEntredAd", "ShowGameStartedAdd" })
		{
			Find("AdInitializer").SendMessage(ad);
			Assert.Equal(1, Count("AdInitializer " + ad + "NonStatic...."));
		}
	}

	[Fact]
	public void TruckProps()
	{
		Start(0, 0);
		Transform vehicle = Game.SelectedRickShaw.transform, camera = Find("MainCamera").transform;
		// Turned to face +x and raised 4: after one frame the camera is partway up and around;
		// after 5 s it sits at y 9, 10 behind along x.
		vehicle.rotation = Quaternion.Euler(0, 90, 0);
		vehicle.position += new Vector3(0, 4, 0);
		Frames(1);
		Assert.InRange(camera.position.y, 5.01f, 8.9f);
		Assert.InRange(camera.eulerAngles.y, 1f, 89f);
		Host.Run(5f);
		Assert.Equal(9f, camera.position.y, 1);
		Assert.Equal(vehicle.position.x - 10, camera.position.x, 1);

		Transform orbiter = Find("Orbiter").transform;
		Vector3 start = orbiter.position;
		Host.Run(1f);
		Assert.Equal(10f, orbiter.position.magnitude, 3);
		// The chord over radius 10, in degrees, approximates the arc: 20° gives 2·10·sin 10° ≈
		// 3.47, times 5.73 ≈ 19.9, rounding to 20; so about 20 degrees per second, ending at
		// negative z.
		Assert.Equal(20f, Vector3.Distance(start, orbiter.position) / 10 * Mathf.Rad2Deg, 0);
		Assert.True(orbiter.position.z < 0);

		WheelCollider wheel = Find<WheelCollider>("Wheel1");
		Transform mesh = Find("WheelMesh1").transform;
		// 60 rpm is one turn per second, so 0.25 s turns the mesh 90 degrees; the mesh sits 0.2
		// below the collider.
		wheel.rpm = 60;
		Host.Run(0.25f);
		Assert.Equal(90f, mesh.localRotation.eulerAngles.x, 0);
		Assert.Equal(wheel.transform.position.y - 0.2f, mesh.position.y, 3);

		Send("BlackOut", "HideBO");
		Assert.False(Game.BlackOut.activeSelf);
	}
}
