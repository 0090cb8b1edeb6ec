using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Bridges on-screen buttons to the flags on DefaultInput. Each button's down handler raises its
/// flags and its up or click handler clears them, so a flag stays on only while the finger is down.
/// Pausing sets Time.timeScale to 0, which also freezes every Invoke timer in this class.
/// </summary>
public class InputCanvasUIController : MonoBehaviour
{

	public InputControl DefaultInput;		 		//Reference to the script that holds the input control. The default is InputControl.cs


    public GameplayController gpc;

    public GameObject WeaponSelectionScreen;    //Reference to the object holding the weapon selection interface
	public GameObject PauseScreen;          //Reference to the object holding the pause interface
	public FPSPlayer Player;       //Reference to the object holding the player script

    // Levels splashscreen
    public GameObject GCScreen;
    public GameObject GFScreen;

    // Gameplay events
    public GameplayScreensHandler gpsh;

    // Delayed reload
    public float DelayedUseTime;
    public GameObject DelayedBar;


	// Use this for initialization
	void Start () {

		//Get the script holding the input control
		if(DefaultInput == null){
			// The scene is searched only when nothing was assigned in the inspector. With no
			// InputControl present, every handler and Update would fail on a null reference.
			DefaultInput = (InputControl)FindObjectOfType (typeof(InputControl));
		}
						
		// This is null-checked here, but ShowWeaponSelection and HideWeaponSelection use it
		// directly, and nearly every release handler calls HideWeaponSelection.
		if(WeaponSelectionScreen != null){
			//Disable the weapon selection screen
			WeaponSelectionScreen.SetActive(false);
		}
		
		// This always overwrites the inspector value with the first FPSPlayer found. PauseGame and
		// ResumeGame depend on it being non-null.
		Player = FindObjectOfType<FPSPlayer>();

        // Incilize delayed reload
        DelayedBar.transform.parent.gameObject.SetActive(false);

        // This also replaces any inspector value. The pause and resume buttons call it without a
        // null check.
        gpsh = FindObjectOfType<GameplayScreensHandler>();
    }


    public void ShowLevelComplete()
    {
        // This method has no such guard, so each call pauses again and raises LevelDidCompleted
        // again.
        PauseGame();

        GameplayScreensHandler.LevelDidCompleted();

        GCScreen.SetActive(true);

        Debug.Log("[InputCanvasUIController - ShowLevelComplete]");

        Text[] ta = GCScreen.GetComponentsInChildren<Text>();

        foreach (Text t in ta)
        {
            Debug.Log("[InputCanvasUIController - ShowLevelComplete] ,name = [" + t.name + "] ,text = [" + t.text +"]");

        }
    }

    public void ShowLevelFail()
    {
        Debug.Log("Level Failed");

        // The game over method gets called multiple times
        if (!GFScreen.activeSelf)
        {
            GameplayScreensHandler.LevelDidFailed();
            PauseGame();
            GFScreen.SetActive(true);
        }
        
        Debug.Log("[InputCanvasUIController - ShowLevelFail]");

        Text[] ta = GFScreen.GetComponentsInChildren<Text>();

        foreach (Text t in ta)
        {
            Debug.Log("[InputCanvasUIController - ShowLevelFail] ,name = [" + t.name + "] ,text = [" + t.text + "]");

        }

    }

    public void PauseScreenButtonPress() //Pause button pressed
	{
        gpsh.PauseButtonPressed();
        PauseScreen.SetActive(true);
		PauseGame();
	}

    // Called from resume button press on the screen
	public void ResumeGameButtonPress() //Resume button pressed
	{
        gpsh.ResumeButtonPressed();
        PauseScreen.SetActive(false);
		ResumeGame();
	}



	public void MoveForwardPressed() //Move forward pressed
	{
		// There is no click handler for forward, so only the release clears it.
		DefaultInput.forwardHold = true; //Set the forwardHold to true
	}
	public void MoveForwardReleased() //Move forward released
	{
		DefaultInput.forwardHold = false; //Set the forwardHold to false
	}

    public void UsePressedDelayedDown() //Use pressed down
    {
        Debug.Log("Use Pressed Delayed Down");
        

        // The use flags go up 0.1 s early and are cleared 0.1 s later, so the action completes
        // exactly DelayedUseTime after the press. For example, DelayedUseTime 3 raises the flags
        // at 2.9 s and clears them at 3.0 s. Values under 0.1 give a negative delay.
        Invoke("UsePressedDidCompltedStart", DelayedUseTime - 0.1f);
        DelayedBar.transform.parent.gameObject.SetActive(true);
        // The bar is reset to zero width so a fill left over from an earlier press does not carry
        // into this one.
        DelayedBar.transform.localScale = new Vector3(0f, 1f, 1f);
        // The bar fills over DelayedUseTime, so it is full when the action completes.
        iTween.ScaleTo(DelayedBar, iTween.Hash("x", 1.0, "time", DelayedUseTime, "easeType", iTween.EaseType.easeInOutCirc));
    }


    public void TestCancelDelayedInvoke()
    {
        // Releasing before the delay ends cancels the pending start, so no use flags are ever
        // raised. If the start has already run, its scheduled end is not cancelled, and the flags
        // still clear 0.1 s later.
        DelayedBar.transform.parent.gameObject.SetActive(false);
        if (IsInvoking("UsePressedDidCompltedStart"))
            CancelInvoke("UsePressedDidCompltedStart");
    }


    public void UsePressedDelayedOnClick()
    {
        TestCancelDelayedInvoke();
    }

    public void UsePressedDelayedUp() //Use released
    {
        TestCancelDelayedInvoke();
    }


    public void UsePressedDidCompltedEnd()
    {
        DefaultInput.usePressUp = false; //Use not pressed up
        DefaultInput.useHold = false; //Use is not held
        DefaultInput.usePress = false; //Use is not pressed
        DelayedBar.transform.parent.gameObject.SetActive(false);
    }

    public void UsePressedDidCompltedStart() //Use pressed down
    {
        // The flags are held for 0.1 s so the input reader sees them on at least one frame at any
        // frame rate above 10 fps.
        Invoke("UsePressedDidCompltedEnd", 0.1f);
        DefaultInput.usePress = true; //Use is pressed
        DefaultInput.useHold = true; //Use is hold down
    }


    public void UsePressedDown() //Use pressed down
	{
        Debug.Log("Down");
		DefaultInput.usePress = true; //Use is pressed
		DefaultInput.useHold = true; //Use is hold down
	}

    public void UsePressOnClick() //On click execution
    {
        // This resets usePressUp as well, so it also drops the release flag that UsePressedUp
        // raises.
        DefaultInput.usePressUp = false; //Use not pressed up
        DefaultInput.useHold = false; //Use is not held
        DefaultInput.usePress = false; //Use is not pressed
        Debug.Log("OnClick");
    }

    public void UsePressedUp() //Use released
	{
        DefaultInput.usePressUp = true; //Use is released
		DefaultInput.usePress = false; //Use is not pressed
        Debug.Log("Up");
    }

	

	public void ShootPressDown() //Shoot pressed down
	{
        DefaultInput.firePress = true; //Shoot is pressed
		DefaultInput.fireHold = true; //Shoot is hold
	}

	public void ShootPressUp() //Shoot released
	{
		DefaultInput.firePress = false; //Shoot is not pressed
		DefaultInput.fireHold = false; //Shoot is not hold
	}
	public void ShootPressOnClick() //Shoot released
	{
		DefaultInput.firePress = false; //Shoot is not pressed
		DefaultInput.fireHold = false; //Shoot is not hold
	}

   



	public void ZoomPressDown() //Aim pressed down
	{
		DefaultInput.zoomPress = true; //Aim is pressed
		DefaultInput.zoomHold = true; //Aim is hold
	}



	public void ZoomPressUp() //Aim released
	{
		DefaultInput.zoomPress = false; //Aim isn't pressed
		DefaultInput.zoomHold = false; //Aim isn't hold
	}
	public void ZoomPressOnClick() //Aim released
	{
		DefaultInput.zoomPress = false; //Aim isn't pressed
		DefaultInput.zoomHold = false; //Aim isn't hold
	}
	




	public void ReloadPressDown() //Reload pressed down
	{
		DefaultInput.reloadPress = true; //Reload is pressed
	}



	public void ReloadPressUp() //Reload released
	{
		DefaultInput.reloadPress = false; //Reload isn't pressed
	}
	public void ReloadPressOnClick() //Reload released
	{
		DefaultInput.reloadPress = false; //Reload isn't pressed
	}
	


	public void GrenadePressDown() //Grenade pressed down
	{
		DefaultInput.grenadeHold = true; //Grenade is hold
	}

	public void GrenadePressUp() //Grenade released
	{
		DefaultInput.grenadeHold = false; //Grenade isn't hold
	}
	public void GrenadePressOnClick() //Grenade released
	{
		DefaultInput.grenadeHold = false; //Grenade isn't hold
	}
	



	public void HolsterPressDown() //Holster pressed down
	{
		// The game is resumed before the flag is raised, so the press lands while the player
		// script is unpaused. The release handler hides the selection screen and resumes again.
		ResumeGame();
		DefaultInput.holsterPress = true; //Holster is pressed
	}

	public void HolsterPressUp() //Holster released
	{
		DefaultInput.holsterPress = false; //Holster isn't pressed
		// Both release and click hide the selection screen and resume. A button that fires both
		// handlers resumes twice, which has no further effect.
		HideWeaponSelection(); 
	}
	public void HolsterPressOnClick() //Holster released
	{
		DefaultInput.holsterPress = false; //Holster isn't pressed
		HideWeaponSelection(); 
	}




	public void JumpPressDown() //Jump pressed down
	{
		DefaultInput.jumpPress = true; //Jump is pressed
		DefaultInput.jumpHold = true; //Jump is hold
	}

	public void JumpPressUp() //Jump released
	{
		DefaultInput.jumpPress = false; //Jump isn't pressed
		DefaultInput.jumpHold = false; //Jump isn't hold
	}
	public void JumpPressOnClick() //Jump released
	{
		DefaultInput.jumpPress = false; //Jump isn't pressed
		DefaultInput.jumpHold = false; //Jump isn't hold
	}
	



	public void CrouchPressDown() //Crouch pressed down
	{
		DefaultInput.crouchHold = true; //Crouch is hold
	}

	public void CrouchPressUp() //Crouch released
	{
		DefaultInput.crouchHold = false; //Crouch isn't hold
	}
	public void CrouchPressOnClick() //Crouch released
	{
		DefaultInput.crouchHold = false; //Crouch isn't hold
	}
	


	public void SprintPressOnClick() //Sprint clicked
	{
		// There is no press-down handler. Sprint stays on between clicks, and each click flips it.
		DefaultInput.sprintHold = !DefaultInput.sprintHold; //Toggle sprint hold
	}



	public void CameraChangePressDown() //Camera change pressed down
	{
		DefaultInput.toggleCameraDown = true; //ToggleCamera pressed down
		DefaultInput.toggleCameraHold =  true; //ToggleCamera is hold
	}
	public void CameraChangePressUp() //Camera change released
	{
		DefaultInput.toggleCameraDown = false; //ToggleCamera isn't pressed down
		DefaultInput.toggleCameraHold =  false; //ToggleCamera isn't hold
	}
	public void CameraChangePressOnClick() //Camera change released
	{
		DefaultInput.toggleCameraDown = false; //ToggleCamera isn't pressed down
		DefaultInput.toggleCameraHold =  false; //ToggleCamera isn't hold
	}


	public void DropWeaponPressDown() //Drop down weapon pressed down
	{
		DefaultInput.dropPress = true; //Drop is pressed
	}
	public void DropWeaponPressUp() //Drop down weapon released
	{
		DefaultInput.dropPress = false; //Drop isn't pressed
	}
	public void DropWeaponPressOnClick() //Drop down weapon released
	{
		DefaultInput.dropPress = false; //Drop isn't pressed
	}



	public void ToggleFlashLightPressDown() //Toggle flashlight pressed down
	{
		ResumeGame();
		DefaultInput.flashlightPress = true; //Flashlight is pressed
	}
	public void ToggleFlashLightPressUp() //Toggle flashlight released
	{
		DefaultInput.flashlightPress = false; //Flashlight isn't pressed
		HideWeaponSelection(); 
	}
	public void ToggleFlashLightPressOnClick() //Toggle flashlight released
	{
		DefaultInput.flashlightPress = false; //Flashlight isn't pressed
		HideWeaponSelection(); 
	}
	
	
	
	
	
	
	


	public void SelectWeap2PressDown() //Select weapon 2 pressed down
	{
		// The same pattern is used for every weapon slot, the flashlight and grenade selection:
		// resume on down, clear the flag, then hide the screen and resume on release.
		ResumeGame();
		DefaultInput.selectWeap2Press = true; //Weapon selection is pressed
	}
	public void SelectWeap2PressUp() //Select weapon 2 released
	{
		DefaultInput.selectWeap2Press = false; //Weapon selection isn't pressed
		HideWeaponSelection(); 
	}
	public void SelectWeap2PressOnClick() //Select weapon 2 released
	{
		DefaultInput.selectWeap2Press = false; //Weapon selection isn't pressed
		HideWeaponSelection(); 
	}
	






	public void SelectWeap3PressDown() //Select weapon 3 pressed down
	{
		ResumeGame();
		DefaultInput.selectWeap3Press = true; //Weapon selection is pressed
	}
	public void SelectWeap3PressUp() //Select weapon 3 released
	{
		DefaultInput.selectWeap3Press = false; //Weapon selection isn't pressed
		HideWeaponSelection(); 
	}
	public void SelectWeap3PressOnClick() //Select weapon 3 released
	{
		DefaultInput.selectWeap3Press = false; //Weapon selection isn't pressed
		HideWeaponSelection(); 
	}
	




	public void SelectWeap4PressDown() //Select weapon 4 pressed down
	{
		ResumeGame();
		DefaultInput.selectWeap4Press = true; //Weapon selection is pressed
	}
	public void SelectWeap4PressUp() //Select weapon 4 released
	{
		DefaultInput.selectWeap4Press = false; //Weapon selection isn't pressed
		HideWeaponSelection(); 
	}
	public void SelectWeap4PressOnClick() //Select weapon 4 released
	{
		DefaultInput.selectWeap4Press = false; //Weapon selection isn't pressed
		HideWeaponSelection(); 
	}
	





	public void SelectWeap5PressDown() //Select weapon 5 pressed down
	{
		ResumeGame();
		DefaultInput.selectWeap5Press = true; //Weapon selection is pressed
	}
	public void SelectWeap5PressUp() //Select weapon 5 released
	{
		DefaultInput.selectWeap5Press = false; //Weapon selection isn't pressed
		HideWeaponSelection(); 
	}
	public void SelectWeap5PressOnClick() //Select weapon 5 released
	{
		DefaultInput.selectWeap5Press = false; //Weapon selection isn't pressed
		HideWeaponSelection(); 
	}
	




	public void SelectWeap6PressDown() //Select weapon 6 pressed down
	{
		ResumeGame();
		DefaultInput.selectWeap6Press = true; //Weapon selection is pressed
	}
	public void SelectWeap6PressUp() //Select weapon 6 released
	{
		DefaultInput.selectWeap6Press = false; //Weapon selection isn't pressed
		HideWeaponSelection(); 
	}
	public void SelectWeap6PressOnClick() //Select weapon 6 released
	{
		DefaultInput.selectWeap6Press = false; //Weapon selection isn't pressed
		HideWeaponSelection(); 
	}
	





	public void SelectWeap7PressDown() //Select weapon 7 pressed down
	{
		ResumeGame();
		DefaultInput.selectWeap7Press = true; //Weapon selection is pressed
	}
	public void SelectWeap7PressUp() //Select weapon 7 released
	{
		DefaultInput.selectWeap7Press = false; //Weapon selection isn't pressed
		HideWeaponSelection(); 
	}
	public void SelectWeap7PressOnClick() //Select weapon 7 released
	{
		DefaultInput.selectWeap7Press = false; //Weapon selection isn't pressed
		HideWeaponSelection(); 
	}
	




	public void SelectWeap8PressDown() //Select weapon 8 pressed down
	{
		ResumeGame();
		DefaultInput.selectWeap8Press = true; //Weapon selection is pressed
	}
	public void SelectWeap8PressUp() //Select weapon 8 released
	{
		DefaultInput.selectWeap8Press = false; //Weapon selection isn't pressed
		HideWeaponSelection(); 
	}
	public void SelectWeap8PressOnClick() //Select weapon 8 released
	{
		DefaultInput.selectWeap8Press = false; //Weapon selection isn't pressed
		HideWeaponSelection(); 
	}
	





	public void SelectWeap9PressDown() //Select weapon 9 pressed down
	{
		ResumeGame();
		DefaultInput.selectWeap9Press = true; //Weapon selection is pressed
	}
	public void SelectWeap9PressUp() //Select weapon 9 released
	{
		DefaultInput.selectWeap9Press = false; //Weapon selection isn't pressed
		HideWeaponSelection(); 
	}
	public void SelectWeap9PressOnClick() //Select weapon 9 released
	{
		DefaultInput.selectWeap9Press = false; //Weapon selection isn't pressed
		HideWeaponSelection(); 
	}
	



	public void SelectWeap1PressDown() //Select weapon 1 pressed down
	{
		ResumeGame();
		DefaultInput.selectWeap1Press = true; //Weapon selection is pressed
	}
	public void SelectWeap1PressUp() //Select weapon 1 released
	{
		DefaultInput.selectWeap1Press = false; //Weapon selection isn't pressed
		HideWeaponSelection(); 
	}
	public void SelectWeap1PressOnClick() //Select weapon 1 released
	{
		DefaultInput.selectWeap1Press = false; //Weapon selection isn't pressed
		HideWeaponSelection(); 
	}
	





	public void SelectFlashLightPressDown() //Select flashlight pressed down
	{
		ResumeGame();
		DefaultInput.selectFlashLightPress = true; //Weapon selection is pressed
	}
	public void SelectFlashLightPressUp() //Select flashlight released
	{
		DefaultInput.selectFlashLightPress = false; //Weapon selection isn't pressed
		HideWeaponSelection(); 
	}
	public void SelectFlashLightPressOnClick() //Select flashlight released
	{
		DefaultInput.selectFlashLightPress = false; //Weapon selection isn't pressed
		HideWeaponSelection(); 
	}

	



	public void SelectNextGernadePressDown() //Select next grenade pressed down
	{
		ResumeGame();
		DefaultInput.selectGrenPress = true; //Grenade selection is pressed
	}
	public void SelectNextGernadePressUp() //Select next grenade released
	{
		DefaultInput.selectGrenPress = false; //Grenade selection isn't pressed
		HideWeaponSelection(); 
	}
	public void SelectNextGernadePressOnClick() //Select next grenade released
	{
		DefaultInput.selectGrenPress = false; //Grenade selection isn't pressed
		HideWeaponSelection(); 
	}




	public void PauseGame() //Pause
	{
		//Pause the Player script
		Player.paused = true;
		// Invoke timers run on scaled time, so a pending delayed use or weapon grant waits until
		// the game is resumed.
		Time.timeScale = 0;
	}

	public void ResumeGame() //Resume
	{
		//Resume the player script
		Player.paused = false;
		// The time scale is reset to 1 rather than to any earlier value.
		Time.timeScale = 1;
	}

	public void ShowWeaponSelection() //Show the weapon selection
	{
		//Enable the weapon selection screen
		PauseGame();
		WeaponSelectionScreen.SetActive(true);
	}

	public void HideWeaponSelection() //Hide the weapon selection
	{
		//Disable the weapon selection screen
		ResumeGame();
		WeaponSelectionScreen.SetActive(false);
	}

    public void GiveAllWeapons() //Gives all weapons after a delay
    {
        Debug.Log("give all weapons from icc");
        // This delay is counted in scaled seconds, so the 2 s stretches for as long as the game is
        // paused.
        Invoke("DelayGivenWeapons", 2 );
    }
    	
    void DelayGivenWeapons(){
		Player.PlayerWeaponsComponent.GiveAllWeaponsAndAmmo ();
	}

	
	void Update(){
		// The look axes are overwritten every frame from CnControls. The axis names must match the
		// names set on the scene's CnControls joystick or touchpad.
		DefaultInput.lookX = CnControls.CnInputManager.GetAxis ("Horizontal");
		DefaultInput.lookY = CnControls.CnInputManager.GetAxis ("Vertical");
	}
}
