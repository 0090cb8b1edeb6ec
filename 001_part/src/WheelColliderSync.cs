/*
 * Keeps a wheel mesh spinning and positioned along with its WheelCollider.
 */
using System;
using UnityEngine;

[Serializable]
public class WheelColliderSync : MonoBehaviour
{
	private WheelCollider TyreWheelCollider;

	public GameObject TyreWheelColliderGameObject;

	public virtual void Start()
	{
		TyreWheelCollider = TyreWheelColliderGameObject.GetComponent<WheelCollider>();
	}

	public virtual void Update()
	{
		// rpm/60 gives turns per second, multiplied by 360 degrees and frame time; 120 rpm at 0.02
		// s turns 14.4 degrees.
		transform.Rotate(TyreWheelCollider.rpm / 60 * 360 * Time.deltaTime, 0f, 0f);
		transform.position = TyreWheelColliderGameObject.transform.position - TyreWheelColliderGameObject.transform.up * TyreWheelCollider.suspensionDistance;
	}
}
