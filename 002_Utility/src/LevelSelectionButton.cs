/*
 * Switches a level button between locked and unlocked. It sets interactability on whichever Button
 * or Toggle sits on the same object, and it shows or hides the Lock overlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionButton : MonoBehaviour
{

	public GameObject Lock;

    private Text t;


	void Start ()
    {
        
		
	}

    public void LockButton()
    {
        if (this.gameObject.GetComponent<Button>() != null)
        {
            this.gameObject.GetComponent<Button>().interactable = false;
        }
        if (this.gameObject.GetComponent<Toggle>() != null)
        {
            this.gameObject.GetComponent<Toggle>().interactable = false;
        }
        // Lock must be assigned before either method runs.
        Lock.SetActive(true);
    }

    public void UnlockButton()
    {
        if (this.gameObject.GetComponent<Button>() != null)
        {
            this.gameObject.GetComponent<Button>().interactable = true;
        }
        if (this.gameObject.GetComponent<Toggle>() != null)
        {
            this.gameObject.GetComponent<Toggle>().interactable = true;
        }
        Lock.SetActive(false);
    }

	// Update is called once per frame
	void Update () {
        
	}
}
