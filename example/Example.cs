// The engine's part: the scene, then one frame for each line read.
using System;
using System.Reflection;
using UnityEngine;

public static class Example
{
	/// <summary>
	/// Runs one frame per input line, the line being the pressed button's text, until ReadLine
	/// returns null at end of input.
	/// </summary>
	public static void Main()
	{
		Scene();
		while (Console.ReadLine() is string line)
			Frame(line);
	}

	public static WeaponManager Scene()
	{
		// Scripts register themselves in this static list when constructed; clearing it stops an
		// earlier scene's scripts from getting calls.
		MonoBehaviour.scripts.Clear();
		var player = new GameObject { name = "Player" };
		var manager = player.AddComponent<WeaponManager>();
		player.AddComponent<WeaponsBasicUI>();
		manager.weapons =
		[
			new WeaponClass { caption = "Pistol", weaponScript = Weapon("Pistol") },
			new WeaponClass { caption = "Rifle", weaponScript = Weapon("Rifle"), secondaryWeaponScript = new GameObject { name = "Launcher" }.AddComponent<WeaponGeneric>() }
		];
		Call("Start");
		return manager;
	}

	public static void Frame(string pointer)
	{
		GUI.pointer = pointer;
		Time.time += 0.1f;
		Call("Update");
		// Each pending coroutine advances one step per frame, after Update and before OnGUI; one
		// whose MoveNext returns false is dropped.
		MonoBehaviour.routines.RemoveAll(routine => !routine.MoveNext());
		Call("OnGUI");
	}

	private static WeaponGeneric Weapon(string name)
	{
		var weapon = new GameObject { name = name };
		weapon.AddComponent<AudioSource>();
		var sounds = weapon.AddComponent<WeaponSounds>();
		sounds.idleSound = new AudioClip(name + " idle", 1f);
		sounds.fireSound = new AudioClip(name + " fire", 0.3f);
		sounds.reloadSound = new AudioClip(name + " reload", 1.5f);
		return weapon.AddComponent<WeaponGeneric>();
	}

	private static void Call(string method)
	{
		foreach (var script in MonoBehaviour.scripts)
		{
			try
			{
				// Scripts lacking a public method of this name are skipped; an exception it throws
				// is logged and the loop goes on.
				script.GetType().GetMethod(method)?.Invoke(script, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.Message);
			}
		}
	}
}
