/*
 * Raises the CheckpointActivated callback when any collider enters this object's trigger, provided
 * a listener is attached.
 */
using System;
using UnityEngine;

public class Checkpoint : MonoBehaviour
{
	public System.Action CheckpointActivated;

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter ()
	{
		Debug.Log ("Activate");
		if (CheckpointActivated != null)
			CheckpointActivated ();
	}
}
