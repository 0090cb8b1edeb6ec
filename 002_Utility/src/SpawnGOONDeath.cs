using UnityEngine;

public class SpawnGOONDeath : MonoBehaviour
{

    public GameObject Prefab;

    public GameObject SpawnedObject;

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    
    /// <summary>
    /// Spawns Prefab 0.5 above this object with its rotation. Without a Prefab, SpawnedObject keeps
    /// its previous value.
    /// </summary>
    public void DeathHandler()
    {
        if (Prefab != null)
        {
            SpawnedObject = (GameObject)Instantiate(Prefab, new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z), transform.rotation);
        }

    }

}
