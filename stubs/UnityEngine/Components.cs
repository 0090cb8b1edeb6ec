// Stands in for the Unity engine's built-in components. They only hold state, but for the camera
// lookup and the NavMeshAgent, which walks straight to its destination.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (Camera c in Object.FindObjectsOfType<Camera>())
					if (c.enabled && c.CompareTag("MainCamera")) return c;
				return null;
			}
		}
	}

	public class Canvas : Behaviour { }

	public class AudioListener : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		/// <summary>
		/// isPlaying stays true here once set; Unity's AudioSource clears it when playback ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value) { parameters[name] = value; }

		/// <summary>
		/// An unknown parameter gives false here without the warning Unity logs.
		/// </summary>
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }

		public void SetInteger(string name, int value) { parameters[name] = value; }
	}

	public class Material : Object { }

	public class Renderer : Component
	{
		public Material[] materials = new Material[0];
	}

	public class Rigidbody : Component { }

	public class Collider : Component { }

	public class BoxCollider : Collider { }

	public class Collision { }

	public class WheelCollider : Collider
	{
		public float rpm, suspensionDistance, motorTorque;
	}

	public struct JointMotor
	{
		public float targetVelocity, force;
		public bool freeSpin;
	}

	public class HingeJoint : Component
	{
		public JointMotor motor;
		public bool useMotor;
	}

	public class NavMeshAgent : MonoBehaviour
	{
		Vector3 target;
		bool hasDestination;
		public float speed = 3.5f;
		public bool isStopped;

		public Vector3 destination { get { return target; } set { target = value; hasDestination = true; } }

		public void Stop() { isStopped = true; }

		public void Resume() { isStopped = false; }

		void Update()
		{
			if (hasDestination && !isStopped) transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		}
	}
}
