using UnityEngine;
using UnityEngine.UI;



public class MASHStartLoading : MonoBehaviour
{

    public string SceneToLoad = "MainMenu";
    public float AnimationTime = 1;



    // Use this for initialization




    void Start()
    {

        // Waits for the intro animation plus 0.2 s, so AnimationTime 1 loads after 1.2 s.
        Invoke("StartLoading", AnimationTime + 0.2f);
    }

    void StartLoading()
    {

        Application.LoadLevel(SceneToLoad);
    }

    // Update is called once per frame
    void Update()
    {

    }

}
