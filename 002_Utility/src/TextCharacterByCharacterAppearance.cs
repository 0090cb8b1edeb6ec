using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Writes OriginalText into this object's Text one more character each CharacterTime, then tells
/// Target that the whole text is shown.
/// </summary>
public class TextCharacterByCharacterAppearance : MonoBehaviour
{
	public string OriginalText;
	public GameObject Target;
	public float CharacterTime = 0.05f;

	public void StartAppearance ()
	{
		StartCoroutine (Appear ());
	}

	IEnumerator Appear ()
	{
		Text label = GetComponent<Text> ();
		label.text = "";
		for (int i = 1; i <= OriginalText.Length; i++) {
			yield return new WaitForSeconds (CharacterTime);
			label.text = OriginalText.Substring (0, i);
		}
		Target.SendMessage ("TextCompletelyShownWithCharacterIncrement");
	}
}
