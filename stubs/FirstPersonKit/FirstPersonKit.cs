// Replaces the first-person kit the game was built on, with the types, members and behaviour that
// the game's scripts use: the player, its weapons, input flags, enemies and the clip player.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
	public float hitPoints = 100f;
	public bool paused;
	public WeaponBehavior WeaponBehaviorComponent;
	public PlayerWeapons PlayerWeaponsComponent;
}

/// <summary>The weapon in hand: it shoots while the player holds fire and is not paused.</summary>
public class WeaponBehavior : MonoBehaviour
{
	public bool shooting;
	public bool silentShots;
	public bool haveWeapon;
	public int ammo;
	public int maxAmmo = 30;
	public InputControl InputComponent;
	public FPSPlayer FPSPlayerComponent;

	void Update()
	{
		shooting = InputComponent.fireHold && !FPSPlayerComponent.paused;
	}
}

public class PlayerWeapons : MonoBehaviour
{
	public WeaponBehavior[] weaponOrder = new WeaponBehavior[0];

	public void GiveAllWeaponsAndAmmo()
	{
		foreach (WeaponBehavior weapon in weaponOrder)
		{
			weapon.haveWeapon = true;
			weapon.ammo = weapon.maxAmmo;
		}
	}
}

public class CameraControl : MonoBehaviour
{
	public GameObject playerObj;
}

public class AI : MonoBehaviour
{
	public GameObject SecurityCameraWatchingGO;
}

public class LocationDamage : MonoBehaviour
{
	public AI AIComponent;
}

public class CharacterDamage : MonoBehaviour
{
	public bool isDead;
}

public class InputControl : MonoBehaviour
{
	public bool forwardHold, usePress, useHold, usePressUp, firePress, fireHold, zoomPress, zoomHold, reloadPress;
	public bool grenadeHold, holsterPress, jumpPress, jumpHold, crouchHold, sprintHold, toggleCameraDown, toggleCameraHold;
	public bool dropPress, flashlightPress, selectFlashLightPress, selectGrenPress;
	public bool selectWeap1Press, selectWeap2Press, selectWeap3Press, selectWeap4Press, selectWeap5Press;
	public bool selectWeap6Press, selectWeap7Press, selectWeap8Press, selectWeap9Press;
	public float lookX, lookY;
}

public static class PlayAudioAtPos
{
	/// <summary>Plays the clip (none is allowed) from a new object at the position.</summary>
	public static void PlayClipAt(AudioClip clip, Vector3 position, float volume, float minPitch, float maxPitch, float spatialBlend, float maxDistance)
	{
		var go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = clip;
		source.Play();
	}
}
