/*
 * Runs one play session of the driving scene. It reads the chosen task, mode and vehicle from
 * PlayerPrefs, keeps only the matching level object and vehicle while destroying the rest, places
 * the vehicle and hands its transform to the camera follower. Awake hides the three target
 * objects, and Start then enables whichever ones the level info asks for. Ending handlers show a
 * panel, send an ad message to the object named AdInitializer and drop Time.timeScale near zero,
 * which the button handlers reset to 1. Completion runs in two steps half a second apart: scoring
 * first, then unlocking and showing stars.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class TruckGamePlay : MonoBehaviour
{
	/// <summary>
	/// True means the next ShowLights call switches the light child on; each call flips it.
	/// </summary>
	public bool SirenFlage = true;

	public GameObject[] TLevels;

	public int LevelNo;

	/// <summary>
	/// Unlock progress, loaded from the PlayerPrefs key lockFrom in FinalGameComplete and written
	/// back by NextClick.
	/// </summary>
	private int lockFrom;

	public GameObject[] RickShaws;

	public GameObject SelectedRickShaw;

	public LevelInfoRickShaw[] Levels;

	public LevelInfoRickShaw SelectedLevelInfo;

	public GameObject GameCompleteController;

	public GameObject GameOverController;

	public Text ObjectiveText;

	public Text MainObjectiveText;

	public GameObject PausedController;

	public GameObject BustedController;

	public GameObject OutOfFuelController;

	public GameObject TimesUpController;

	public bool isRickShawDriveModeEnabled;

	public GameObject BlackOut;

	public AudioListener aListener;

	public SoundController GameSounds;

	public GameObject loading;

	public bool isArrowControll;

	public GameObject ArrowIcon;

	public GameObject SteeringIcon;

	public GameObject Arrow;

	public GameObject Steering;

	/// <summary>
	/// Number of items in the selected cargo group; currenttarget starts equal to it and
	/// ResetTarget counts it down.
	/// </summary>
	public int maxtarget;

	public int currenttarget;

	public Text TargetText;

	public int earnedCoinCount;

	public Text EarnedCoinText;

	private GameObject SelectedAssets;

	public GameObject targetController;

	public GameObject[] assetsIcon;

	public GameObject fLevelTCollider;

	public GameObject gameCompleteStars;

	public GameObject TimeObj;

	public GameObject GameDriveControlls;

	public GameObject cameraSelection;

	public GameObject AutoPassenger;

	public bool isCargoAuto;

	public bool isFreeMode;

	public GameObject timerControler;

	public GameObject pakingController;

	public GameObject HelpTextController;

	public GameObject ObjectTarget;

	public GameObject PhotoTarget;

	public GameObject CheckPointTarget;

	public GameObject flash;

	public GameObject EnemyJeep;

	public GameObject GotNewLimoScreen;

	public GameObject[] FreePositions;

	public GameObject help;

	/// <summary>
	/// Stars for the finished level, set by MangingStars and used by FinalGameComplete to light
	/// that many star children.
	/// </summary>
	public int newStar;

	public virtual void Start ()
	{
		flash.SetActive(false);
		help.SetActive(false);
		LevelNo = PlayerPrefs.GetInt("SelectedTask");
		Debug.Log("Selected tas" + LevelNo);
		// FreeMode is stored as an int, and only the exact value 1 turns free mode on.
		if (PlayerPrefs.GetInt("FreeMode") == 1)
		{
			isFreeMode = true;
		}
		else
		{
			isFreeMode = false;
		}
		earnedCoinCount = 0;
		loading.SetActive(false);
		// Only SelectedBus 1 sets isCargoAuto here, but InitRickShaw later recomputes it so that
		// any index other than 0 gives true.
		if (PlayerPrefs.GetInt("SelectedBus") == 1)
		{
			isCargoAuto = true;
		}
		else
		{
			isCargoAuto = false;
		}
		// The flag starts true with both control sets hidden, so the first ControllSwitch call
		// takes its else branch and shows the steering set.
		isArrowControll = true;
		Arrow.SetActive(false);
		Steering.SetActive(false);
		ArrowIcon.SetActive(true);
		SteeringIcon.SetActive(false);
		if (targetController)
		{
			targetController.SetActive(false);
		}
		if (fLevelTCollider)
		{
			fLevelTCollider.SetActive(false);
			if (LevelNo == 0)
			{
				fLevelTCollider.SetActive(true);
			}
		}
		InitValues();
		HelpTextController.SetActive(true);
		Debug.Log("Rickshaw Selected befor int" + PlayerPrefs.GetInt("SelectedBus"));
		// Order matters. In level mode InitLevels must set SelectedLevelInfo before InitRickShaw
		// reads its RickShawPosition. Free mode skips the level info and moves the vehicle to a
		// random free position instead.
		if (isFreeMode)
		{
			Debug.Log("Free Mode");
			InitRickShaw();
			InitFreeModeRickShaw();
			timerControler.SetActive(false);
			pakingController.SetActive(false);
			EnemyJeep.gameObject.SetActive(false);
		}
		else
		{
			Debug.Log("in levels");
			InitLevels();
			InitRickShaw();
			timerControler.SetActive(false);
			pakingController.SetActive(false);
		}
		// Help appears after 10 seconds only while firsttimeHelp is 0; CameraSwitch sets it to 11
		// so later sessions skip it.
		if (PlayerPrefs.GetInt("firsttimeHelp") == 0)
		{
			Invoke("inithelp", 10f);
		}
		// Runs after the vehicle setup because it reads SelectedRickShaw, which that setup
		// assigns.
		InitCameraSel();
		GameObject[] allObjects = FindObjectsOfType<GameObject>();
		for (int i = 0; i < allObjects.Length; i++)
		{
			Debug.Log("[TruckGamePlay  - start] ,name = " + allObjects[i].name + "   ,type= " + allObjects[i].GetType());
		}
	}

	public virtual void inithelp()
	{
		help.SetActive(true);
	}

	/// <summary>
	/// Awake runs before any Start, so the three targets are hidden before InitLevels re-enables
	/// the ones the level needs.
	/// </summary>
	public virtual void Awake()
	{
		InitJeep();
	}

	public virtual void InitJeep()
	{
		ObjectTarget.SetActive(false);
		PhotoTarget.SetActive(false);
		CheckPointTarget.SetActive(false);
	}

	/// <summary>
	/// Runs after InitRickShaw in free mode, so unselected slots are already null and this pass
	/// mainly repositions the selected vehicle.
	/// </summary>
	public virtual void InitFreeModeRickShaw()
	{
		for (int i = 0; i < RickShaws.Length; i++)
		{
			int selectedBus = PlayerPrefs.GetInt("SelectedBus");
			Debug.Log("selected bus from share prefrences" + PlayerPrefs.GetInt("SelectedBus"));
			if (i == selectedBus)
			{
				Debug.Log("st is" + selectedBus);
				RickShaws[i].SetActive(true);
				SelectedRickShaw = RickShaws[i];
				// Random.Range with ints excludes the upper bound and gives 0 to 9, so
				// FreePositions needs at least ten entries.
				int positionIndex = UnityEngine.Random.Range(0, 10);
				SelectedRickShaw.transform.position = FreePositions[positionIndex].transform.position;
				SelectedRickShaw.transform.rotation = FreePositions[positionIndex].transform.rotation;
			}
			else
			{
				UnityEngine.Object.Destroy(RickShaws[i]);
				RickShaws[i] = null;
			}
		}
	}

	public virtual void InitCameraSel()
	{
		// SendMessage calls SelectedCamera on the components of cameraSelection, such as
		// SmoothFollow, which then follows this vehicle.
		cameraSelection.SendMessage("SelectedCamera", SelectedRickShaw.transform);
	}

	public virtual void TgleGear()
	{
		SelectedRickShaw.SendMessage("ToggleGear");
	}

	public virtual void RacePressed()
	{
		SelectedRickShaw.SendMessage("RaceDidPressed");
	}

	public virtual void RaceUnPressed()
	{
		SelectedRickShaw.SendMessage("RaceDidUnPressed");
	}

	public virtual void CameraSwitch()
	{
		if (PlayerPrefs.GetInt("firsttimeHelp") == 0)
		{
			help.SetActive(false);
			PlayerPrefs.SetInt("firsttimeHelp", 11);
		}
	}

	/// <summary>
	/// Each branch shows one control set and the icon for the other set, so the icon always offers
	/// the mode a press would switch to.
	/// </summary>
	public virtual void ControllSwitch()
	{
		if (!isArrowControll)
		{
			Arrow.SetActive(true);
			Steering.SetActive(false);
			ArrowIcon.SetActive(false);
			SteeringIcon.SetActive(true);
			isArrowControll = true;
		}
		else
		{
			Arrow.SetActive(false);
			Steering.SetActive(true);
			ArrowIcon.SetActive(true);
			SteeringIcon.SetActive(false);
			isArrowControll = false;
		}
	}

	public virtual void initRickShawAssets()
	{
		// Expects the vehicle's first child to hold one cargo group per child, with assetsIcon
		// indexed the same way; only the group at selectedAssetsIndex and its icon stay active.
		GameObject assetsHolder = SelectedRickShaw.transform.GetChild(0).gameObject;
		for (int i = 0; i < assetsHolder.transform.GetChildCount(); i++)
		{
			if (i == SelectedLevelInfo.selectedAssetsIndex)
			{
				assetsHolder.transform.GetChild(i).gameObject.SetActive(true);
				SelectedAssets = assetsHolder.transform.GetChild(i).gameObject;
				assetsIcon[i].SetActive(true);
			}
			else
			{
				assetsHolder.transform.GetChild(i).gameObject.SetActive(false);
				assetsIcon[i].SetActive(false);
			}
		}
		if (SelectedAssets)
		{
			// The target count is the chosen group's child count, e.g. five children give "5 / 5".
			maxtarget = SelectedAssets.transform.GetChildCount();
			currenttarget = maxtarget;
			TargetText.text = currenttarget.ToString() + " / " + maxtarget.ToString();
		}
		if (!isCargoAuto)
		{
			targetController.SetActive(false);
		}
		// The third child of the holder is switched on after the loop, whatever the selected index
		// was.
		assetsHolder.transform.GetChild(2).gameObject.SetActive(true);
		Debug.Log("child" + assetsHolder.transform.GetChild(2));
	}

	public virtual void ResetTarget()
	{
		// Decrements first, then shows the count. With maxtarget 4, the fourth call shows "0 / 4"
		// and calls GameOver.
		currenttarget--;
		if (currenttarget > 0)
		{
			TargetText.text = currenttarget.ToString() + " / " + maxtarget.ToString();
		}
		else
		{
			TargetText.text = currenttarget.ToString() + " / " + maxtarget.ToString();
			GameOver();
		}
	}

	public virtual void SelectingVehicle(int index)
	{
	}

	public virtual void InitRickShaw()
	{
		for (int i = 0; i < RickShaws.Length; i++)
		{
			int selectedBus = PlayerPrefs.GetInt("SelectedBus");
			Debug.Log("Rickshaw selected from share pref" + PlayerPrefs.GetInt("SelectedBus"));
			if (i == selectedBus)
			{
				// isCargoAuto is recomputed from the vehicle index: index 0 gives false, any other
				// index gives true, overriding what Start set.
				if (i == 0)
				{
					isCargoAuto = false;
				}
				else
				{
					isCargoAuto = true;
				}
				RickShaws[i].SetActive(true);
				SelectedRickShaw = RickShaws[i];
				// In free mode no level info is selected, so positioning is left to
				// InitFreeModeRickShaw.
				if (!isFreeMode)
				{
					SelectedRickShaw.transform.position = SelectedLevelInfo.RickShawPosition.transform.position;
					SelectedRickShaw.transform.rotation = SelectedLevelInfo.RickShawPosition.transform.rotation;
				}
			}
			else
			{
				// Unselected vehicles are destroyed and their slots nulled, so later loops over
				// RickShaws meet null entries.
				UnityEngine.Object.Destroy(RickShaws[i]);
				RickShaws[i] = null;
			}
		}
	}

	public virtual void DisSelectingVehicle()
	{
		// Repeats Stoppingehicle every 0.1 s of scaled time, starting after 0.1 s.
		InvokeRepeating("Stoppingehicle", 0.1f, 0.1f);
	}

	public virtual void Stoppingehicle()
	{
	}

	public virtual void InitValues()
	{
		TimesUpController.SetActive(false);
		OutOfFuelController.SetActive(false);
		GameOverController.SetActive(false);
		GameCompleteController.SetActive(false);
		PausedController.SetActive(false);
		isRickShawDriveModeEnabled = false;
	}

	public virtual void ManageLevels()
	{
		// Keeps only TLevels[LevelNo] and destroys the others; a LevelNo outside the array leaves
		// no level at all.
		for (int i = 0; i < TLevels.Length; i++)
		{
			if (i == LevelNo)
			{
				TLevels[i].SetActive(true);
			}
			else
			{
				UnityEngine.Object.Destroy(TLevels[i]);
				TLevels[i] = null;
			}
		}
	}

	public virtual void InitLevels()
	{
		ManageLevels();
		if (isFreeMode)
		{
			return;
		}
		Debug.Log("level number is going to set is " + LevelNo);
		// LevelNo indexes Levels directly, so Levels needs an entry for every task number
		// PlayerPrefs can hold.
		SelectedLevelInfo = Levels[LevelNo];
		ObjectiveText.text = SelectedLevelInfo.LevelHelpText;
		MainObjectiveText.text = SelectedLevelInfo.ObjectiveText;
		if (SelectedLevelInfo.isObjectCollection)
		{
			ObjectTarget.SetActive(true);
			Debug.Log("check point flage is true");
			// Timers start two seconds after setup by passing the level's LTime to StartTimer on
			// the target's first child.
			Invoke("StartObjectTargetTimer", 2f);
			Debug.Log("StartTimer");
		}
		if (SelectedLevelInfo.isPhotoCaptured)
		{
			Debug.Log("in photoTarget");
			PhotoTarget.SetActive(true);
		}
		if (SelectedLevelInfo.isCheckpoint)
		{
			Debug.Log("in isCheckpoint");
			CheckPointTarget.SetActive(true);
			Invoke("StartCheckPointTargetTimer", 2f);
		}
	}

	public virtual void StartCheckPointTargetTimer()
	{
		CheckPointTarget.transform.GetChild(0).gameObject.SendMessage("StartTimer", SelectedLevelInfo.LTime);
	}

	public virtual void StartObjectTargetTimer()
	{
		ObjectTarget.transform.GetChild(0).gameObject.SendMessage("StartTimer", SelectedLevelInfo.LTime);
	}

	public virtual void initPlayerPosition(GameObject player)
	{
		if (SelectedLevelInfo != null && player)
		{
		}
	}

	public virtual void JeepGameCompleted()
	{
		// Completion is staged. After 0.5 s ShowGameComplete scores the run, and 0.5 s later
		// FinalGameComplete unlocks and shows stars, so newStar is set before it is displayed.
		Invoke("ShowGameComplete", 0.5f);
	}

	public virtual void ShowGameComplete()
	{
		Invoke("FinalGameComplete", 0.5f);
		MangingStars();
	}

	public virtual void MangingStars()
	{
		string key = "Star" + LevelNo;
		// The float cast makes the division fractional: 3 of 4 items left gives 75, which falls in
		// the two-star band.
		float percent = (float)currenttarget / maxtarget * 100f;
		Debug.Log("percent" + percent);
		int savedStar = PlayerPrefs.GetInt(key);
		// Vehicle 0 always earns 3 stars and 300 coins. With cargo, 100 earns 3 stars and 200
		// coins; 50 to below 100 earns 2 and 150; above 0 to below 50 earns 1 and 100. At 0 no
		// branch runs, and newStar and earnedCoinCount keep their earlier values.
		if (!isCargoAuto)
		{
			newStar = 3;
			earnedCoinCount = 300;
		}
		else if (percent == 100f)
		{
			newStar = 3;
			earnedCoinCount = 200;
		}
		else if (!(percent < 50f) && !(percent >= 100f))
		{
			newStar = 2;
			earnedCoinCount = 150;
		}
		else if (!(percent <= 0f) && !(percent >= 50f))
		{
			newStar = 1;
			earnedCoinCount = 100;
		}
		EarnedCoinText.text = earnedCoinCount.ToString();
		// BusTotalCoins grows on every completion, while the star key only stores a result better
		// than the saved one.
		PlayerPrefs.SetInt("BusTotalCoins", earnedCoinCount + PlayerPrefs.GetInt("BusTotalCoins"));
		if (savedStar < newStar)
		{
			PlayerPrefs.SetInt(key, newStar);
		}
	}

	public virtual void TuKhichMeriPhoto()
	{
		GameSounds.photoAudioSource.Play();
	}

	public virtual void FinalGameComplete()
	{
		GameObject.Find("AdInitializer").SendMessage("ShowGameCompleteScreenAddNonStatic");
		lockFrom = PlayerPrefs.GetInt("lockFrom");
		Debug.Log("LevelNo " + LevelNo);
		// The unlock index advances by one only when this level is at or past it and below 9. For
		// example, lockFrom 3 with LevelNo 3 becomes 4, while replaying level 1 changes nothing.
		if (lockFrom <= LevelNo && LevelNo < 9)
		{
			lockFrom++;
			PlayerPrefs.SetInt("lockFrom", lockFrom);
			Debug.Log("lockFrom ++");
		}
		// A fixed 300 is added to Coins on each completion, separate from the BusTotalCoins
		// reward.
		int coins = PlayerPrefs.GetInt("Coins");
		coins += 300;
		PlayerPrefs.SetInt("Coins", coins);
		Debug.Log("lockFrom " + PlayerPrefs.GetInt("lockFrom"));
		Debug.Log("playercoins are" + coins);
		// Finishing level 0 sets Limo1 to 1 and shows the reward screen instead of the complete
		// panel; CanCelRewardScreen or PlayAfterRewardScreen continue from it.
		if (LevelNo == 0)
		{
			Debug.Log("Going to show new lemo");
			PlayerPrefs.SetInt("Limo" + 1, 1);
			GotNewLimoScreen.SetActive(true);
		}
		else
		{
			GameCompleteController.SetActive(true);
		}
		// All three stars are hidden, then the first newStar are shown, so newStar must not exceed
		// the star child count.
		for (int i = 0; i < 3; i++)
		{
			gameCompleteStars.transform.GetChild(i).gameObject.SetActive(false);
		}
		for (int j = 0; j < newStar; j++)
		{
			gameCompleteStars.transform.GetChild(j).gameObject.SetActive(true);
		}
		// Slows play to 1% rather than stopping it; the scene buttons restore 1.
		Time.timeScale = 0.01f;
	}

	public virtual void hideLimoNEw()
	{
		GotNewLimoScreen.SetActive(false);
	}

	public virtual void GameOver()
	{
		GameOverController.SetActive(true);
		GameObject.Find("AdInitializer").SendMessage("ShowGameFaillScreenAddNonStatic");
		// A near-zero time scale halts play without being exactly zero; ResumedClick or the scene
		// buttons reset it.
		Time.timeScale = 1E-06f;
	}

	public virtual void OutOfFuel()
	{
		OutOfFuelController.SetActive(true);
		GameObject.Find("AdInitializer").SendMessage("ShowGameFaillScreenAddNonStatic");
		Time.timeScale = 1E-06f;
	}

	public virtual void TimesUp()
	{
		TimesUpController.SetActive(true);
		GameObject.Find("AdInitializer").SendMessage("ShowGameFaillScreenAddNonStatic");
		Time.timeScale = 1E-06f;
	}

	public virtual void PausedClick()
	{
		GameSounds.ButtonAudioSource.Play();
		// In free mode, pausing also sends the game-complete ad message.
		if (isFreeMode)
		{
			GameObject.Find("AdInitializer").SendMessage("ShowGameCompleteScreenAddNonStatic");
		}
		Time.timeScale = 0.0001f;
		PausedController.SetActive(true);
	}

	public virtual void ResumedClick()
	{
		GameSounds.ButtonAudioSource.Play();
		Time.timeScale = 1f;
		PausedController.SetActive(false);
	}

	public virtual void RestartClick()
	{
		loading.SetActive(true);
		GameSounds.ButtonAudioSource.Play();
		// Time.timeScale survives scene loads, so it is reset to 1 before reloading.
		Time.timeScale = 1f;
		Application.LoadLevel("GamePlay Waypoint");
	}

	public virtual void NextClick()
	{
		loading.SetActive(true);
		GameSounds.ButtonAudioSource.Play();
		Time.timeScale = 1f;
		LevelNo++;
		Debug.Log("Level number is " + LevelNo);
		// LevelNo is clamped to 9 before being saved as the next SelectedTask.
		if (LevelNo > 9)
		{
			LevelNo = 9;
		}
		// Saves the lockFrom field as last loaded and raised by FinalGameComplete.
		PlayerPrefs.SetInt("lockFrom", lockFrom);
		PlayerPrefs.SetInt("SelectedTask", LevelNo);
		Application.LoadLevel("GamePlay Waypoint");
	}

	public virtual void HomeClick()
	{
		Time.timeScale = 1f;
		GameObject.Find("AdInitializer").SendMessage("ShowBackToMainMenuScreenAddNonStatic");
		loading.SetActive(true);
		GameSounds.ButtonAudioSource.Play();
		Application.LoadLevel("MainMenu");
	}

	public virtual void ShowLights()
	{
		Debug.Log("in showLights");
		if (SirenFlage)
		{
			// The log reads child 12, so the vehicle needs at least 13 children; both SelectedBus
			// branches toggle the same grandchild.
			Debug.Log("child" + SelectedRickShaw.transform.GetChild(12).gameObject);
			if (PlayerPrefs.GetInt("SelectedBus") == 0)
			{
				SelectedRickShaw.transform.GetChild(11).transform.GetChild(3).gameObject.SetActive(true);
			}
			else
			{
				SelectedRickShaw.transform.GetChild(11).transform.GetChild(3).gameObject.SetActive(true);
			}
			SirenFlage = false;
		}
		else
		{
			if (PlayerPrefs.GetInt("SelectedBus") == 0)
			{
				SelectedRickShaw.transform.GetChild(11).transform.GetChild(3).gameObject.SetActive(false);
			}
			else
			{
				SelectedRickShaw.transform.GetChild(11).transform.GetChild(3).gameObject.SetActive(false);
			}
			SirenFlage = true;
		}
	}

	public virtual void CanCelRewardScreen()
	{
		GotNewLimoScreen.SetActive(false);
		GameCompleteController.SetActive(true);
	}

	public virtual void PlayAfterRewardScreen()
	{
		// Switches the saved vehicle to index 1 before NextClick loads the next level with it.
		PlayerPrefs.SetInt("SelectedBus", 1);
		NextClick();
	}
}
