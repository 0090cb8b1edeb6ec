/*
 * Drives a civilian's afraid animation from how close living enemies are. Every five seconds
 * TestAmICaptured scans all CharacterDamage objects; any enemy that is not dead and is closer than
 * GetAfraidDistance marks the civilian captured. Being captured sets the Animator's Afraid bool
 * and starts a self-rescheduling chain of random afraid poses. When no enemy is near, the bool is
 * cleared and the chain is cancelled.
 */
using System;
using UnityEngine;

public class CapturedCivillianHandler : MonoBehaviour
{
	public	bool AfraidByDefault;
	public	Animator Animat;
	public	float RandomAfraidPoseChangeMinTime;
	public	float RandomAfraidPoseChangeMaxTime;
	public	bool AmICaptured;
	public	int RandomAfraidePosesCount = 4;
	public	float GetAfraidDistance = 7f;

	void Start ()
	{
		Animat = GetComponent<Animator> ();
		// Starting as captured when afraid by default means the first check calls NotCaptured only
		// if no enemy is near, rather than calling Captured again.
		AmICaptured = AfraidByDefault;
		InvokeRepeating ("TestAmICaptured", 5, 5);
		if (AfraidByDefault) {
			Animat.SetBool ("Afraid", true);
		}
		if (RandomAfraidPoseChangeMinTime!=0 && RandomAfraidPoseChangeMaxTime!=0 && RandomAfraidePosesCount>1) {
			RandomAfraidPoseChange ();
		}
		TestAmICaptured ();
	}

	void NotCaptured ()
	{
		Debug.Log ("Not Captured");
		AmICaptured = false;
		CancelInvoke ("RandomAfraidPoseChange");
		Animat.SetBool ("Afraid", false);
	}

	void Captured ()
	{
		Debug.Log ("Captured");
		AmICaptured = true;
		Animat.SetBool ("Afraid", true);
		CancelInvoke ("RandomAfraidPoseChange");
		RandomAfraidPoseChange ();
	}
	void TestAmICaptured ()
	{
		bool Capture = false;
		CharacterDamage[] cds = FindObjectsOfType<CharacterDamage> ();
		for (int iCount=0; iCount<cds.Length; iCount++) {
			GameObject GO = cds [iCount].transform.gameObject;
			float Distance = Vector3.Distance (transform.position, GO.transform.position); 
			if (!cds [iCount].isDead&&Distance < GetAfraidDistance) {
				Capture = true;
				Debug.Log ("Enemy " + GO.name + " Has Distance of " + Distance);
			}
		}
		if (Capture) {
			if (!AmICaptured) {
				Captured ();
			}
		} else {
			if (AmICaptured) {
				NotCaptured ();
			}
		}
	}

	void ScheduleRandomAfraidPoseChange ()
	{
		// Example: a minimum of 2 and a maximum of 5 give a value from 200 to 500, which divided
		// by 100 is a delay of 2 to 5 seconds.
		float newPoseTime = UnityEngine.Random.Range (RandomAfraidPoseChangeMinTime*100, RandomAfraidPoseChangeMaxTime*100);
		newPoseTime = newPoseTime / 100;
		Invoke ("RandomAfraidPoseChange", newPoseTime);
		Debug.Log ("Changing Animation After" + newPoseTime);
	}

	void RandomAfraidPoseChange ()
	{
		// The int overload of Range excludes its upper bound, so 4 poses give indices 0 to 3.
		int randomposenumber = UnityEngine.Random.Range (0, RandomAfraidePosesCount);
		Animat.SetInteger ("RandomAfraid", randomposenumber);
		Debug.Log ("Random Animation Number is " + randomposenumber);	
		ScheduleRandomAfraidPoseChange ();
	}

	void Update ()
	{
	}
}
