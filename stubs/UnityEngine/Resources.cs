// Stand-in for the Unity engine: assets loaded from the Resources folder, the GUI, settings, screen and maths.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class GUITexture : Behaviour { public Texture texture; }
	public class Renderer : Behaviour { }
	public class Camera : Behaviour { }

	public static class Resources
	{
		public static Object Load(string path)
		{
			// Looks in a Resources folder beside the program, trying .png before .wav, rather than
			// in built assets as Unity does.
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".png"))
				return new Texture2D { name = Path.GetFileName(path) };
			if (File.Exists(file + ".wav"))
				return new AudioClip(file + ".wav") { name = Path.GetFileName(path) };
			return null;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> prefs = new Dictionary<string, string>();
		public static string GetString(string key, string defaultValue) { return prefs.TryGetValue(key, out string value) ? value : defaultValue; }
		/// <summary>
		/// Prefs live only in memory and vanish with the process, unlike Unity, which keeps them
		/// between runs.
		/// </summary>
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	public static class Screen
	{
		public static int width, height;
		public static ScreenOrientation orientation;
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
