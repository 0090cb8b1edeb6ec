/*
 * Shows the banner and the selection-screen ad on Start. When Escape, Unity's Android back key, is
 * pressed, it loads MainMenuSceneName directly without the loading scene.
 */
using UnityEngine;

public class SelectionScreenBackHandler : MonoBehaviour
{
    public string MainMenuSceneName = "MainMenu";

    // Use this for initialization
    void Start()
    {

        AdInitializer.ShowBannerView();

        AdInitializer.ShowSelectionScreenEntredAd();

    }


    // Update is called once per frame
    void Update()
    {

        
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("selectionscene Back1 ");

            Application.LoadLevel(MainMenuSceneName);
            Debug.Log("selectionscene Back 2");
        }

    }
}
