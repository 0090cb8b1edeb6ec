using UnityEngine;
using System;

/// <summary>
/// Serializable so each level's camera mode can be set in the inspector array.
/// </summary>
[Serializable]
public class GameplayLevelInfo
{
	public bool FirstPersonFlag;
	public bool ThirdPersonFlag;
}
