/*
 * Sets the isAttacking bool on this object's Animator to the given value.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour
{
	public void SetisAttacking (bool value)
	{
		GetComponent<Animator> ().SetBool ("isAttacking", value);
	}
}
