using System;
using UnityEngine;

/// <summary>
/// The timer child of a target group: StartTimer counts the level's seconds down and, at zero,
/// ends the run through TimesUp.
/// </summary>
[Serializable]
public class TargetTimer : MonoBehaviour
{
	public float RemainingTime;

	public bool isRunning;

	public virtual void StartTimer(float time)
	{
		RemainingTime = time;
		isRunning = true;
	}

	public virtual void Update()
	{
		if (!isRunning)
		{
			return;
		}
		RemainingTime -= Time.deltaTime;
		if (RemainingTime <= 0f)
		{
			isRunning = false;
			FindObjectOfType<TruckGamePlay>().TimesUp();
		}
	}
}
