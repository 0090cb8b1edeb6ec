/*
 * Pairs an elevator stop point with the door on that floor.
 */
using UnityEngine;
using System;

[Serializable]
public class ElevatorFloorInfo
{
    public Transform LiftStopPoint;
    public ElevatorDoor ConnectedElevatorDoor;
}
