using UnityEngine;

/// <summary>
/// Carries the gameplay events to their ad calls.
/// </summary>
public class GameplayScreensHandler : MonoBehaviour
{
	public static void LevelDidCompleted ()
	{
		AdInitializer.ShowGameCompleteScreenAdd ();
	}

	public static void LevelDidFailed ()
	{
		AdInitializer.ShowGameFaillScreenAdd ();
	}

	public void PauseButtonPressed ()
	{
		AdInitializer.ShowGamePausedAdd ();
	}

	public void ResumeButtonPressed ()
	{
		// Gameplay runs without the banner.
		AdInitializer.HideBannerView ();
	}
}
