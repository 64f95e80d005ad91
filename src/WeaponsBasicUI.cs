/*
 * Draws an IMGUI weapon bar and on-screen fire and reload buttons for the WeaponManager on the
 * same object. Update caches the active weapon, and the fire and reload buttons act on it. A
 * weapon appears in the bar only while its primary or secondary script reports enough ammo.
 */
using UnityEngine;

[AddComponentMenu("EasyWeapons/WeaponManager UI")]
[RequireComponent(typeof(WeaponManager))]
[System.Serializable]
public class WeaponsBasicUI : MonoBehaviour
{
	public GUISkin guiSkin;
	
	private WeaponManager weaponManager;
	private WeaponClass currentWeapon;

	public virtual void Start()
	{
		weaponManager = (WeaponManager) GetComponent(typeof(WeaponManager));
	}

	public virtual void Update()
	{
		// Skipped when the array is empty, so currentWeapon stays null.
		if (weaponManager.weapons.Length > 0)
			currentWeapon = weaponManager.weapons[weaponManager.activeWeapon];
	}

	public virtual void OnGUI()
	{
		GUI.skin = guiSkin;
		
		// Slots are 120 px wide and placed by index, so weapon 2 sits at x=240. The active weapon
		// is drawn taller and does nothing when clicked.
		for (var i = 0; i < weaponManager.weapons.Length; i++)  
		{
			if ((weaponManager.weapons[i].weaponScript.ammo.isEnoughAmmo()) || (weaponManager.weapons[i].secondaryWeaponScript != null && weaponManager.weapons[i].secondaryWeaponScript.ammo.isEnoughAmmo()))
			{
				if (i != weaponManager.activeWeapon)
				{
					if (GUI.Button(new Rect((120 * i), 0, 120, 30), (i+1) + ": " + weaponManager.weapons[i].caption))
					{
						if (weaponManager.weapons[i].enabled)
						{
							weaponManager.ChangeWeapon(i);
						}
					}
				}
				else
				{
					GUI.Button(new Rect((120 * i), 0, 120, 50), (i+1) + ": " + weaponManager.weapons[i].caption);
				}
			}
		}
		
		if (weaponManager.weapons.Length > 0)
		{
			// RepeatButton returns true on each GUI event while held, so holding it starts Fire
			// repeatedly.
			if (GUI.RepeatButton(new Rect(Screen.width - 150, Screen.height - 150, 100, 50), "Fire") )
				StartCoroutine( currentWeapon.weaponScript.Fire());
			
			if ( weaponManager.weapons[weaponManager.activeWeapon].secondaryWeaponScript != null )
			{
				if (GUI.RepeatButton(new Rect(Screen.width - 100, Screen.height - 100, 100, 50), "2 Fire"))
					StartCoroutine( currentWeapon.secondaryWeaponScript.Fire() );
			}

			if (GUI.RepeatButton(new Rect(Screen.width - 55, Screen.height - 105, 55, 50), "reload"))
				currentWeapon.weaponScript.ForcedReload();
		}
		else
		{
			Debug.Log("There are no weapons attached to WeaponManager. Please check object: " + gameObject.name);
		}
	}

	public virtual void Main()
	{
	}
}
