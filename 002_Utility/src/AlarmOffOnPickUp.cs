/*
 * When picked up, plays an optional sound at the item's position and tells the scene's
 * GameplayController to turn the alarm off.
 */
using System;
using UnityEngine;

public class AlarmOffOnPickUp : MonoBehaviour
{
	private Transform myTransform; // cached transform of the item
	
	public AudioClip pickupSound; // sound to play on pickup

	public GameplayController Controller;

	void Start ()
	{
	
			myTransform = transform;		// cached transform for performance
		// PickUpItem depends on Start having run first, because both myTransform and Controller
		// are set here.
		Controller = UnityEngine.Object.FindObjectOfType<GameplayController> ();
	
	}
		
		void PickUpItem (GameObject user)
		{
			Debug.Log ("Pick Up Alarm off");

		// play a sound if available
		if (pickupSound)
			PlayAudioAtPos.PlayClipAt (pickupSound, myTransform.position, 0.75f, 1.0f, 1.0f, 1.0f, 500);
				// Runs whether or not a pickup sound is set; the if statement above guards only
				// the sound.
				Controller.TurnAlramOff ();
				}
		
		// Update is called once per frame
		void Update ()
		{
	
		}
}
