/*
 * Treats this object's trigger volume as a camera's view. A trigger tagged Player sets
 * PlayerInSight, and one tagged Flesh points its AI's SecurityCameraWatchingGO at this object
 * while inside. In Update, a player in sight who fires non-silent shots sets AlarmOn, and while
 * AlarmOn is true Controller.TriggerAlram is called every frame.
 */
using UnityEngine;

public class SecurityCamDetector : MonoBehaviour
{

public FPSPlayer PLayer;
public bool AlarmOn ;
public bool PlayerInSight;
public GameplayController Controller;
// Use this for initialization
private void Start ()
{

	// Needs a main camera with CameraControl whose playerObj carries FPSPlayer.
	PLayer = UnityEngine.Camera.main.GetComponent<CameraControl>().playerObj.GetComponent<FPSPlayer>();
	Controller = FindObjectOfType<GameplayController>();

}

void OnTriggerEnter(Collider col)
	{
		// if player enters
		if (col.gameObject.CompareTag("Player"))
		{
			PlayerInSight =true;

		}

if(col.gameObject.CompareTag("Flesh"))
{
	LocationDamage comp = col.gameObject.GetComponent<LocationDamage>();
	comp.AIComponent.SecurityCameraWatchingGO=this.gameObject;
}


}

void OnTriggerExit(Collider col)
	{
		// if player leaves
		if (col.gameObject.CompareTag("Player"))
		{
			PlayerInSight=false;
		}

if(col.gameObject.CompareTag("Flesh"))
{
	LocationDamage comp = col.gameObject.GetComponent<LocationDamage>();
		comp.AIComponent.SecurityCameraWatchingGO=null;
}
}

/// <summary>
/// Setting the link again during stay restores it if another camera's exit cleared it for the same
/// AI.
/// </summary>
void OnTriggerStay(Collider col)
	{
		if(col.gameObject.CompareTag("Flesh"))
		{
			LocationDamage comp = col.gameObject.GetComponent<LocationDamage>();
		 comp.AIComponent.SecurityCameraWatchingGO=this.gameObject;
		}
		// if player stays inside
		if (col.gameObject.CompareTag("Player"))
		{
			PlayerInSight =true;
		}


	}


	// Update is called once per frame
	void Update ()
	{
		// CHeck if Player Is In Sight And He is Firing
		if (PlayerInSight&&PLayer.WeaponBehaviorComponent.shooting&&!PLayer.WeaponBehaviorComponent.silentShots)
		{
			Debug.Log("Alerting Camera Due to player Friing");
			// Nothing in this class resets AlarmOn, so once set it stays set.
			AlarmOn=true				;
		}

		Debug.Log("Alarm is "+AlarmOn+" From GameObject "+gameObject.name);
		if (AlarmOn)
		{
	
			Controller.TriggerAlram();
			

		}



	}
}
