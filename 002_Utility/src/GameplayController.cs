using UnityEngine;

/// <summary>
/// Holds the level chosen in level selection and the alarm state of the gameplay scene.
/// </summary>
public class GameplayController : MonoBehaviour
{
	public GameplayLevelInfo[] Levels;
	public GameplayLevelInfo SelectedLevel;
	public bool AlarmOn;

	void Awake ()
	{
		// Stored by SelectionSceneButtons.NextButtonPressed.
		SelectedLevel = Levels [PlayerPrefs.GetInt ("SelectedLevel")];
	}

	public void TriggerAlram ()
	{
		AlarmOn = true;
	}

	/// <summary>
	/// Also clears each camera's AlarmOn, which would raise the alarm again in its next Update.
	/// </summary>
	public void TurnAlramOff ()
	{
		AlarmOn = false;
		foreach (SecurityCamDetector cam in FindObjectsOfType<SecurityCamDetector> ()) {
			cam.AlarmOn = false;
		}
	}
}
