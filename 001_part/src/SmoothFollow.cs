using System;
using UnityEngine;

/// <summary>
/// A third-person camera that follows the target, damping its yaw and height.
/// </summary>
[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
	public Transform target;

	public float distance;

	public float height;

	public float heightDamping;

	public float rotationDamping;

	public SmoothFollow()
	{
		distance = 10f;
		height = 5f;
		heightDamping = 2f;
		rotationDamping = 3f;
	}

	/// <summary>
	/// TruckGamePlay.InitCameraSel sends the chosen vehicle here.
	/// </summary>
	public virtual void SelectedCamera(Transform selected)
	{
		target = selected;
	}

	/// <summary>
	/// LateUpdate runs after the target has moved this frame, which avoids lag jitter.
	/// </summary>
	public virtual void LateUpdate()
	{
		if (!target)
		{
			return;
		}
		float y = target.eulerAngles.y;
		float num = target.position.y + height;
		float y2 = transform.eulerAngles.y;
		float num2 = transform.position.y;
		// The damped yaw and height close a fraction of the gap each frame, rate times deltaTime.
		// For example, 3 × 0.02 closes 6% per frame.
		y2 = Mathf.LerpAngle(y2, y, rotationDamping * Time.deltaTime);
		num2 = Mathf.Lerp(num2, num, heightDamping * Time.deltaTime);
		Quaternion quaternion = Quaternion.Euler(0f, y2, 0f);
		transform.position = target.position;
		transform.position -= quaternion * Vector3.forward * distance;
		float y3 = num2;
		Vector3 position = transform.position;
		float num4;
		// Only Y is replaced with the damped height. X and Z stay at the offset just computed.
		position.y = (num4 = y3);
		Vector3 vector;
		transform.position = (vector = position);
		transform.LookAt(target);
	}
}
