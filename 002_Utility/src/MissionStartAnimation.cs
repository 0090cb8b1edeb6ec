/*
 * Runs a one-off mission intro when the scene starts. It hides every scene canvas, turns off found
 * cameras while saving their enabled flags, shows the intro objects, and schedules a restore after
 * AnimDuration seconds. Meanwhile it steps through MissionStartCameras on a cumulative timer and
 * feeds the objective texts one by one to a character-by-character text component. Each call to
 * TextCompletelyShownWithCharacterIncrement queues the next text after NextHelpTextDelay.
 */
using UnityEngine;

public class MissionStartAnimation : MonoBehaviour {

	public Canvas[] AllCanvases;

	public Camera[] AllOtherCams;
	/// <summary>
	/// Index-matched to AllOtherCams, so the restore step can give each camera back its own earlier
	/// state.
	/// </summary>
	public bool[] AllOtherCamsOlderStates;

	public GameObject[] ObjectsToEnable;

	public float AnimDuration;



	public string[] MissionStartObjectiveTexts;
	public UnityEngine.UI.Text HelpLabel;
	public TextCharacterByCharacterAppearance CBCApearance;

	public int CurrentHelpTextIndex;

	public float NextHelpTextDelay = 5.0f;

	void Start()
	{
		currentSelectedMissionStartCamera = 0;
		CurrentHelpTextIndex = 0;

		CBCApearance = HelpLabel.GetComponent<TextCharacterByCharacterAppearance>();
		// Needs HelpLabel to carry the appearance component and at least one objective text, or
		// this first text step fails.
		ShowCurrentHelpTextFromStart();

		AllCanvases = GameObject.FindObjectsOfType<Canvas>();
		AllOtherCams = GameObject.FindObjectsOfType<Camera>();

		// Sized after the camera search so both arrays share one index range.
		AllOtherCamsOlderStates = new bool[AllOtherCams.Length];

		for(int i = 0; i < AllCanvases.Length; i++)
		{
			AllCanvases[i].gameObject.SetActive(false);
		}
		for(int i = 0; i < AllOtherCams.Length; i++)
		{
			AllOtherCamsOlderStates[i] = AllOtherCams[i].enabled;
			AllOtherCams[i].enabled = false;
		}
		for(int i = 0; i < ObjectsToEnable.Length; i++)
		{
			ObjectsToEnable[i].gameObject.SetActive(true);
			if(ObjectsToEnable[i].GetComponent<Camera>()!=null)
			{
				ObjectsToEnable[i].GetComponent<Camera>().enabled = true;
			}
		}
		// The restore runs by itself after AnimDuration, separate from the camera switch timers
		// below.
		this.Invoke("BackToNormalAfterMissionStartAnim", AnimDuration);


		RefreshMissionStartCameras();
		float timeInAccumulate = 0.0f;
		// Timings add up to absolute delays. For example, {2, 3} switches at 2 s and then 5 s.
		for(int i = 0; i < MissionStartCamerasSwitchTimings.Length; i++)
		{
			timeInAccumulate += MissionStartCamerasSwitchTimings[i];
			this.Invoke("SwitchToNextCamera", timeInAccumulate);
		}

		Debug.Log("MissionStartAnimation - start");		
		for(int i = 0; i < MissionStartObjectiveTexts.Length; i++)
		{
			Debug.Log("MissionStartObjectiveTexts = " + MissionStartObjectiveTexts[i]);		
		}
	}
	void RefreshMissionStartCameras()
	{
		for(int i = 0; i < MissionStartCameras.Length; i++)
		{
			if(i == currentSelectedMissionStartCamera)
			{
				MissionStartCameras[i].enabled = true;
				// Each intro camera must have a parent, since the parent object is shown or hidden
				// along with it.
				MissionStartCameras[i].gameObject.transform.parent.gameObject.SetActive(true);
			}
			else
			{
				MissionStartCameras[i].enabled = false;
				MissionStartCameras[i].transform.parent.gameObject.SetActive(false);
			}
		}
	}

	public void SwitchToNextCamera()
	{
		currentSelectedMissionStartCamera++;
		// Calls past the last camera change nothing, so the last one stays on until the restore.
		if(currentSelectedMissionStartCamera < MissionStartCameras.Length)
		{
			RefreshMissionStartCameras();
		}
	}

	public void BackToNormalAfterMissionStartAnim()
	{
		for(int i = 0; i < AllCanvases.Length; i++)
		{
			AllCanvases[i].gameObject.SetActive(true);
		}
		for(int i = 0; i < AllOtherCams.Length; i++)
		{
			AllOtherCams[i].enabled = AllOtherCamsOlderStates[i];
		}
		for(int i = 0; i < ObjectsToEnable.Length; i++)
		{
			ObjectsToEnable[i].gameObject.SetActive(false);
		}		
		for(int i = 0; i < MissionStartCameras.Length; i++)
		{
			MissionStartCameras[i].enabled = false;
			MissionStartCameras[i].transform.parent.gameObject.SetActive(false);
		}
	}

	void ShowCurrentHelpTextFromStart()
	{
		CBCApearance.OriginalText = MissionStartObjectiveTexts[CurrentHelpTextIndex];
		CBCApearance.StartAppearance();
		CBCApearance.Target = this.gameObject;
	}
	void ShowNextHelpText()
	{
		CurrentHelpTextIndex++;
		// Stops after the last text. There is no wrap back to the first.
		if(CurrentHelpTextIndex == MissionStartObjectiveTexts.Length)
		{
			return;
		}
		else
		{
			ShowCurrentHelpTextFromStart();
		}
	}
	void TextCompletelyShownWithCharacterIncrement()
	{
		this.Invoke("ShowNextHelpText", NextHelpTextDelay);
	}

	public Camera[] MissionStartCameras;
	public float[] MissionStartCamerasSwitchTimings;
	public int currentSelectedMissionStartCamera;
	
	void Update()
	{
	}
}
