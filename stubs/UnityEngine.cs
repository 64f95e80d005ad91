// A stand-in for the Unity engine: writes out what a player would see and hear.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class Object
{
	public static implicit operator bool(Object exists)
	{
		// Only a null check here; Unity also treats a destroyed object as false.
		return exists != null;
	}
}

public class GameObject : Object
{
	public string name;
	public List<Component> components = new();

	public T AddComponent<T>() where T : Component, new()
	{
		var component = new T { gameObject = this };
		components.Add(component);
		return component;
	}

	public Component GetComponent(Type type)
	{
		return components.Find(type.IsInstanceOfType);
	}
}

public class Component : Object
{
	public GameObject gameObject;

	public Component GetComponent(Type type)
	{
		return gameObject.GetComponent(type);
	}

	public T GetComponent<T>() where T : Component
	{
		return (T) GetComponent(typeof(T));
	}
}

public class MonoBehaviour : Component
{
	public static List<MonoBehaviour> scripts = new();
	public static List<IEnumerator> routines = new();

	public MonoBehaviour()
	{
		scripts.Add(this);
	}

	public void StartCoroutine(IEnumerator routine)
	{
		// Runs the first step at once as Unity does, but returns nothing where Unity returns a
		// Coroutine.
		if (routine.MoveNext())
			routines.Add(routine);
	}
}

public static class Time
{
	public static float time;
}

public static class Debug
{
	public static void Log(object message)
	{
		Console.WriteLine(message);
	}
}

public class AudioClip(string name, float length)
{
	public string name = name;
	public float length = length;
}

public class AudioSource : Component
{
	public bool playOnAwake;
	public AudioClip clip;
	private float endTime;

	public bool isPlaying => Time.time < endTime;

	public void Play()
	{
		Console.WriteLine(gameObject.name + " plays " + clip.name);
		endTime = Time.time + clip.length;
	}

	public void Stop()
	{
		Console.WriteLine(gameObject.name + " stops");
		endTime = 0;
	}
}

public class GUISkin
{
}

public record struct Rect(float x, float y, float width, float height);

public static class GUI
{
	public static GUISkin skin;
	public static string pointer;

	public static bool Button(Rect position, string text)
	{
		Console.WriteLine("[" + text + "] " + position);
		// Pressed means the text equals GUI.pointer, not a mouse click as in Unity.
		return text == pointer;
	}

	public static bool RepeatButton(Rect position, string text)
	{
		return Button(position, text);
	}
}

public static class Screen
{
	public static int width = 800, height = 600;
}

public class AddComponentMenu : Attribute
{
	public AddComponentMenu(string menuName)
	{
	}
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute
{
	public RequireComponent(Type type)
	{
	}
}
