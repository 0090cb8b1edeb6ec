/*
 * Orbits this object around Target's position about world up at 20 degrees per second of frame
 * time.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateArround : MonoBehaviour
{
	public Transform Target;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.RotateAround(Target.position, Vector3.up, 20 * Time.deltaTime);
	}
}
