/*
 * Opens and closes an elevator door by setting the Animator bool "Open" on the Animator found on
 * this object at Start.
 */
using UnityEngine;

public class ElevatorDoor : MonoBehaviour
{
    public Animator Anim;

    void Start()
    {
        Anim = GetComponent<Animator>();
    }

    public void OpenDoor()
    {
        Anim.SetBool("Open", true);
    }

    public void CloseDoor()
    {
        Anim.SetBool("Open", false);
    }

    void Update()
    {

    }
}
