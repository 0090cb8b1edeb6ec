/*
 * Test component for the ad settings. Start gets the AdvertisementHandler singleton and sets the
 * event to GameComplete. TestAdToShowAtSelectedEvent stores the ad type drawn for AtEvent in
 * AdShowingThisTime.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AdvertisementSettingsReadTest : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Handler = AdvertisementHandler.GetInstance ();
		AtEvent = AdvertisementEventType.GameComplete;
	}

	public void GetOnlineFileDataButtonClick ()
	{
		Debug.Log ("Get File");
		StartCoroutine (GetOnlineFileData ());
	}

	public string url = "http://images.earthcam.com/ec_metros/ourcams/fridays.jpg";

	/// <summary>
	/// Coroutine started by GetOnlineFileDataButtonClick. It waits for the download of url and only
	/// logs before and after, leaving FileData unchanged.
	/// </summary>
	public IEnumerator GetOnlineFileData ()
	{
		Debug.Log ("File Data 1");
		WWW www = new WWW(url);
		yield return www;
		Debug.Log ("File Data 2");
	}

	public void ShowAllAds ()
	{
	}

	public AdvertisementHandler Handler;
	public AdvertisementEventType AtEvent;
	public AdvertisementType AdShowingThisTime;

	public void TestAdToShowAtSelectedEvent ()
	{
		AdShowingThisTime = Handler.GetAdTypeToShowAtAdEvent (AtEvent);
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public	string FileData;
}
