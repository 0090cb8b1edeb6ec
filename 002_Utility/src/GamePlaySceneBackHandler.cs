/*
 * Handles ads and the back key in a gameplay scene and localizes the objective text. Start begins
 * a banner coroutine that repeats every 120 seconds and calls the ad helper's hide-banner and
 * game-start ad methods. It then replaces known English objective phrases on the objectiveText UI
 * Text with a Chinese version. Update returns to the selection scene when Escape is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GamePlaySceneBackHandler : MonoBehaviour
{
    public string SelectionSceneName = "LevelSelection";
    // Use this for initialization
    void Start()
    {
        Debug.Log("sasa--进入游戏");
        
        StartCoroutine(ShowBannerAds());
        AdInitializer.HideBannerView();
        AdInitializer.ShowGamePlayStartAdd();
        // Each branch looks up objectiveText by name again. Only the first phrase the current text
        // contains is replaced, and the whole text is overwritten, not just the matching part.
        // Text containing none of these phrases is left as it is.
        if(GameObject.Find("objectiveText")!=null && GameObject.Find("objectiveText").GetComponent<Text>()!=null)
        {
            Debug.Log("objectiveText = " + GameObject.Find("objectiveText").GetComponent<Text>().text);
            if(GameObject.Find("objectiveText").GetComponent<Text>().text.Contains("Reach the island and save yourself"))
            {
                GameObject.Find("objectiveText").GetComponent<Text>().text ="到达岛上，完成自救";
            }
            else if (GameObject.Find("objectiveText").GetComponent<Text>().text.Contains("Find Apples and  complete your hunger"))
            {
                GameObject.Find("objectiveText").GetComponent<Text>().text = "找到苹果，填饱肚子";
            }
            else if (GameObject.Find("objectiveText").GetComponent<Text>().text.Contains("Get Woods to make raft"))
            {
                GameObject.Find("objectiveText").GetComponent<Text>().text = "找到一些木头做成竹筏";
            }
            else if (GameObject.Find("objectiveText").GetComponent<Text>().text.Contains("Go to Crash Area ,Get radio and connect with your team"))
            {
                GameObject.Find("objectiveText").GetComponent<Text>().text = "去坠机地点，用无线电和你的团队联络";
            }
            else if (GameObject.Find("objectiveText").GetComponent<Text>().text.Contains("Safe yourself  from the Sharks attack"))
            {
                GameObject.Find("objectiveText").GetComponent<Text>().text = "保护自己免受鲨鱼的伤害";
            }
            else if (GameObject.Find("objectiveText").GetComponent<Text>().text.Contains("Island Is Sorrounded By Wild Animals. Find and Kill All"))
            {
                GameObject.Find("objectiveText").GetComponent<Text>().text = "岛上到处都是野生动物,找到并全部杀死";
            }
            else if (GameObject.Find("objectiveText").GetComponent<Text>().text.Contains("Kill Crocodiles"))
            {
                GameObject.Find("objectiveText").GetComponent<Text>().text = "杀死鳄鱼";
            }
            else if (GameObject.Find("objectiveText").GetComponent<Text>().text.Contains("Woods and Rocks to make camp on island "))
            {
                GameObject.Find("objectiveText").GetComponent<Text>().text = "找些木头和岩石在岛上扎营";
            }
            else if (GameObject.Find("objectiveText").GetComponent<Text>().text.Contains("Get the Woods and Rocks to burn fire"))
            {
                GameObject.Find("objectiveText").GetComponent<Text>().text = "找些木头生火";
            }
            else if (GameObject.Find("objectiveText").GetComponent<Text>().text.Contains("Find Woods and rocks"))
            {
                GameObject.Find("objectiveText").GetComponent<Text>().text = "寻找木头和岩石";
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("GamePlay Back");
            // SelectionSceneName must name a scene included in the build; the ad call comes after
            // the load is requested.
            Application.LoadLevel(SelectionSceneName);
            AdInitializer.ShowBackToMainMenuScreenAdd();
            Debug.Log("GamePlay Back 2");
        }
    }

    IEnumerator ShowBannerAds()
    {
        // Calls the static Java method mediaLoadBanner with false through Unity's Android Java
        // bridge, which needs the Android player.
        new AndroidJavaClass("org.roid.sharp.ILBridge").CallStatic("mediaLoadBanner", false);
        yield return new WaitForSeconds(120f);
        // Each pass starts a fresh coroutine instead of looping, so the banner load repeats every
        // 120 seconds while this component keeps running coroutines.
        StartCoroutine(ShowBannerAds());
    }
}
