/*
 * Holds a death sequence for the camera object: Dead sets the Animator's "Dead" bool, swaps the
 * materials on this object and on the light object, and destroys each listed object; this object
 * and CameraLightGO both need a Renderer.
 */
using UnityEngine;

public class DeathHandler : MonoBehaviour
{

    public Animator CameraAnimator;
    public Material[] CameraMaterialsToDie;
    public GameObject CameraLightGO;
    public Material[] CameraLightMaterialsToDie;
    public GameObject[] ObjectsToDestroyAfterDeath;

    void Start()
    {
    }


    void Dead()
    {
        CameraAnimator.SetBool("Dead", true);
        gameObject.GetComponent<Renderer>().materials = CameraMaterialsToDie;
        CameraLightGO.GetComponent<Renderer>().materials = CameraLightMaterialsToDie;
        for (int i = 0; i < ObjectsToDestroyAfterDeath.Length; i++)
        {
                Destroy(ObjectsToDestroyAfterDeath[i]);
        }
    }
    // Update is called once per frame
    void Update()
    {
    }
}
