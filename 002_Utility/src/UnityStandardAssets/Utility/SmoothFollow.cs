using System;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {
        

        [SerializeField]
        private Transform target;
        [SerializeField]
        private float rotationDamping;
        [SerializeField]
        private float heightDamping;
        [SerializeField]
        public float distance = 10.0f;
        [SerializeField]
        public float height = 5.0f;

		public GameplayController gpc;


		void Start()
		{
			gpc = FindObjectOfType<GameplayController>();
			// If both flags are set, the third-person pivot wins because it is assigned last.
			if(gpc.SelectedLevel.FirstPersonFlag)
			{
				target = GameObject.FindGameObjectWithTag("Player")?.gameObject.transform;

			}
			if(gpc.SelectedLevel.ThirdPersonFlag)
			{
				target = GameObject.FindGameObjectWithTag("TPCameraPivot")?.gameObject.transform;
			}
				
		}

        //Late Update for camera movement
        private void LateUpdate()
        {
            // Early out if we don't have a target
            if (!target)
            {

				// Retries the tagged lookup each frame and skips moving until a target exists.
				if(gpc.SelectedLevel.FirstPersonFlag)
					target = GameObject.FindGameObjectWithTag("Player")?.gameObject.transform;
				if(gpc.SelectedLevel.ThirdPersonFlag)
					target = GameObject.FindGameObjectWithTag("TPCameraPivot")?.gameObject.transform;
				return; 
			}
            // Calculate the current rotation angles
            float wantedRotationAngle = target.eulerAngles.y;
            float wantedHeight = target.position.y + height;

            float currentRotationAngle = transform.eulerAngles.y;
            float currentHeight = transform.position.y;

            // Damp the rotation around the y-axis
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping*Time.deltaTime);

            // Damp the height
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping*Time.deltaTime);

            // Convert the angle into a rotation
            var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

            // Set the position of the camera on the x-z plane to:
            // distance meters behind the target
            transform.position = target.position;
            // The rotation is yaw only, so distance is measured flat behind the target, and height
            // is set next.
            transform.position -= currentRotation*Vector3.forward*distance;
          
            // Set the height of the camera
            transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
           
            // Always look at the target
            transform.LookAt(target);
        }

        public float GetDistance()
        {
            return distance;
        }

   


    }
}
