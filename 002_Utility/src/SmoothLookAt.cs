using UnityEngine;

public class SmoothLookAt : MonoBehaviour {
	
	public GameObject target;
	public int speed = 5;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		Quaternion LookOnLook = Quaternion.LookRotation(target.transform.position - transform.position);
        // speed 5 at 60 fps turns about 8% of the remaining angle per frame. target must be set.
        transform.rotation = Quaternion.Slerp(transform.rotation, LookOnLook, speed * Time.deltaTime);
		
	}
}
