/*
 * Eases this object toward the target's position and turns it to face the target's heading on the
 * horizontal plane, ignoring pitch.
 */
using UnityEngine;

public class FollowTargetCamera : MonoBehaviour
{
    public Transform Target;
    public float PositionFolowForce = 5f;
    public float RotationFolowForce = 5f;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	void FixedUpdate ()
    {
        Vector3 targetDir = Vector3.forward;
        Vector3 forward = Target.rotation * Vector3.forward;
        forward.y = 0f;
        // If the flattened vector has zero length, the heading stays world forward.
        if (forward.magnitude > 0)
        {
            targetDir = forward / forward.magnitude;
        }

        // Inside FixedUpdate, Time.deltaTime is the fixed step, so at 0.02 s and a force of 5 each
        // step covers 10% of the remaining gap.
        transform.position = Vector3.Lerp(transform.position, Target.position, PositionFolowForce * Time.deltaTime);
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetDir), RotationFolowForce * Time.deltaTime);

    }
}
