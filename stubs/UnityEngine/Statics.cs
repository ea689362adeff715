// Stands in for Unity: Time, Application, PlayerPrefs, Input, Screen and Debug, the attributes, and one type for
// each namespace that src/ only imports. What the host sets here it sets through the internal members.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		internal static float frameDelta;
		internal static float scale = 1f;
		internal static bool inFixed;
		internal static double levelLoad;

		internal static void Reset()
		{
			now = 0;
			frameDelta = 0;
			scale = 1f;
			inFixed = false;
			levelLoad = 0;
		}

		// Inside FixedUpdate this is the fixed step.
		public static float deltaTime { get { return inFixed ? Loop.FixedStep : frameDelta; } }
		public static float time { get { return (float)now; } }
		public static float timeSinceLevelLoad { get { return (float)(now - levelLoad); } }
		public static float timeScale
		{
			// Scripts can only set the scale here, while Unity also lets them read it.
			internal get { return scale; }
			set { scale = value; }
		}
	}

	public static class Application
	{
		internal static readonly List<string> urls = new List<string>();
		internal static bool quit;

		public static void LoadLevel(int index) { Loop.pendingLoad = index; }
		public static void LoadLevel(string name) { Loop.pendingLoad = name; }
		public static int loadedLevel { get { return Loop.loadedLevel; } }
		internal static string loadedLevelName { get { return Loop.loadedLevelName; } }
		public static int targetFrameRate { internal get; set; }

		/// <summary>
		/// This records and prints the address instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL(string url)
		{
			urls.Add(url);
			Console.WriteLine("OpenURL " + url);
		}

		/// <summary>
		/// This only sets a flag and prints, where Unity closes the player.
		/// </summary>
		public static void Quit()
		{
			quit = true;
			Console.WriteLine("Quit");
		}
	}

	// Typed int and float values; Save writes them to a plain file, read back when the prefs are first used.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string file;

		internal static string path
		{
			get { return file ?? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); }
			set
			{
				file = value;
				values = null;
			}
		}

		static Dictionary<string, object> Values()
		{
			if (values != null)
				return values;
			values = new Dictionary<string, object>();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					string[] parts = line.Split('\t');
					if (parts[1] == "int")
						values[parts[0]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
					else
						values[parts[0]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
				}
			return values;
		}

		internal static IEnumerable<KeyValuePair<string, object>> All() { return Values(); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return Values().TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}
		public static void SetInt(string key, int value) { Values()[key] = value; }

		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			object value;
			return Values().TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}
		public static void SetFloat(string key, float value) { Values()[key] = value; }

		public static void DeleteKey(string key) { Values().Remove(key); }
		public static void DeleteAll() { Values().Clear(); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values())
				lines.Add(pair.Key + "\t" + (pair.Value is int ? "int" : "float") + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			File.WriteAllLines(path, lines);
		}
	}

	// Keys by name: GetKeyDown and GetKeyUp hold for the frame after the host presses or releases a key.
	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>();
		static readonly HashSet<string> down = new HashSet<string>();
		static readonly HashSet<string> up = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static Touch[] touchList = new Touch[0];

		internal static void Reset()
		{
			held.Clear();
			down.Clear();
			up.Clear();
			axes.Clear();
			touchList = new Touch[0];
		}

		internal static void Press(string key)
		{
			held.Add(key);
			down.Add(key);
		}

		internal static void Release(string key)
		{
			held.Remove(key);
			up.Add(key);
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
		}

		/// <summary>
		/// An unknown key name gives false here, where Unity throws.
		/// </summary>
		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetKeyUp(string name) { return up.Contains(name); }
		/// <summary>
		/// This returns the value the host set, unsmoothed, or 0 for an axis never set; Unity reads
		/// its input settings and throws on an unknown axis.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0f;
		}
		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }
		public static int touchCount { get { return touchList.Length; } }
	}

	public enum TouchPhase
	{
		Began = 0,
		Ended = 3
	}

	public struct Touch
	{
		internal Touch(float x, float y, TouchPhase phase)
		{
			position = new Vector2(x, y);
			this.phase = phase;
		}

		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public struct Resolution
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
		public static Resolution currentResolution { get; internal set; }

		internal static void Set(int w, int h)
		{
			width = w;
			height = h;
			currentResolution = new Resolution { width = w, height = h };
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
		/// <summary>
		/// The context object is ignored.
		/// </summary>
		public static void LogError(object message, Object context) { Console.Error.WriteLine(message); }
		/// <summary>
		/// This draws nothing, unlike Unity, which draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height) { }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// This has none of Unity's members.
	/// </summary>
	public static class SceneManager { }
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object { }
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour { }
}
