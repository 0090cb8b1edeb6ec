using System;
using UnityEngine;

/// <summary>
/// Drives the vehicle from the pedal buttons: the gear sets the sign of the torque, and the
/// accelerator applies it to every WheelCollider while held.
/// </summary>
[Serializable]
public class RickShawDrive : MonoBehaviour
{
	public float Torque = 300f;

	public bool isReverse;

	public bool isRacePressed;

	public virtual void ToggleGear()
	{
		isReverse = !isReverse;
	}

	public virtual void RaceDidPressed()
	{
		isRacePressed = true;
	}

	public virtual void RaceDidUnPressed()
	{
		isRacePressed = false;
	}

	public virtual void FixedUpdate()
	{
		float torque = 0f;
		if (isRacePressed)
		{
			torque = isReverse ? -Torque : Torque;
		}
		WheelCollider[] wheels = GetComponentsInChildren<WheelCollider>();
		for (int i = 0; i < wheels.Length; i++)
		{
			wheels[i].motorTorque = torque;
		}
	}
}
