/*
 * A call button that plays an optional sound when used and sends its elevator straight to FloorNo
 * through Elevator.GoToFloor.
 */
using UnityEngine;

public class ElevatorCallButton : MonoBehaviour
{
    private Transform myTransform;
    public GameObject ConnectedElevatorGO;
    public GameplayController Controller;

    public AudioClip pickupSound;

    public int FloorNo = 0;

    public Elevator ConnectedElevator;

    void Start()
    {
        myTransform = transform;
        Controller = FindObjectOfType<GameplayController>();
        // Replaces any ConnectedElevator set in the inspector; ConnectedElevatorGO must carry an
        // Elevator component.
        ConnectedElevator = ConnectedElevatorGO.GetComponent<Elevator>();
    }

    void PickUpItem(GameObject user)
    {
        Debug.Log("Elevator Call Back");
        if (pickupSound)
        {
            PlayAudioAtPos.PlayClipAt(pickupSound, myTransform.position, 0.75f, 1f, 1f, 1f, 500.0f);
        }

        ConnectedElevator.GoToFloor(FloorNo);
    }

    void Update()
    {

    }
}
