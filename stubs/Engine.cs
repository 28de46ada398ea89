// Stand-in for Unity's engine statics (time, screen, input, levels, saved values, chance, ground, lighting).
// The console host sets what the engine would: the time step, the screen size, the buttons, keys and click.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; set; }
	}

	public static class Screen
	{
		public static int width { get; set; }
		public static int height { get; set; }
		public static bool lockCursor { get; set; }
		public static bool showCursor { get; set; }
	}

	public enum KeyCode
	{
		Backspace = 8,
		Escape = 27
	}

	public static class Input
	{
		// held until released
		public static readonly HashSet<string> buttonsHeld = new HashSet<string>();
		// pressed in this frame
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static bool GetButton(string buttonName)
		{
			return buttonsHeld.Contains(buttonName);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}
	}

	public static class Application
	{
		// what happened: sounds started, ad requests, levels loaded, quit
		public static readonly List<string> events = new List<string>();
		public static string levelToLoad;
		public static bool quitting;

		public static void LoadLevel(string name)
		{
			if(levelToLoad == null) events.Add("load " + name);
			levelToLoad = name;
		}

		public static void Quit()
		{
			if(!quitting) events.Add("quit");
			quitting = true;
		}
	}

	// in memory for the run
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		static readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public static int GetInt(string key)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static float GetFloat(string key)
		{
			float value;
			return floats.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetFloat(string key, float value)
		{
			floats[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
			floats.Clear();
		}
	}

	public static class Random
	{
		static readonly System.Random chance = new System.Random();

		// the upper bound left out
		public static int Range(int min, int max)
		{
			return max <= min ? min : chance.Next(min, max);
		}

		// both bounds in
		public static float Range(float min, float max)
		{
			return min + (max - min) * (chance.Next(16777217) / 16777216f);
		}
	}

	public struct RaycastHit
	{
		public float distance;
	}

	// the ground is flat, at height 0
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float m = direction.magnitude;
			if(m == 0 || direction.y * origin.y >= 0) return false;
			hitInfo.distance = -origin.y / (direction.y / m);
			return hitInfo.distance <= maxDistance;
		}
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; }
		public static Material skybox { get; set; }
	}
}
