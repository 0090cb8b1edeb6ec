using UnityEngine;

public class StoreSceneHandler : MonoBehaviour
{

    public void StoreBackPressed()
    {
        // Returns to the scene saved by whichever button opened the store.
        DortaLia.LoadLevel(PlayerPrefs.GetString("StoreBackScene"));
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
