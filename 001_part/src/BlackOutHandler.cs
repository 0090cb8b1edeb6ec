/*
 * Deactivates its own GameObject whenever HideBO is called.
 */
using System;

[Serializable]
public class BlackOutHandler : UnityEngine.MonoBehaviour
{
	public virtual void HideBO()
	{
		gameObject.SetActive(false);
	}
}
