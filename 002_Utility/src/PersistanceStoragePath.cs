using UnityEngine;

public class PersistanceStoragePath : MonoBehaviour
{
    public string PPath;
    // Use this for initialization
    void Start ()
    {
        // The path is only filled once Start runs.
        PPath = Application.persistentDataPath;
			
    }
    
    // Update is called once per frame
    void Update () 
    {
    
    
    
    }

}
