// The menus and ads (002_Utility): what a player does in them and the rules that rests on.
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Every test starts on fresh temporary folders, so neither settings file exists until a test or
/// the game writes one.
/// </summary>
public class MenuTests : Play
{
	/// <summary>
	/// Ad settings for the play-button event only, giving the network put in for {0} 100 percent.
	/// </summary>
	const string Settings = "<S><Advertisement Name=\"PlayButtonPress\"><AdvertisementType Name=\"{0}\"><Percentage>100</Percentage></AdvertisementType></Advertisement></S>";

	static string StorageFile { get { return Application.persistentDataPath + "/.xml"; } }

	static string AssetsFile { get { return Application.dataPath + "/Scripts/.xml"; } }

	/// <summary>
	/// Read through GetInstance each time, so after the static instance is cleared the next read
	/// builds a handler that loads the files again.
	/// </summary>
	static AdvertisementType PlayButtonAd { get { return AdvertisementHandler.GetInstance().GetAdTypeToShowAtAdEvent(AdvertisementEventType.PlayButtonPress); } }

	/// <summary>A tap that routes through the loading scene: its frame, the loading scene's, the next scene's first.</summary>
	static void Tap(string name, string message)
	{
		Send(name, message);
		// Send runs the first of those three frames.
		Frames(2);
	}

	[Fact]
	public void SplashLoadsTheMenuAfterTheAnimation()
	{
		Load(Scenes.First);
		// The menu replaces the splash between 1.1 s and 1.3 s after the first frame.
		Host.Run(1.1f);
		Assert.Equal(Scenes.First, Scene);
		Host.Run(0.2f);
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void SceneRoutingGoesThroughTheLoadingScene()
	{
		Load("Store");
		DortaLia.LoadLevel("AdsTestScene");
		Frames(1);
		Assert.Equal("MASHInGameLoading", Scene);
		Frames(1);
		Assert.Equal("AdsTestScene", Scene);
	}

	[Fact]
	public void MainMenu()
	{
		Load("MainMenu");
		Assert.Null(Find("RemoveAds"));
		Assert.Null(Find("Advertisement"));
		// Play resets isFirst, so this Load is the first visit: no banner yet, and the
		// game-started ad once.
		Assert.Equal(0, Count("mediaLoadBanner"));
		Assert.Equal(1, Count("ShowGameStartedAdd...."));
		foreach (string button in new[] { "MoreAppsButtonClick", "RateUsButtonClick", "MoreAppsCBButtonClick", "FBButtonClick", "TwitterButtonClick", "GPlusButtonClick" })
			Send("Menu", button);
		// Each button logs one AdInitializer call; the names differ, e.g. MoreAppsCBButtonClick
		// leads to ShowCBMoreApps.
		foreach (string call in new[] { "MoreAppsButtonPress", "RateUsButtonPress", "ShowCBMoreApps", "FBButtonClick", "TwitterButtonClick", "GPlusButtonClick" })
			Assert.Equal(1, Count("AdInitializer " + call));
		Tap("Menu", "StartButtonPressed");
		Assert.Equal(1, Count("ShowStartButtonPressAdd"));
		Assert.Equal("LevelSelection", Scene);

		Load("MainMenu");
		// The banner is requested only from the second visit on.
		Assert.Equal(1, Count("mediaLoadBanner(True)"));
		// The store remembers the scene to return to in StoreBackScene.
		Tap("Menu", "StoreButtonPressed");
		Assert.Equal("MainMenu", PlayerPrefs.GetString("StoreBackScene"));
		Assert.Equal("Store", Scene);
		Load("MainMenu");
		Tap("Menu", "LoadAdsTestSceneWithLoadingScreen");
		Assert.Equal("AdsTestScene", Scene);
	}

	[Fact]
	public void RateUsShowsOnTheSecondFourthAndEveryThirdVisitAfter()
	{
		var shown = new bool[11];
		for (int visit = 1; visit <= 10; visit++)
		{
			Load("MainMenu");
			shown[visit] = Find<MainMenuButtons>("Menu").RateusDialogue.activeSelf;
		}
		// Index 0 is unused; visits 2, 4, 7 and 10 show the dialogue, counting from the zero Play
		// stores in MainMenuDisplayCount.
		Assert.Equal(new[] { false, false, true, false, true, false, false, true, false, false, true }, shown);
	}

	[Fact]
	public void LevelSelection()
	{
		// Set before the load so only ButtonStyle1 is kept.
		MASHGameplaySettings.ButtonsTypeInLevelSelectionIndex = 1;
		Load("LevelSelection");
		// A fresh install has 10 levels with only level 1 unlocked, so level 2 is not interactable
		// and level 10 shows its lock.
		Assert.Equal(10, PlayerPrefs.GetInt("TotalLevels"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevelsCount"));
		Assert.Null(Find("ButtonStyle0"));
		Assert.True(Find("ButtonStyle1").activeSelf);
		Assert.True(Find<Button>("Level1").interactable);
		Assert.False(Find<LevelSelectionButton>("Level1").Lock.activeSelf);
		Assert.False(Find<Button>("Level2").interactable);
		Assert.True(Find<LevelSelectionButton>("Level10").Lock.activeSelf);
		Assert.Equal(new Vector3(10, 125, 0), Find("Image").transform.position);
		Assert.Equal(0, Count("mediaLoadBanner"));
		Assert.Equal(1, Count("AdInitializer ShowBannerView"));
		Assert.Equal(1, Count("AdInitializer ShowSelectionScreenEntredAd"));

		Send("Selection", "LevelDidSelected", 4);
		Tap("Selection", "NextButtonPressed");
		Assert.Equal(4, PlayerPrefs.GetInt("SelectedLevel"));
		Assert.Equal("Gameplay Raft", Scene);

		Load("LevelSelection");
		Assert.Equal(1, Count("mediaLoadBanner(True)"));
		Tap("Selection", "StoreButtonPressed");
		Assert.Equal("LevelSelection", PlayerPrefs.GetString("StoreBackScene"));
		Load("LevelSelection");
		Tap("Selection", "BackButtonPress");
		Assert.Equal("MainMenu", Scene);
		Load("LevelSelection");
		// Escape goes back to the menu after one frame, like the back button.
		Host.PressKey(KeyCode.Escape);
		Frames(1);
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void Store()
	{
		Load("LevelSelection");
		PlayerPrefs.SetString("StoreBackScene", "LevelSelection");
		Load("Store");
		Tap("Store", "StoreBackPressed");
		Assert.Equal("LevelSelection", Scene);
		int total = 0;
		AdInitializer.PurchaseCoinsOne();
		// total += returns the new sum, so coins accumulate: 20000, 80000, 180000, 330000, then
		// 5330000.
		Assert.Equal(total += 20000, PlayerPrefs.GetInt("TotalCoins"));
		AdInitializer.PurchaseCoinsTwo();
		Assert.Equal(total += 60000, PlayerPrefs.GetInt("TotalCoins"));
		AdInitializer.PurchaseCoinsThree();
		Assert.Equal(total += 100000, PlayerPrefs.GetInt("TotalCoins"));
		AdInitializer.PurchaseCoinsFour();
		Assert.Equal(total += 150000, PlayerPrefs.GetInt("TotalCoins"));
		AdInitializer.PurchaseCoinsFive();
		Assert.Equal(total += 5000000, PlayerPrefs.GetInt("TotalCoins"));
		AdInitializer.UnlockAllLevels();
		Assert.Equal(10, PlayerPrefs.GetInt("UnlockedLevelsCount"));
		Load("LevelSelection");
		Assert.True(Find<Button>("Level10").interactable);
	}

	[Fact]
	public void BuiltInAdSettingsServeAFreshInstall()
	{
		// With no files, the built-in settings choose Chartboost for the play button and none at
		// game start, and are written to storage.
		Assert.Equal(AdvertisementType.Chartboost, PlayButtonAd);
		Assert.Equal(AdvertisementType.NONE, AdvertisementHandler.GetInstance().GetAdTypeToShowAtAdEvent(AdvertisementEventType.GameStart));
		Assert.Contains("KenoNumbers_SERVER", File.ReadAllText(StorageFile));
	}

	[Fact]
	public void AdSettingsComeFromStorageThenAssetsThenBuiltIn()
	{
		Directory.CreateDirectory(Path.GetDirectoryName(AssetsFile));
		// Storage wins over assets while both exist; once storage is gone a fresh handler falls
		// back to the assets' settings and copies them into storage.
		File.WriteAllText(AssetsFile, string.Format(Settings, "UnityAd"));
		File.WriteAllText(StorageFile, string.Format(Settings, "Admob"));
		Assert.Equal(AdvertisementType.Admob, PlayButtonAd);
		SetStatic(typeof(AdvertisementHandler), "instance", null);
		File.Delete(StorageFile);
		Assert.Equal(AdvertisementType.UnityAd, PlayButtonAd);
		Assert.Contains("UnityAd", File.ReadAllText(StorageFile));
	}

	[Fact]
	public void SkipCountsAreKeptPerEvent()
	{
		// GameComplete skips 1 and GameFail skips 2; the interleaved calls show each event keeps
		// its own count, so every second and every third call show an ad.
		File.WriteAllText(StorageFile, "<S><Advertisement Name=\"GameComplete\"><SkipCount>1</SkipCount><AdvertisementType Name=\"Admob\"><Percentage>100</Percentage></AdvertisementType></Advertisement>"
			+ "<Advertisement Name=\"GameFail\"><SkipCount>2</SkipCount><AdvertisementType Name=\"UnityAd\"><Percentage>100</Percentage></AdvertisementType></Advertisement></S>");
		AdvertisementHandler handler = AdvertisementHandler.GetInstance();
		var complete = new AdvertisementType[4];
		var fail = new AdvertisementType[4];
		for (int i = 0; i < 4; i++)
		{
			complete[i] = handler.GetAdTypeToShowAtAdEvent(AdvertisementEventType.GameComplete);
			fail[i] = handler.GetAdTypeToShowAtAdEvent(AdvertisementEventType.GameFail);
		}
		var none = AdvertisementType.NONE;
		Assert.Equal(new[] { none, AdvertisementType.Admob, none, AdvertisementType.Admob }, complete);
		Assert.Equal(new[] { none, none, AdvertisementType.UnityAd, none }, fail);
	}

	[Fact]
	public void AdPercentagesPickTheNetwork()
	{
		AdvertisementHandler handler = AdvertisementHandler.GetInstance();
		int admob = 0;
		for (int i = 0; i < 400; i++)
			if (handler.GetAdTypeToShowAtAdEvent(AdvertisementEventType.GameComplete) == AdvertisementType.Admob) admob++;
		// The built-in GameComplete settings pick Admob about half the time; the window allows 200
		// ± 40 of 400 calls.
		Assert.InRange(admob, 160, 240);
	}

	[Fact]
	public void OnlineAdSettingsReplaceAndSaveTheLocalOnes()
	{
		AdvertisementHandler handler = AdvertisementHandler.GetInstance();
		string online = string.Format(Settings, "UnityAd");
		// http_proxy is set to route the settings request to Serve's listener, which answers any
		// path with the same body; the variable is process-wide, so finally clears it.
		System.Environment.SetEnvironmentVariable("http_proxy", Serve(online));
		try
		{
			Load("AdsTestScene");
			Find<AdvertisementSettingsReadTest>("AdsTest").StartCoroutine(handler.LoadAdvertisementSettingsOnline());
			// Until waits, for a few seconds at most, for the download to be saved; a timeout
			// shows up as the failing assertions below.
			Until(() => File.ReadAllText(StorageFile) == online);
		}
		finally
		{
			System.Environment.SetEnvironmentVariable("http_proxy", null);
		}
		Assert.Equal(AdvertisementType.UnityAd, PlayButtonAd);
		Assert.Equal(online, File.ReadAllText(StorageFile));
	}

	[Fact]
	public void AdsTestScene()
	{
		Load("AdsTestScene");
		AdvertisementSettingsReadTest test = Find<AdvertisementSettingsReadTest>("AdsTest");
		test.AtEvent = AdvertisementEventType.PlayButtonPress;
		test.TestAdToShowAtSelectedEvent();
		Assert.Equal(AdvertisementType.Chartboost, test.AdShowingThisTime);
		// The served body is fetched asynchronously: nothing is logged right after the click, then
		// exactly one line within the wait.
		test.url = Serve("data") + "/file";
		test.GetOnlineFileDataButtonClick();
		Assert.Equal(0, Count("File Data 2"));
		Until(() => Count("File Data 2") == 1);
		Assert.Equal(1, Count("File Data 2"));
		Tap("AdsTest", "BackButtonPressed");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void AdInitializerAsksTheBridgeForNativeAds()
	{
		Load("MainMenu");
		// Expected shows per 1000 calls are 30, 30, 50 and 100 percent; the tolerance is a tenth
		// of the misses, so 300 allows 230 to 370, 500 allows 450 to 550, and 1000 must be exact.
		int[] expected = { 300, 300, 500, 1000, 1000 };
		System.Action[] ads = { AdInitializer.ShowGamePlayStartAdd, AdInitializer.ShowBackToMainMenuScreenAdd, AdInitializer.ShowGamePausedAdd, AdInitializer.ShowGameCompleteScreenAdd, AdInitializer.ShowGameFaillScreenAdd };
		for (int a = 0; a < ads.Length; a++)
		{
			// Cleared so each ad's count starts from zero.
			Log.Clear();
			for (int i = 0; i < 1000; i++) ads[a]();
			Assert.InRange(Count("mediaLoadNative"), expected[a] - (1000 - expected[a]) / 10, expected[a] + (1000 - expected[a]) / 10);
		}
	}

	[Fact]
	public void GameplaySceneStart()
	{
		PlayerPrefs.SetInt("SelectedLevel", 3);
		Load("Gameplay Raft");
		// IndexOf needs the exact line and gives -1 if it is missing, which fails the comparison;
		// the hide must come after the banner load.
		Assert.Equal(1, Count("mediaLoadBanner(False)"));
		Assert.True(Log.IndexOf("AdInitializer HideBannerView....") > Log.FindIndex(l => l.Contains("mediaLoadBanner")));
		Assert.Equal(1, Count("AdInitializer ShowGamePlayStartAdd"));
		Assert.Equal("到达岛上，完成自救", Find<Text>("objectiveText").text);
		Assert.Equal("Level 3", Find<Text>("LevelNo").text);
		// The banner is loaded again once, about 120 s into the level, and not before.
		Host.Run(119.9f);
		Assert.Equal(1, Count("mediaLoadBanner(False)"));
		Host.Run(0.2f);
		Assert.Equal(2, Count("mediaLoadBanner(False)"));
		// Escape from gameplay returns to level selection with the back-to-menu ad.
		Host.PressKey(KeyCode.Escape);
		Frames(1);
		Assert.Equal("LevelSelection", Scene);
		Assert.Equal(1, Count("AdInitializer ShowBackToMainMenuScreenAdd"));
	}
}
