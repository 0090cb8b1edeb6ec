/*
 * On each main-menu Start it calls the Android bridge's mediaLoadBanner, except on the first entry
 * of the process, which the static isFirst tracks. It then requests AdInitializer's game-started
 * ad.
 */
using UnityEngine;

public class MainMenuHandler : MonoBehaviour
{

    
	

	
	
	
	// Use this for initialization
	void Start ()
	{
		if (isFirst)
		{
            Debug.Log("第一进入主菜单不弹出广告");
		}

        else
		{
			AndroidJavaClass clazz = new AndroidJavaClass("org.roid.sharp.ILBridge"); // 代理类所在包名  
			clazz.CallStatic("mediaLoadBanner",true);
		}
		
		


		isFirst = false;
		
		AdInitializer.ShowGameStartedAdd();
		
	
	}
	
	
	public void LoadAdsTestSceneWithLoadingScreen()
	{
		
		DortaLia.LoadLevel("AdsTestScene");
		
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
			
		
	}
	
	
	 static bool isFirst = true;
	
	
	
	
	
	
	
}
