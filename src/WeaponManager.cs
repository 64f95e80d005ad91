/*
 * Holds the weapon slots, each with a caption, a primary and optional secondary weapon and an
 * enabled flag, plus the active slot index.
 */
using UnityEngine;

[System.Serializable]
public class WeaponClass
{
	public string caption;
	public WeaponGeneric weaponScript;
	public WeaponGeneric secondaryWeaponScript;
	public bool enabled = true;
}

[System.Serializable]
public class WeaponManager : MonoBehaviour
{
	public WeaponClass[] weapons = {};
	public int activeWeapon;

	public virtual void ChangeWeapon(int index)
	{
		activeWeapon = index;
	}
}
