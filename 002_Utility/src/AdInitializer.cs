/*
 * Static and instance entry points that the game calls at ad, purchase and sharing moments. Most
 * of them only write a log line. The native-ad hooks for gameplay start, pause, level complete,
 * level fail and return to the main menu call the static mediaLoadNative method of an Android Java
 * bridge class, some every time and some by chance. The coin and level purchases change
 * PlayerPrefs keys that are read elsewhere, and Start hides scene objects named RemoveAds or
 * Advertisement. AdvertisementHandler builds its settings file paths and its URL from
 * GetbundleIdentifier.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class AdInitializer : MonoBehaviour
{
	// Setup your Flurry API key and project settings
	private string FLURRY_API_ANDROID = "YOUR_FLURRY_ANDROID_API_KEY";
	private string FLURRY_API_IOS = "YOUR_FLURRY_IOS_API_KEY";
	
	// Setup your Unity Ads Project ID
	private string UNITY_ADS = "YOUR_UNITY_ADS_GAME_ID";
	private string UNITY_PROJECT_ID = "YOUR_UNITY_PROJECT_ID";

	// Ad Unit ID, which can be obtained from AdMob
	private string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";

	public static Brand ApplicationUploadBrand;

	public static string MORE_APPS_URL_MASH = "https://apps.example/developer?id=Studio+One";
	public static string MORE_APPS_URL_ZENSALIO = "https://apps.example/developer?id=Studio+Two";
	public static string MORE_APPS_URL_LORNETEC = "https://apps.example/developer?id=Studio+Three";
	public static string MORE_APPS_URL_VAIR = "https://apps.example/developer?id=Studio+Four";
	public static string MORE_APPS_URL_ZAPPY = "https://apps.example/developer?id=Studio+Five";
	public static string MORE_APPS_URL_TORTAVIK = "https://apps.example/developer?id=Studio+Six";

	public static InterstitialAd interstitial;
	public static BannerView bannerView;

	private string adUnitIdIntestetial = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

	static bool initialized = false;


	/// <summary>
	/// The callbacks here and below take the (object, EventArgs) shape of .NET event handlers, so
	/// they can be attached to ad events; each one only logs.
	/// </summary>
	public void OnInterClosed (object sender, EventArgs args)
	{
		Debug.Log ("Inter did closed....");
	}

	public void OnBannerFailedToLoad (object sender, EventArgs args)
	{
		Debug.Log ("Banner did Failed To Load.... Requesting Ad Again");
	}

	public void OnInterFailedToLoad (object sender, EventArgs args)
	{
		Debug.Log ("Inter did Failed To Load.... Showing Chartboost");
	}

	public void OnInterDidLoaded (object sender, EventArgs args)
	{
		Debug.Log ("Inter did Loaded....");
	}

	public void RequestAndShowInterstetial ()
	{
		Debug.Log ("AdInitializer RequestAndShowInterstetial....");
	}

	public void CreateInterstitial ()
	{
		Debug.Log ("AdInitializer CreateInterstitial....");
	}

	void CacheChartboost (ChartboostSDK.CBLocation location)
	{
		Debug.Log ("AdInitializer CacheChartboost...." + location);
	}


	void InitializeIds ()
	{
		Debug.Log ("AdInitializer InitializeIds....");
	}

	/// <summary>
	/// Hides the remove-ads and advertisement objects whenever this component starts.
	/// FindObjectsOfType returns only active objects, so an object that is already inactive is
	/// simply not visited.
	/// </summary>
	void Start ()
	{
		GameObject[] go = FindObjectsOfType (typeof(GameObject)) as GameObject[];
		for (int i = 0; i < go.Length; i++) {
			// string.Equals compares ordinally, so the match is exact and case-sensitive: an
			// object named "removeads" or "RemoveAds " stays active.
			if ("RemoveAds".Equals (go [i].gameObject.name) || "Advertisement".Equals (go [i].gameObject.name)) {
				go [i].gameObject.SetActive (false);
			}
		}
	}
	#region Static Functions

	public static void ShowCBMoreApps ()
	{
		Debug.Log ("AdInitializer ShowCBMoreApps....");
	}

	public static void ShowChartboost ()
	{
		Debug.Log ("AdInitializer ShowChartboost....");
	}

	public static void ShowBannerView ()
	{

		Debug.Log ("AdInitializer ShowBannerView....");
	}

	public static void HideBannerView ()
	{

		Debug.Log ("AdInitializer HideBannerView....");
	}

	
	public static void LogFlurryEvent (string e)
	{
		Debug.Log ("AdInitializer LogFlurryEvent...." + e);
	}


	public static void ShowUnityAdIncentivized ()
	{

		Debug.Log ("AdInitializer ShowUnityAdIncentivized....");
	}

	/// <summary>
	/// Logs the ShowResult value it receives and does nothing with it.
	/// </summary>
	public static void HandleShowResult (ShowResult result)
	{
		Debug.Log ("AdInitializer ShowUnityAdIncentivized...." + result.ToString ());
	}

	public static void ShowUnityAdIncentivized (System.Action<bool> onVideoPlayed)
	{
		Debug.Log ("AdInitializer ShowUnityAdIncentivized....");
	}

	public static void ShowUnityAds ()
	{
		Debug.Log ("AdInitializer ShowUnityAds....");
	}

	#endregion

	#region Non Static Functions

	public void HideBannerViewNonStatic ()
	{
		Debug.Log ("AdInitializer HideBannerViewNonStatic....");
	}
	
	
	
	
	public void ShowBannerViewNonStatic ()
	{
		Debug.Log ("AdInitializer ShowBannerViewNonStatic....");
	}
	
	#endregion


	public static void ShowAdmobIntestetial ()
	{
		Debug.Log ("AdInitializer ShowAdmobIntestetial....");
	}

	public static void UnlockAllItems ()
	{
		Debug.Log ("AdInitializer UnlockAllItems....");
	}

	public static void DisableAllAds ()
	{
		Debug.Log ("AdInitializer DisableAllAds....");
	}

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh install the first call stores
	/// 20000. Later calls add to whatever total other code has saved.
	/// </summary>
	public static void PurchaseCoinsOne ()
	{
		PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + (20000));
	}

	/// <summary>
	/// Same read-add-write on TotalCoins, here adding 60000.
	/// </summary>
	public static void PurchaseCoinsTwo ()
	{
		PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + (60000));

	}

	/// <summary>
	/// Same pattern, adding 100000.
	/// </summary>
	public static void PurchaseCoinsThree ()
	{
		PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + (100000));

	}

	/// <summary>
	/// Same pattern, adding 150000.
	/// </summary>
	public static void PurchaseCoinsFour ()
	{
		PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + (150000));

	}

	/// <summary>
	/// Same pattern, adding 5000000; TotalCoins is an int pref, so the sum is bounded by
	/// int.MaxValue.
	/// </summary>
	public static void PurchaseCoinsFive ()
	{
		PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + (5000000));

	}

	/// <summary>
	/// Copies TotalLevels into UnlockedLevelsCount. If TotalLevels was never stored, GetInt gives 0
	/// and the unlocked count becomes 0.
	/// </summary>
	public static void UnlockAllLevels ()
	{
		PlayerPrefs.SetInt ("UnlockedLevelsCount", PlayerPrefs.GetInt ("TotalLevels"));
	}

	public static void ShowAdWithEventType (AdvertisementEventType t)
	{
		Debug.Log ("AdInitializer ShowAdWithEventType....");
	}

	public static void ShowStartButtonPressAdd ()
	{
		Debug.Log ("AdInitializer ShowStartButtonPressAdd....");
	}

	/// <summary>
	/// On a level start, tries a native ad three times in ten.
	/// </summary>
	public static void ShowGamePlayStartAdd ()
	{
		Debug.Log ("AdInitializer ShowGamePlayStartAdd....");

// 显示原生广告的弹窗 == 进入游戏关卡
		{
			Debug.Log ("dev 2.\t切换界面30%几率弹原生广告  == 进入游戏关卡");
			// The int overload of Random.Range excludes its upper bound and returns 0 to 9. Only
			// 0, 1 and 2 pass the test, which gives a 3-in-10 chance.
			if (UnityEngine.Random.Range (0, 10) < 3) {
				try {
					// A new handle to the Java class is created on every call before its static
					// method is invoked. Any exception from creating it or calling it is caught
					// and logged as an error, so the caller never sees a failure.
					AndroidJavaClass jc = new AndroidJavaClass ("org.roid.sharp.ILBridge");
					jc.CallStatic ("mediaLoadNative");
				} catch (Exception e) {
					Debug.LogError ("[@!] ad stub not added");
				}
			}
		}
	}

	public static void ShowGamePausedAdd ()
	{
		Debug.Log ("AdInitializer ShowGamePausedAdd....");

// 显示原生广告的弹窗
		Debug.Log ("dev 3.\t暂停游戏的时候50%弹出原生广告 ");
		// Values 0 to 4 of the ten possible pass, so a pause shows the native ad with a 5-in-10
		// chance.
		if (UnityEngine.Random.Range (0, 10) < 5) {
			try {
				AndroidJavaClass jc = new AndroidJavaClass ("org.roid.sharp.ILBridge");
				jc.CallStatic ("mediaLoadNative");
			} catch (Exception e) {
				Debug.LogError ("[@!] ad stub not added");
			}
		}
	}

	public static void ShowGameCompleteScreenAdd ()
	{
		Debug.Log ("AdInitializer ShowGameCompleteScreenAdd....");

// 显示原生广告的弹窗 闯关成功
		Debug.Log ("dev 4.\t游戏结算页面必弹原生广告 == 闯关成功");
		// No random check here: reaching the level-complete screen always attempts the native ad.
		try {
			AndroidJavaClass jc = new AndroidJavaClass ("org.roid.sharp.ILBridge");
			jc.CallStatic ("mediaLoadNative");
		} catch (Exception e) {
			Debug.LogError ("[@!] ad stub not added");
		}

	}

	public static void ShowGameFaillScreenAdd ()
	{
		Debug.Log ("AdInitializer ShowGameFaillScreenAdd....");

// 显示原生广告的弹窗 闯关失败
		Debug.Log ("dev == 4.\t游戏结算页面必弹原生广告 闯关失败");
		// Like the level-complete hook, the level-fail screen always attempts the native ad.
		try {
			AndroidJavaClass jc = new AndroidJavaClass ("org.roid.sharp.ILBridge");
			jc.CallStatic ("mediaLoadNative");
		} catch (Exception e) {
			Debug.LogError ("[@!] ad stub not added");
		}
	}

	public static void ShowBackToMainMenuScreenAdd ()
	{
		Debug.Log ("AdInitializer ShowBackToMainMenuScreenAdd....");

// 显示原生广告的弹窗 == 返回主菜单 
			{
				Debug.Log ("dev 2.\t切换界面30%几率弹原生广告  == 返回主菜单");
				// Same 3-in-10 draw as the gameplay-start hook, here on returning to the main
				// menu.
				if (UnityEngine.Random.Range (0, 10) < 3) {
					try {
						AndroidJavaClass jc = new AndroidJavaClass ("org.roid.sharp.ILBridge");
						jc.CallStatic ("mediaLoadNative");
					} catch (Exception e) {
						Debug.LogError ("[@!] ad stub not added");
					}
				}
			}
	}

	/// <summary>
	/// Logs only; entering the selection screen requests no native ad.
	/// </summary>
	public static void ShowSelectionScreenEntredAd ()
	{
		Debug.Log ("AdInitializer ShowSelectionScreenEntredAd....");

// 无需显示原生广告
	}

	public static void StoreSceneEntred ()
	{
		Debug.Log ("AdInitializer StoreSceneEntred....");
	}

	public static void ShowGameStartedAdd ()
	{
		Debug.Log ("AdInitializer ShowGameStartedAdd....");
	}





	#region Non Static Functions

	public void ShowStartButtonPressAddNonStatic ()
	{
		Debug.Log ("AdInitializer ShowStartButtonPressAddNonStatic....");
	}

	public void ShowGamePlayStartAddNonStatic ()
	{
		Debug.Log ("AdInitializer ShowGamePlayStartAddNonStatic....");
	}

	public void ShowGamePausedAddNonStatic ()
	{
		Debug.Log ("AdInitializer ShowGamePausedAddNonStatic....");
	}

	public void ShowGameCompleteScreenAddNonStatic ()
	{
		Debug.Log ("AdInitializer ShowGameCompleteScreenAddNonStatic....");
	}

	public void ShowGameFaillScreenAddNonStatic ()
	{
		Debug.Log ("AdInitializer ShowGameFaillScreenAddNonStatic....");
	}

	public void ShowBackToMainMenuScreenAddNonStatic ()
	{
		Debug.Log ("AdInitializer ShowBackToMainMenuScreenAddNonStatic....");
	}

	public void ShowSelectionScreenEntredAdNonStatic ()
	{
		Debug.Log ("AdInitializer ShowSelectionScreenEntredAdNonStatic....");
	}

	public void ShowGameStartedAddNonStatic ()
	{
		Debug.Log ("AdInitializer ShowGameStartedAddNonStatic....");
	}
	#endregion


	public static void StartGamePlay ()
	{
		Debug.Log ("AdInitializer StartGamePlay....");
	}

	
	// Update is called once per frame
	void Update ()
	{
	}


	public static AdInitializer intance;

	public static void MoreAppsButtonPress ()
	{
		Debug.Log ("AdInitializer MoreAppsButtonPress....");
	}

	public static void FBButtonClick ()
	{
		Debug.Log ("AdInitializer FBButtonClick....");
	}

	public static void TwitterButtonClick ()
	{
		Debug.Log ("AdInitializer TwitterButtonClick....");
	}

	public static void GPlusButtonClick ()
	{
		Debug.Log ("AdInitializer GPlusButtonClick....");
	}

	/// <summary>
	/// AdvertisementHandler joins this result into both settings-file paths and the online settings
	/// URL, so whatever it returns names the settings XML.
	/// </summary>
	public static string GetbundleIdentifier ()
	{
		Debug.Log ("AdInitializer GetbundleIdentifier....");

		return "";
	}

	/// <summary>
	/// Logs, then returns an empty string.
	/// </summary>
	public static string GetbundleVersion ()
	{
		Debug.Log ("AdInitializer GetbundleVersion....");

		return "";
	}

	/// <summary>
	/// Logs, then returns an empty string.
	/// </summary>
	public static string GetproductName ()
	{
		Debug.Log ("AdInitializer GetproductName....");

		return "";
	}

	public static void RateUsButtonPress ()
	{
		Debug.Log ("AdInitializer RateUsButtonPress....");
	}

}
