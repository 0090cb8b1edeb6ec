using System;
using UnityEngine;

/// <summary>
/// The key ids the player holds.
/// </summary>
public class KeysHolder : MonoBehaviour
{
	public int[] KeyIDs = new int[0];

	public bool SearchKeyID (int id)
	{
		return Array.IndexOf (KeyIDs, id) >= 0;
	}
}
