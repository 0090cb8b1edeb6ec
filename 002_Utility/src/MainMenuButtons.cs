/*
 * Drives the main menu. On Start it hides the rate-us dialogue and reopens it on selected visits,
 * which it counts in DortaLia.MainMenuDisplayCount. Its button handlers pass the click to
 * AdInitializer or switch scenes through DortaLia.LoadLevel.
 */
using UnityEngine;

public class MainMenuButtons : MonoBehaviour 
{

	public GameObject  RateusDialogue;

	// Use this for initialization
	void Start () 
	{
		
	
		if(RateusDialogue==null)
		{
			RateusDialogue = GameObject.Find("RateUsDialogue");
		}
		
		CloseRateUs();
		
		
		bool DisplayRateUs=false;
		
		// The count is read before the increment at the end of Start. The first visit sees 0 and
		// shows nothing, the second sees 1 and shows the dialogue, and after that counts 3, 6, 9
		// and so on show it.
		if(DortaLia.MainMenuDisplayCount>0){
		
		
			if(DortaLia.MainMenuDisplayCount==1)
			{
				DisplayRateUs=true;
			}else if(DortaLia.MainMenuDisplayCount % 3 == 0)
			{
				DisplayRateUs=true;
			}
		
			
		
		}
		
		
		if(DisplayRateUs&&RateusDialogue!=null)
		{
			
			
			RateusDialogue.SetActive(true);
			
		}
		DortaLia.MainMenuDisplayCount++;
		
		
	}

   public void  StoreButtonPressed()
	{
		// StoreSceneHandler reads this key to return here from the store.
		PlayerPrefs.SetString("StoreBackScene","MainMenu");
		DortaLia.LoadLevel("Store");
		
		
		
	}

    public void StartButtonPressed()
    {
		AdInitializer.ShowStartButtonPressAdd();
        DortaLia.LoadLevel("LevelSelection");



    }
    public void CloseRateUs()

    {
        if (RateusDialogue == null)
        {
            return;
        }

        RateusDialogue.SetActive(false);

    }

	public void MoreAppsButtonClick ()
	{
		
		AdInitializer.MoreAppsButtonPress();
	}
	
	
    public void RateUsButtonClick()
    {
        AdInitializer.RateUsButtonPress();
    }

    
	public void MoreAppsCBButtonClick()
	{
		AdInitializer.ShowCBMoreApps();
	}


	public void FBButtonClick()
	{
		AdInitializer.FBButtonClick();
	}

	public void TwitterButtonClick()
	{
		AdInitializer.TwitterButtonClick();
	}

	public void GPlusButtonClick()
	{
		AdInitializer.GPlusButtonClick();
	}


	// Update is called once per frame
	void Update () 
	{
        

	}
}
