using System;
using UnityEngine;

/// <summary>
/// The sounds of a play session.
/// </summary>
[Serializable]
public class SoundController : MonoBehaviour
{
	public AudioSource photoAudioSource;

	public AudioSource ButtonAudioSource;
}
