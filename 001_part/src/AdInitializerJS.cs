/*
 * Routes static ad requests to a single scene object. Start stores its GameObject in a static
 * field, and each static method sends that object a message named after itself with NonStatic
 * appended, which another component on that object must handle.
 */
using System;
using UnityEngine;

[Serializable]
public class AdInitializerJS : MonoBehaviour
{
	[NonSerialized]
	public static GameObject CurrentgameObject;

	public virtual void Start()
	{
		// The last instance to run Start wins, and calls made before any Start find the field
		// null.
		CurrentgameObject = gameObject;
	}

	public virtual void Update()
	{
	}

	public static void ShowStartButtonPressAdd()
	{
		CurrentgameObject.SendMessage("ShowStartButtonPressAddNonStatic");
	}

	public static void ShowGamePlayStartAdd()
	{
		CurrentgameObject.SendMessage("ShowGamePlayStartAddNonStatic");
	}

	public static void ShowGamePausedAdd()
	{
		CurrentgameObject.SendMessage("ShowGamePausedAddNonStatic");
	}

	public static void ShowGameCompleteScreenAdd()
	{
		CurrentgameObject.SendMessage("ShowGameCompleteScreenAddNonStatic");
	}

	public static void ShowGameFaillScreenAdd()
	{
		CurrentgameObject.SendMessage("ShowGameFaillScreenAddNonStatic");
	}

	public static void ShowBackToMainMenuScreenAdd()
	{
		CurrentgameObject.SendMessage("ShowBackToMainMenuScreenAddNonStatic");
	}

	public static void ShowSelectionScreenEntredAd()
	{
		CurrentgameObject.SendMessage("ShowSelectionScreenEntredAdNonStatic");
	}

	public static void ShowGameStartedAdd()
	{
		CurrentgameObject.SendMessage("ShowGameStartedAddNonStatic");
	}
}
