/*
 * Instance methods that each forward to the matching static call on AdInitializerJS, so every ad
 * trigger for a game moment can be invoked on a component placed in the scene.
 */
using System;
using UnityEngine;

[Serializable]
public class AdCallingTestJS : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void ShowStartButtonPressAdd()
	{
		// Works only after an AdInitializerJS has run Start and stored its GameObject in the
		// static field.
		AdInitializerJS.ShowStartButtonPressAdd();
	}

	public virtual void ShowGamePlayStartAdd()
	{
		AdInitializerJS.ShowGamePlayStartAdd();
	}

	public virtual void ShowGamePausedAdd()
	{
		AdInitializerJS.ShowGamePausedAdd();
	}

	public virtual void ShowGameCompleteScreenAdd()
	{
		AdInitializerJS.ShowGameCompleteScreenAdd();
	}

	public virtual void ShowGameFaillScreenAdd()
	{
		AdInitializerJS.ShowGameFaillScreenAdd();
	}

	public virtual void ShowBackToMainMenuScreenAdd()
	{
		AdInitializerJS.ShowBackToMainMenuScreenAdd();
	}

	public virtual void ShowSelectionScreenEntredAd()
	{
		AdInitializerJS.ShowSelectionScreenEntredAd();
	}

	public virtual void ShowGameStartedAdd()
	{
		AdInitializerJS.ShowGameStartedAdd();
	}
}
