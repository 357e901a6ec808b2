// Stand-in for Unity's static services: Time, Screen and Input (set by the host), PlayerPrefs (in
// memory), Debug (to the console), Application, Resources, WaitForSeconds and HideInInspector.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, smoothDeltaTime, timeSinceLevelLoad;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public enum KeyCode { P }

	public static class Input
	{
		public static Vector3 mousePosition;
		public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return Held.Contains(key);
		}

		// Keys are held for one frame, so a held key is also a key just pressed.
		public static bool GetKeyDown(KeyCode key)
		{
			return Held.Contains(key);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static int GetInt(string key)
		{
			return prefs.ContainsKey(key) && prefs[key] is int ? (int)prefs[key] : 0;
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static string GetString(string key)
		{
			return prefs.ContainsKey(key) ? prefs[key] as string ?? "" : "";
		}

		public static bool HasKey(string key)
		{
			return prefs.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}

		public static void Save() { }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	public static class Application
	{
		// The host builds the scene at the end of the frame.
		public static void LoadLevelAsync(string name)
		{
			Host.level = name;
		}
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			return Host.Assets.ContainsKey(path) ? Host.Assets[path] as T : null;
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class HideInInspector : System.Attribute { }
}

namespace UnityEngine.Events { }

namespace UnityEngine.SocialPlatforms { }
