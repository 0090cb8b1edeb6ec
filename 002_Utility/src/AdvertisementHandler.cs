/*
 * Chooses which ad network to use at each game event from weighted settings read from XML. The
 * singleton's constructor reads the persistent-data copy of the settings. If that fails, it reads
 * the copy under the assets Scripts folder and saves it to persistent storage. If that also fails,
 * it uses a built-in XML string and writes that string out. LoadAdsSettingsFromXMLDocument turns
 * each Advertisement element into an AdvertisementEvent whose weighted entries become consecutive
 * random ranges. GetAdTypeToShowAtAdEvent looks up an event by type and draws from those ranges,
 * respecting an optional skip count kept in PlayerPrefs. LoadAdvertisementSettingsOnline can
 * replace both the loaded settings and the local file with a downloaded copy.
 */
using System;
using System.Xml;
using System.IO;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// NONE is what the draw returns when no ad should be shown, whether because of skipping, a missing
/// event or empty weights.
/// </summary>
public enum AdvertisementType
{
	Admob,
	Chartboost,
	UnityAd,
	NONE

}

public enum AdvertisementEventType
{
	GameStart,
	PlayButtonPress,
	SelectionScene,
	GameplayStart,
	GamePause,
	GameComplete,
	GameFail,
	GameplayHome,
	Default

}

[Serializable]
public class AdvertisementEvent
{
	public string RawName;
	public AdvertisementEventType DefinedName;
	public AdvertisementInfo[] Advertisements;

	/// <summary>
	/// Sum of all entry percentages, written by RefreshAdvertisementRandomRangeLimits; it is the
	/// exclusive upper bound of the draw.
	/// </summary>
	public int MaximumPercentage;
	/// <summary>
	/// 0 means every call draws an ad. N means only one call in every N+1 draws.
	/// </summary>
	public int SkipCount;

	/// <summary>
	/// Places the weights end to end as half-open ranges. Percentages 50 and 50 give [0,50) and
	/// [50,100) with a maximum of 100. Weights need not sum to 100: 30 and 10 give [0,30), [30,40)
	/// and a maximum of 40.
	/// </summary>
	public void RefreshAdvertisementRandomRangeLimits ()
	{
		int RandomRangeStart = 0;
		for (int iCount=0; iCount<Advertisements.Length; iCount++) {
			Advertisements [iCount].RandomRangeStart = RandomRangeStart;
			Advertisements [iCount].RandomRangeEnd = Advertisements [iCount].RandomRangeStart + Advertisements [iCount].Percentage;
			RandomRangeStart = Advertisements [iCount].RandomRangeEnd;
		}

		MaximumPercentage = RandomRangeStart;
	}

	public AdvertisementType GetRandomAdTypeShownThisTime ()
	{
		// Example with SkipCount 2: the stored counter goes 0→1 (NONE), 1→2 (NONE), then 2→3,
		// which exceeds 2, so it resets to 0 and an ad is drawn. The counter key is built from
		// DefinedName, so it survives restarts and is shared by events that map to the same type.
		if (!(SkipCount==0))
		{
			string s =  DefinedName.ToString ()+"SkipCount";
			int skipcount = PlayerPrefs.GetInt (s);
			skipcount++;
			if (skipcount>SkipCount) {
				skipcount = 0;
				Debug.Log ("Have To Skip Ad "+(SkipCount-skipcount)+" Times");
			}
			PlayerPrefs.SetInt (s,skipcount);
			if (skipcount!=0) {
				return AdvertisementType.NONE;	
			}
		}

		// Number falls in 0 to MaximumPercentage-1 and therefore in exactly one range. If
		// MaximumPercentage is 0, Range returns 0, no empty range matches, and the loop falls
		// through to NONE.
		int Number = UnityEngine.Random.Range (0, MaximumPercentage);

		for (int i=0; i<Advertisements.Length; i++) {
			if ((Number>= Advertisements[i].RandomRangeStart) && (Number< Advertisements[i].RandomRangeEnd)) {
				Debug.Log ("Random Number Was "+Number+" And Generating Ad "+Advertisements[i].Type);
				return Advertisements [i].Type;
			}
		}
		return AdvertisementType.NONE;
	}
}

[Serializable]
public class AdvertisementInfo
{
	public AdvertisementType Type;
	public string RawType;
	public int Percentage;
	public int RandomRangeStart;
	public int RandomRangeEnd;

}

[Serializable]
public class AdvertisementHandler
{

	private static AdvertisementHandler instance;

	public string PersistanceStoragePath;

	/// <summary>
	/// Private, so the object is built only through GetInstance; this first call does all the file
	/// reading.
	/// </summary>
	private AdvertisementHandler ()
	{
		Debug.Log ("Advertisement Handler Constructor");
		// Must be set before the persistent-path getter is called below, because that path is
		// built from this field.
		PersistanceStoragePath = Application.persistentDataPath;
		XmlDocument XmlHandler = new XmlDocument ();
		// With no resolver, the loader does not fetch external resources that the XML refers to.
		XmlHandler.XmlResolver = null;
		try {
			string FullFilePath = GetAdSettingsPersistanceSotorageLocalFilePath ();
			Debug.Log ("Trying to Read Persistance Storage " + FullFilePath);
			XmlHandler.Load (FullFilePath);
			Debug.Log ("Read File Done");
		} catch (Exception e) {
			Debug.LogError ("No File Found At Persistance Storage... Trying To Save Assets File To Storage");
			try {
				string FullFilePath = GetAdSettingsAssetsFilePath ();
				Debug.Log ("Trying to Read " + FullFilePath);
				XmlHandler.Load (FullFilePath);
				string FullFilePathPStorage = GetAdSettingsPersistanceSotorageLocalFilePath ();
				XmlHandler.Save (FullFilePathPStorage);
				Debug.Log ("Read File Done");

			} catch (Exception e2) {
				Debug.LogError ("No File Found At Assets As Well... Trying To Save Hard Coded XML To Storage");
				// Writes the built-in XML to persistent storage, so the next launch finds a file
				// at the first step.
				ReplaceLocalXMLFileWithFileData (GetFileXMLData ());
				XmlHandler.LoadXml (GetFileXMLData ());
			}
		}
		Debug.Log ("Offline File With Data is :( Still Working");


		LoadAdsSettingsFromXMLDocument (XmlHandler);
		Debug.Log ("Loading Of All Files Done");
	}

	/// <summary>
	/// Draws once per event and discards each result. Events with a skip count still advance their
	/// stored counters.
	/// </summary>
	public void ShowAllAds ()
	{
		for (int iCount=0; iCount<AdEvents.Length; iCount++) {
			AdEvents [iCount].GetRandomAdTypeShownThisTime ();
		}
	}

	public AdvertisementType GetAdTypeToShowAtAdEvent (AdvertisementEventType type)
	{
		AdvertisementEvent AdEvent = GetAdvertisementEventWithType (type);
		if (AdEvent != null) {
			return AdEvent.GetRandomAdTypeShownThisTime ();	
		} else {
			Debug.Log ("No Ad Event With Type " + type.ToString () + " Added. Please Ad One(If Required)");
		}
		return AdvertisementType.NONE;
	}

	/// <summary>
	/// The first matching event wins, so a later duplicate is never returned. Returns null when no
	/// event matches.
	/// </summary>
	public AdvertisementEvent GetAdvertisementEventWithType (AdvertisementEventType type)
	{
		for (int iCount=0; iCount<AdEvents.Length; iCount++) {
			if (AdEvents [iCount].DefinedName == type) {
				return AdEvents [iCount];
			}
		}
		return null;
	}






	/// <summary>
	/// Counts only direct children named AdvertisementType, which gives the size of the entry
	/// array; children such as SkipCount are not counted.
	/// </summary>
	public int GetAdvertisementTypeNodesCountInNodes (XmlNodeList AdvertisementTypeNodeList)
	{
		int Count = 0;
		for (int iCount=0; iCount<AdvertisementTypeNodeList.Count; iCount++) {
			XmlNode NODE = AdvertisementTypeNodeList [iCount];
			Debug.Log ("1" + NODE.Name);
			if (NODE.Name == "AdvertisementType") {
				Count++;
			}
		}
		return Count;
	}

	/// <summary>
	/// Replaces AdEvents completely. A missing Name attribute or a missing Percentage element
	/// throws here, and that exception is not caught in this method.
	/// </summary>
	public void LoadAdsSettingsFromXMLDocument (XmlDocument newXml)
	{
		
		XmlNodeList AdvertisementNodeList = newXml.GetElementsByTagName ("Advertisement");
		AdEvents = new AdvertisementEvent[AdvertisementNodeList.Count];
		
		for (int iAdvertisementNodeListCount=0; iAdvertisementNodeListCount<AdvertisementNodeList.Count; iAdvertisementNodeListCount++) {
			AdEvents [iAdvertisementNodeListCount] = new AdvertisementEvent ();
			XmlNode node = AdvertisementNodeList [iAdvertisementNodeListCount];
			XmlElement ValuesList = (XmlElement)node;
			XmlAttribute Attrib = ValuesList.GetAttributeNode ("Name");
			string AdEventName = Attrib.InnerXml;
			XmlNodeList AdvertisementTypeNodeList = ValuesList.ChildNodes;
			AdEvents [iAdvertisementNodeListCount].Advertisements = new AdvertisementInfo[GetAdvertisementTypeNodesCountInNodes (AdvertisementTypeNodeList)];
			AdEvents [iAdvertisementNodeListCount].RawName = AdEventName;
			// Names are matched case-insensitively, and an unrecognised name becomes Default.
			AdEvents [iAdvertisementNodeListCount].DefinedName = GetAdEventType (AdEventName);
			
			
			// SkipCount is optional. Without it the indexer gives null, reading InnerText throws,
			// the exception is logged, and SkipCount stays 0.
			try {
				string s = ValuesList ["SkipCount"].InnerText;	
				AdEvents [iAdvertisementNodeListCount].SkipCount = int.Parse (s);
			} catch (Exception e) {
				Debug.Log (e.ToString());
			}					
			Debug.Log ("I Am Event Of Name "+AdEventName +" Skip Count "+AdEvents [iAdvertisementNodeListCount].SkipCount);
			
			
			
			int mCount = 0;
			// mCount advances only on AdvertisementType children, so entries are packed in
			// document order with no gaps.
			for (int Advertisementiterator=0; Advertisementiterator<AdvertisementTypeNodeList.Count; Advertisementiterator++) {
				XmlNode node2 = AdvertisementTypeNodeList [Advertisementiterator];
				XmlElement ValuesList2 = (XmlElement)node2;
				
				if (node2.Name == "AdvertisementType") {
					AdEvents [iAdvertisementNodeListCount].Advertisements [mCount] = new AdvertisementInfo ();
					XmlAttribute Attrib2 = ValuesList2.GetAttributeNode ("Name");
					string AdName = Attrib2.InnerXml;
					string Pre = ValuesList2 ["Percentage"].InnerText;
					// An unknown network name maps to Admob; disabling ads for an entry requires
					// the literal name "none".
					AdvertisementType ad = GetAdType (AdName);

					AdEvents [iAdvertisementNodeListCount].Advertisements [mCount].Type = ad;
					AdEvents [iAdvertisementNodeListCount].Advertisements [mCount].RawType = AdName;
					AdEvents [iAdvertisementNodeListCount].Advertisements [mCount].Percentage = int.Parse (Pre);
					mCount++;
				}
			}

			
		}
		
		// The ranges can only be computed once every entry's Percentage is parsed, and they must
		// exist before any draw.
		for (int nCount=0; nCount<AdEvents.Length; nCount++) {
			AdEvents [nCount].RefreshAdvertisementRandomRangeLimits ();
		}
		
		Debug.Log (AdvertisementNodeList);
	}

	/// <summary>
	/// The result is the assets Scripts folder plus the bundle identifier and ".xml".
	/// </summary>
	public string GetAdSettingsAssetsFilePath ()
	{
		return Application.dataPath + "/Scripts/" + (AdInitializer.GetbundleIdentifier ()) + ".xml";
	}

	/// <summary>
	/// The result is the persistent data folder plus the same file name.
	/// </summary>
	public string GetAdSettingsPersistanceSotorageLocalFilePath ()
	{
		return PersistanceStoragePath + "/" + (AdInitializer.GetbundleIdentifier ()) + ".xml";
	}

	/// <summary>
	/// Built-in defaults: GameComplete and GameFail split 50/50 between UnityAd and Admob,
	/// PlayButtonPress always gets Chartboost, and GameplayHome always gets UnityAd. The root
	/// element's name is never read, and events missing here resolve to NONE.
	/// </summary>
	public string GetFileXMLData ()
	{
		return "<KenoNumbers_SERVER><Advertisement Name=\"GameComplete\" ><AdvertisementType Name=\"UnityAd\" ><Percentage>50</Percentage></AdvertisementType><AdvertisementType Name=\"Admob\" ><Percentage>50</Percentage></AdvertisementType></Advertisement><Advertisement Name=\"GameFail\" ><AdvertisementType Name=\"UnityAd\" ><Percentage>50</Percentage></AdvertisementType><AdvertisementType Name=\"Admob\" ><Percentage>50</Percentage></AdvertisementType></Advertisement><Advertisement Name=\"PlayButtonPress\" ><AdvertisementType Name=\"Chartboost\" ><Percentage>100</Percentage></AdvertisementType></Advertisement><Advertisement Name=\"GameplayHome\" ><AdvertisementType Name=\"UnityAd\" ><Percentage>100</Percentage></AdvertisementType></Advertisement></KenoNumbers_SERVER>";
	}

	/// <summary>
	/// Deletes any existing file and writes the whole string in one go through CreateText's UTF-8
	/// writer.
	/// </summary>
	public void ReplaceLocalXMLFileWithFileData (string serverdata)
	{
		Debug.Log ("File write Start");
		// Create / Access a file to save and delete an old one( if it exists)
		FileInfo tapHandlerFileInformation;
		StreamWriter TapHandlerStreamWriter;
		
		tapHandlerFileInformation = new FileInfo (GetAdSettingsPersistanceSotorageLocalFilePath ());
		if (!tapHandlerFileInformation.Exists) {
			TapHandlerStreamWriter = tapHandlerFileInformation.CreateText ();
		} else {
			tapHandlerFileInformation.Delete (); // If exist delete and create a new one.
			TapHandlerStreamWriter = tapHandlerFileInformation.CreateText ();
		}	
		
		// Write on a file
		TapHandlerStreamWriter.Write (serverdata);
		// Close the file
		TapHandlerStreamWriter.Close ();
		Debug.Log ("File written.");
	}

	/// <summary>
	/// A coroutine, so it must be run with StartCoroutine. On a download error nothing changes. The
	/// XML is parsed before the file is written, so text that fails to parse throws before it can
	/// overwrite the local copy.
	/// </summary>
	public IEnumerator LoadAdvertisementSettingsOnline ()
	{
		Debug.Log ("Requesting For Online File");
		string AdsSettingFilePathURL = "http://adsettings.example/advertisement_settings/"+(AdInitializer.GetbundleIdentifier()+".xml");
		WWW www = new WWW (AdsSettingFilePathURL);
		yield return www;
		
		if (www.error == null)
		{
			Debug.Log (www.data);
			XmlDocument newXml = new XmlDocument();
			newXml.XmlResolver = null;
			newXml.LoadXml(www.data);
			LoadAdsSettingsFromXMLDocument(newXml);
			ReplaceLocalXMLFileWithFileData (www.data);
		}
	
	}

	/// <summary>
	/// Lower-cases the name before the switch; any other spelling falls back to Default.
	/// </summary>
	private AdvertisementEventType GetAdEventType (string AdEventName)
	{
		string temp = AdEventName.ToLower ();
		AdvertisementEventType returnType = AdvertisementEventType.Default;
		switch (temp) {
		case "default":
			returnType = AdvertisementEventType.Default;
			break;
		case "gamestart":
			returnType = AdvertisementEventType.GameStart;
			break;
		case "playbuttonpress":
			returnType = AdvertisementEventType.PlayButtonPress;
			break;
		case "selectionscene":
			returnType = AdvertisementEventType.SelectionScene;
			break;
		case "gameplaystart":
			returnType = AdvertisementEventType.GameplayStart;
			break;
		case "gamepause":
			returnType = AdvertisementEventType.GamePause;
			break;
		case "gamecomplete":
			returnType = AdvertisementEventType.GameComplete;
			break;
		case "gamefail":
			returnType = AdvertisementEventType.GameFail;
			break;
		case "gameplayhome":
			returnType = AdvertisementEventType.GameplayHome;
			break;
		default:
			returnType = AdvertisementEventType.Default;
			break;
		}
		return returnType;
	}
	
	/// <summary>
	/// The default branch yields Admob, not NONE.
	/// </summary>
	private AdvertisementType GetAdType (string AdName)
	{

		string temp = AdName.ToLower ();
		AdvertisementType returnType = AdvertisementType.NONE;
		switch (temp) {
		case "admob":
			returnType = AdvertisementType.Admob;
			break;
		case "chartboost":
			returnType = AdvertisementType.Chartboost;
			break;
		case "unityad":
			returnType = AdvertisementType.UnityAd;
			break;
		case "none":
			returnType = AdvertisementType.NONE;
			break;
		default:
			returnType = AdvertisementType.Admob;
			break;
		}
		return returnType;
	}
	
	/// <summary>
	/// Creates the instance lazily on the first call with no locking; later calls return the same
	/// object.
	/// </summary>
	public static AdvertisementHandler GetInstance ()
	{

		if (instance == null) {
			Debug.Log ("Creating Ads Handler Instance");
			instance = new AdvertisementHandler ();
		}
		Debug.Log ("returning instance");
		return instance;
	}

	/// <summary>
	/// Filled by LoadAdsSettingsFromXMLDocument and replaced on each reload.
	/// </summary>
	public	AdvertisementEvent[] AdEvents;
}
