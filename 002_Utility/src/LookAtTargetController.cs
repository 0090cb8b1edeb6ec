/*
 * Turns this object toward Target in every LateUpdate, either instantly or smoothly, and does
 * nothing while Target is null.
 */
using UnityEngine;

public class LookAtTargetController : MonoBehaviour {
	public Transform Target;
	public bool smooth =true;
	public float damping = 6.0f;
	// Use this for initialization
	void Start () {
	
	}
	void LateUpdate () {
		if(Target!=null)
		{
			if (smooth)
			{
				Quaternion rotation = Quaternion.LookRotation(Target.position - transform.position);
				// At 60 fps with damping 6, each frame covers 0.1 of the remaining angle.
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			}
			else
			{
				transform.LookAt(Target);
			}
		}
		
	}
}
