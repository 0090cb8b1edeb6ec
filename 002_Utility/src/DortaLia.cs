/*
 * Routes scene changes through a loading scene by saving the target name first.
 */
using UnityEngine;

public class DortaLia
{
	 
	 public static int MainMenuDisplayCount=0;

	public static void LoadLevel(string name)
	{
		
		PlayerPrefs.SetString("MASHSceneToLoadName",name);
		Application.LoadLevel("MASHInGameLoading");

	} 

}
