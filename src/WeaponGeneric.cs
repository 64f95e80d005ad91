/*
 * Tracks a weapon's ammunition and a status timed by Time.time: Fire spends a round and blocks
 * shots for fireDelay, ForcedReload refills from spare and blocks firing for reloadTime, and
 * Update ends a reload once readyTime passes. Fire is an iterator whose first step fires and whose
 * second returns to idle.
 */
using System.Collections;
using UnityEngine;

public enum WeaponStatus
{
	idle,
	fire,
	reload
}

[System.Serializable]
public class WeaponAmmo
{
	public int magazineSize = 10;
	public int magazine = 10;
	public int spare = 30;

	public bool isEnoughAmmo()
	{
		return magazine + spare > 0;
	}
}

[System.Serializable]
public class WeaponGeneric : MonoBehaviour
{
	public WeaponStatus weaponStatus;
	public WeaponAmmo ammo = new();
	public float fireDelay = 0.25f;
	public float reloadTime = 1.25f;

	private float readyTime;

	public virtual void Update()
	{
		if (weaponStatus == WeaponStatus.reload && Time.time >= readyTime)
			weaponStatus = WeaponStatus.idle;
	}

	public virtual IEnumerator Fire()
	{
		if (Time.time >= readyTime && ammo.magazine > 0)
		{
			readyTime = Time.time + fireDelay;
			ammo.magazine--;
			weaponStatus = WeaponStatus.fire;
			yield return null;
			weaponStatus = WeaponStatus.idle;
		}
	}

	public virtual void ForcedReload()
	{
		if (weaponStatus == WeaponStatus.idle && ammo.magazine < ammo.magazineSize && ammo.spare > 0)
		{
			// Magazine 8 of 10 with 30 spare moves min(2, 30) = 2 rounds, leaving 10 and 28.
			int rounds = System.Math.Min(ammo.magazineSize - ammo.magazine, ammo.spare);
			ammo.magazine += rounds;
			ammo.spare -= rounds;
			weaponStatus = WeaponStatus.reload;
			readyTime = Time.time + reloadTime;
		}
	}
}
