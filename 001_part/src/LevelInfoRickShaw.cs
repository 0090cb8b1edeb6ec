using System;
using UnityEngine;

/// <summary>
/// One level of the truck game: the start point, texts, target flags, time limit and cargo.
/// </summary>
[Serializable]
public class LevelInfoRickShaw
{
	public GameObject RickShawPosition;

	public string LevelHelpText;

	public string ObjectiveText;

	public bool isObjectCollection;

	public bool isPhotoCaptured;

	public bool isCheckpoint;

	public float LTime;

	public int selectedAssetsIndex;
}
