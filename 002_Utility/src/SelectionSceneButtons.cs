/*
 * Builds the level selection screen. It shows the banner on every entry but the first and picks
 * one style parent by the gameplay setting index. It then locks or unlocks each child button by
 * the UnlockedLevelsCount saved in PlayerPrefs. LevelDidSelected stores the chosen number, and
 * NextButtonPressed saves it as SelectedLevel before loading the gameplay scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectionSceneButtons : MonoBehaviour
{
    private int TotalLevels = 10;

    #region private
    private int sLevelNo;

    private GameObject LevelButtonsParent;

    public GameObject[] LevelButtons;

    private int UnlockedLevelsCount;

    [Tooltip("Overrides MASH->Gameplay Settings Values")]
    public int SelectedLevelButtonStyle;
    public GameObject[] LevelButtonStyleParents;
    #endregion
    
    private 	bool NotUsed;
    void Start()
    {
    
		if(isFirst){
			
            Debug.Log("第一进入选择任务页面不弹出广告");

		}else
		{

			AndroidJavaClass clazz = new AndroidJavaClass("org.roid.sharp.ILBridge"); // 代理类所在包名  
			clazz.CallStatic("mediaLoadBanner",true);
		}

		isFirst = false;


		
		Debug.Log("SelectionSceneButtons Start ");
		
		 // Each active object named Image is moved 10 right and 125 up in world units every time
		 // this scene starts.
		 Transform[] allObjs =  (Transform[])GameObject.FindObjectsOfType(typeof(Transform));
		for (int i = 0; i < allObjs.Length; i++)
		{
			if ("Image".Equals(allObjs[i].gameObject.name)) {
				allObjs [i].gameObject.transform.position = new Vector3(allObjs [i].gameObject.transform.position.x + 10, allObjs [i].gameObject.transform.position.y + 125, allObjs [i].gameObject.transform.position.z);
			}
		}

		
		SelectedLevelButtonStyle = MASHGameplaySettings.getButtonsTypeInLevelSelectionIndex();
		
		
		
		
		// The value is written here and read back below, so TotalLevels stays at the field's 10.
		PlayerPrefs.SetInt("TotalLevels",TotalLevels);
		
		
		
		// If the array is empty or all its entries are null, Start stops here and no button is
		// locked or unlocked.
		NotUsed = true;
		for( int i=0;i<LevelButtonStyleParents.Length;i++  )
		{
			if(LevelButtonStyleParents[i]!=null)
			{
				NotUsed=false;
			}
		}
		
		if(NotUsed)
		{
			return;
		}
		
		
		
		for( int i=0;i<LevelButtonStyleParents.Length;i++  )
		{
			if(LevelButtonStyleParents[i]!=null)
			{
				LevelButtonStyleParents[i].SetActive(false);
			}
		}
		// SelectedLevelButtonStyle must index a non-null entry of the array.
		LevelButtonsParent = LevelButtonStyleParents[SelectedLevelButtonStyle];
		LevelButtonsParent.SetActive(true);
		
	    TotalLevels = PlayerPrefs.GetInt("TotalLevels");
	    this.UnlockedLevelsCount =PlayerPrefs.GetInt("UnlockedLevelsCount");
	
	    // A stored 0, which includes a missing key, counts as one unlocked level and is saved
	    // back.
	    if(this.UnlockedLevelsCount==0)
        {
            this.UnlockedLevelsCount = 1;
            PlayerPrefs.SetInt("UnlockedLevelsCount", this.UnlockedLevelsCount);
        }


        int buttonIndex= 0;

        // Children fill the slots in hierarchy order. The parent needs at least TotalLevels
        // children, each with a LevelSelectionButton, and more children than that overflow the
        // array.
        LevelButtons = new GameObject[TotalLevels];
        foreach (Transform t in LevelButtonsParent.transform)
        {
            Debug.Log("Count " + t.gameObject.name);
            LevelButtons[buttonIndex] = t.gameObject;
            buttonIndex++;

        }

        



        for (int i = 0; i < TotalLevels; i++)
        {

			


            LevelSelectionButton sb =LevelButtons[i].GetComponent<LevelSelectionButton>();
            // With UnlockedLevelsCount 3, buttons 0 to 2 unlock and buttons 3 to 9 lock.
            if (i < UnlockedLevelsCount)
            {
                Debug.Log("Unlocking");
                sb.UnlockButton();
            }
            else
            {

                sb.LockButton();
                Debug.Log("Locking");
            }
        }
    }
	
    public void StoreButtonPressed()
	{
		PlayerPrefs.SetString("StoreBackScene","LevelSelection");
		DortaLia.LoadLevel("Store");
		
		
		
	}

	public void BackButtonPress()
	{
		DortaLia.LoadLevel("MainMenu");
	}

	public void NextButtonPressed()
	{
		
		
		// sLevelNo stays 0 until LevelDidSelected is called.
		PlayerPrefs.SetInt("SelectedLevel",sLevelNo);
		
		
		Debug.Log("Starting Level Number "+sLevelNo);
		
		
		DortaLia.LoadLevel("Gameplay Raft");



		
	}

    public void LevelDidSelected(int no)
    {
        sLevelNo = no;

        Debug.Log("Selected Level is " + no);
    }
    void Update()
    {

    }
	
	
	
	
	static private bool isFirst = true;
	
	
	

}
