/*
 * Opens and closes a hinged door by driving its HingeJoint motor, optionally gated by a key.
 * PickUpItem is the entry point. If the door needs a key the player lacks, it only plays the
 * locked sound. Otherwise each use toggles between opening and closing. A keyed door opens after
 * four seconds and from then on no longer needs the key.
 */
using UnityEngine;

public class DoorOpenPickUp : MonoBehaviour {

	private GameObject playerObj;
	private Transform myTransform;

	[Tooltip("Sound to play when picking up this item.")]
	public AudioClip openSound;
	[Tooltip("Sound to play when hunger is zero and item cannot be used.")]
	public AudioClip closeSound;

    public AudioClip DoorLockedSoundEffect;
    public AudioClip openWithKeySound;

    private FPSPlayer FPSPlayerComponent;

    private HingeJoint Joint;

    public bool ClosedByDefault = true;

    public bool Opened = false;

    public bool isClockwise = true;

    float invertValue = 1f;
    
    public bool RequiresKey;

    public int KeyID = -1;

    public KeysHolder PlayerKeys;



    void Start()
    {
        myTransform = transform;
        Joint = GetComponent<HingeJoint>();
        // Set once here, so changing isClockwise after Start does not change the direction; false
        // reverses both opening and closing.
        invertValue = isClockwise ? 1f : -1f;
    }

    public void OpenDoorJOINT()
    {
        // JointMotor is a struct, so the copy is edited and written back to the joint for the
        // change to take effect.
        JointMotor motor = Joint.motor;
        motor.force = 1000;
        motor.targetVelocity = -100 * invertValue;
        motor.freeSpin = false;
        Joint.motor = motor;
        Joint.useMotor = true;
    }

    public void CloseDoorJoint()
    {
        JointMotor motor = Joint.motor;
        motor.force = 1000;
        motor.targetVelocity = 100 * invertValue;
        motor.freeSpin = false;
        Joint.motor = motor;
        Joint.useMotor = true;
    }
    
    public void OpenDoorFinaly()
    {
        Opened = true;
       	OpenDoorJOINT();
       	Debug.Log("Opening Door");
        RequiresKey = false;
    }

    public void PickUpItem()
    {
        if (RequiresKey)
        {
            if (!PlayerKeys.SearchKeyID(KeyID))
            {
                PlayAudioAtPos.PlayClipAt(DoorLockedSoundEffect, myTransform.position, 0.75f, 1f, 1f, 1f, 500.0f);
                return;
            }
        }

        if (!Opened)
        {

            if (!RequiresKey)
            {
                OpenDoorFinaly();
                PlayAudioAtPos.PlayClipAt(openSound, myTransform.position, 0.75f, 1f, 1f, 1f, 500.0f);
            }
            else
            {
                // Until OpenDoorFinaly runs, Opened stays false and RequiresKey stays true, so
                // another use within these four seconds passes the key check and reaches this
                // branch again.
                Invoke("OpenDoorFinaly",4f);
                PlayAudioAtPos.PlayClipAt(openWithKeySound, myTransform.position, 0.75f, 1f, 1f, 1f, 500.0f);
            }
        }
        else
        {
            PlayAudioAtPos.PlayClipAt(closeSound, myTransform.position, 0.75f, 1f, 1f, 1f, 500.0f);
            Opened = false;
            CloseDoorJoint();
            Debug.Log("Closing Door");
        }
    }

}
