/*
 * Moves an elevator platform vertically between floor stop points with iTween and opens the door
 * at the arrival floor. ReachToFloor closes the current door and starts the move 2.5 seconds
 * later. GoToFloor starts the move at once without closing a door. Both finish by opening the door
 * at CurrentFloorIndex.
 */
using UnityEngine;

public class Elevator : MonoBehaviour
{
    public ElevatorFloorInfo[] FloorInfos;
    public GameObject Target;

    public int CurrentFloorIndex = 0;

    void Start()
    {
        
    }

    /// <summary>
    /// Runs as the iTween completion callback, so it uses CurrentFloorIndex as it stands on
    /// arrival, not as it was when the move began.
    /// </summary>
    public void OpenCurrentFloorElevatorDoor()
    {
        Debug.Log("Lift Did Arrived");
        FloorInfos[CurrentFloorIndex].ConnectedElevatorDoor.OpenDoor();
    }

    public void ReachToFloorFinally()
    {
        Debug.Log("GO TO FLOOR " + Target.name );
        // Only the y position changes, at one unit per second.
        iTween.MoveTo(gameObject, iTween.Hash(
            "y", FloorInfos[CurrentFloorIndex].LiftStopPoint.position.y,
            "speed", 1f,
            "easeType", iTween.EaseType.linear,
            "oncomplete", "OpenCurrentFloorElevatorDoor",
            "oncompletetarget", gameObject
            ));
    }

    public void ReachToFloor(int i)
    {
        // This check only logs; the request goes ahead either way.
        if (Target != null)
        {
            Debug.Log("Already Going to Floor");
        }

        CloseCurrentFloorElevatorDoor();
        CurrentFloorIndex = i;
        Target = FloorInfos[i].LiftStopPoint.gameObject;
        Invoke("ReachToFloorFinally", 2.5f);
    }

    public void GoToFloor(int i)
    {
        if (Target != null)
        {
            Debug.Log("Already Going to Floor");
        }
        CurrentFloorIndex = i;
        Target = FloorInfos[i].LiftStopPoint.gameObject;
        Debug.Log("GO TO FLOOR " + Target.name);
        iTween.MoveTo(gameObject, iTween.Hash(
            "y", FloorInfos[i].LiftStopPoint.position.y,
            "speed", 1f,
            "easeType", iTween.EaseType.linear,
            "oncomplete", "OpenCurrentFloorElevatorDoor",
            "oncompletetarget", gameObject
            ));
    }

    public void CloseCurrentFloorElevatorDoor()
    {
        FloorInfos[CurrentFloorIndex].ConnectedElevatorDoor.CloseDoor();
    }

    void Update()
     {
    }
}
