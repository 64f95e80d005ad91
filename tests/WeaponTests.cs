/*
 * Runs the example scene frame by frame under xUnit, checking ammo, reload timing, weapon
 * switching and logged text. xUnit makes a new instance per test, so each gets a fresh scene,
 * though Time.time keeps counting; Frames returns all console output captured so far, not only its
 * own frames.
 */
using System;
using System.IO;
using Xunit;

public class WeaponTests
{
	private WeaponManager manager = Example.Scene();
	private StringWriter output = new();

	private string Frames(string pointer, int count = 1)
	{
		Console.SetOut(output);
		for (var i = 0; i < count; i++)
			Example.Frame(pointer);
		return output.ToString();
	}

	[Fact]
	public void FireKeepsDelayAndStopsWhenEmpty()
	{
		var ammo = manager.weapons[0].weaponScript.ammo;
		// Ten 0.1 s frames against a 0.25 s delay allow a shot every third frame, so four shots
		// take the magazine from 10 to 6.
		Assert.Contains("Pistol fire", Frames("Fire", 10));
		Assert.Equal(6, ammo.magazine);
		Frames("Fire", 20);
		Assert.Equal(0, ammo.magazine);
	}

	[Fact]
	public void ReloadRefillsForReloadTime()
	{
		var pistol = manager.weapons[0].weaponScript;
		Frames("Fire", 2);
		// Split yields one more part than matches, so 2 means exactly one reload text in all
		// output so far.
		Assert.Equal(2, Frames("reload", 13).Split("Pistol reload").Length);
		Assert.Equal((10, 29, WeaponStatus.reload), (pistol.ammo.magazine, pistol.ammo.spare, pistol.weaponStatus));
		Frames("");
		Assert.Equal(WeaponStatus.idle, pistol.weaponStatus);
	}

	[Fact]
	public void RifleButtonSwitchesAndFiresLauncher()
	{
		var rifle = manager.weapons[1];
		Frames("2: Rifle");
		Assert.Contains("[2: Rifle] Rect { x = 120, y = 0, width = 120, height = 50 }", Frames("2 Fire"));
		Assert.Equal((10, 9), (rifle.weaponScript.ammo.magazine, rifle.secondaryWeaponScript.ammo.magazine));
	}

	[Fact]
	public void DisabledOrEmptyWeaponStays()
	{
		manager.weapons[1].enabled = false;
		manager.weapons[0].weaponScript.ammo = new() { magazine = 0, spare = 0 };
		Assert.DoesNotContain("[1: Pistol]", Frames("2: Rifle"));
		Assert.Equal(0, manager.activeWeapon);
	}

	[Fact]
	public void NoWeaponsIsLogged()
	{
		manager.weapons = [];
		Assert.Contains("There are no weapons attached to WeaponManager. Please check object: Player", Frames(""));
	}

	[Fact]
	public void ForceIdleCutsOnlyOtherClips()
	{
		manager.weapons[0].weaponScript.GetComponent<WeaponSounds>().forceIdle = true;
		Frames("Fire");
		var sounds = Frames("", 5);
		Assert.Equal((3, 2), (sounds.Split("Pistol idle").Length, sounds.Split("Pistol stops").Length));
	}
}
