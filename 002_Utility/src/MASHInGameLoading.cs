using UnityEngine;
using UnityEngine.UI;



public class MASHInGameLoading : MonoBehaviour {

	
	
	// Use this for initialization
	
	
	
	
	
	void Start () {
		
		// Loads the scene stored by DortaLia.LoadLevel, so that key must be set before
		// entering this scene.
		Application.LoadLevel(PlayerPrefs.GetString("MASHSceneToLoadName"));
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
