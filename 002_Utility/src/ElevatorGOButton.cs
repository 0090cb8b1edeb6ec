/*
 * A button inside the elevator that plays an optional sound and asks the elevator to travel to
 * FloorNo through ReachToFloor. ReachToFloor closes the current door first and moves after a
 * delay.
 */
using UnityEngine;

public class ElevatorGOButton : MonoBehaviour
{
    private Transform myTransform;
    public GameObject ConnectedElevatorGO;
    public GameObject ConnectedDoorGO;
    public GameplayController Controller;

    public AudioClip pickupSound;

    public int FloorNo = 0;

    public Elevator ConnectedElevator;
    public ElevatorDoor ConnectedElevatorDoor;

    void Start()
    {
        myTransform = transform;
        Controller = FindObjectOfType<GameplayController>();
        ConnectedElevator = ConnectedElevatorGO.GetComponent<Elevator>();
        ConnectedElevatorDoor = ConnectedDoorGO.GetComponent<ElevatorDoor>();
    }

    /// <summary>
    /// Opens the door linked to this button, not the floor door that Elevator opens on arrival.
    /// </summary>
    public void LiftReached()
    {
        Debug.Log("Lift Did Arrived");
        ConnectedElevatorDoor.OpenDoor();
    }

    void PickUpItem(GameObject user)
    {
        Debug.Log("Elevator Call Back");
        if (pickupSound)
        {
            PlayAudioAtPos.PlayClipAt(pickupSound, myTransform.position, 0.75f, 1f, 1f, 1f, 500.0f);
        }

        ConnectedElevator.ReachToFloor(FloorNo);
    }

    void Update()
    {

    }
}
