/*
 * Scene handler whose back button loads the MainMenu scene through DortaLia.LoadLevel.
 */
using UnityEngine;

public class AdsTestSceneHandler : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}

	public void BackButtonPressed ()
	{
		DortaLia.LoadLevel ("MainMenu");
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
