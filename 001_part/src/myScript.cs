/*
 * Empty component whose Start and Update do nothing when attached.
 */
using System;
using UnityEngine;

[Serializable]
public class myScript : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
