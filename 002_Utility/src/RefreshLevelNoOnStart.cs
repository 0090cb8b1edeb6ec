/*
 * Sets the Text on this object to LevelPrefix plus the SelectedLevel stored in PlayerPrefs, for
 * example "Level 3". The number shows 0 if the key was never set.
 */
using UnityEngine;
using UnityEngine.UI;

public class RefreshLevelNoOnStart : MonoBehaviour
{


    public string LevelPrefix = "Level ";

    #region privtae
    private Text Label;
    #endregion


    void Start()
    {    
        int i=PlayerPrefs.GetInt("SelectedLevel");
    
        Label = this.gameObject.GetComponent<Text>();
        Label.text = LevelPrefix + i;
    }

    void Update()
    {

    }
}
