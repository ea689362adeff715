// The host's side of the Unity stand-in, used by the example and the tests: it builds objects as the editor would,
// registers scene builders, steps frames, and delivers the trigger, collision and mouse-down messages that Unity's
// physics and input would send.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class UnityHost
	{
		// Forgets the scene, the registered builders, time, input and what was recorded; prefs come from prefsPath.
		public static void Reset(string prefsPath)
		{
			Loop.Reset();
			Input.Reset();
			Application.urls.Clear();
			Application.quit = false;
			Application.targetFrameRate = -1;
			AudioListener.volume = 1f;
			GUI.labels.Clear();
			Screen.Set(1280, 720);
			PlayerPrefs.path = prefsPath;
		}

		public static GameObject Create(string name, Transform parent = null, string tag = null)
		{
			GameObject go = Loop.Create(name, parent, false);
			if (tag != null)
				go.tag = tag;
			return go;
		}

		// An object kept out of the scene, as a prefab is, to be copied by Instantiate.
		public static GameObject Prefab(string name) { return Loop.Create(name, null, true); }

		// Adds a component; on an object built outside the loop its Awake waits for the next frame or the end of the load.
		public static T Add<T>(GameObject go) where T : Component { return (T)Loop.Add(go, typeof(T)); }

		// Creates an object holding one component, the way most of the editor's fields are filled.
		public static T Make<T>(string name, Transform parent = null) where T : Component { return Add<T>(Create(name, parent)); }

		// Fills each empty public field that holds a GameObject or one of Unity's components with a new object named
		// after the field, as the editor's references would be, and gives back the behaviour. The game's own
		// components are left for the host to give.
		public static T Fill<T>(T behaviour, Transform parent = null) where T : Component
		{
			foreach (FieldInfo f in behaviour.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(behaviour) != null || f.FieldType.Assembly != typeof(Component).Assembly)
					continue;
				if (f.FieldType == typeof(GameObject))
					f.SetValue(behaviour, Create(f.Name, parent));
				else if (typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType != typeof(Transform))
					f.SetValue(behaviour, Loop.Add(Create(f.Name, parent), f.FieldType));
				else if (f.FieldType == typeof(Transform))
					f.SetValue(behaviour, Create(f.Name, parent).transform);
			}
			return behaviour;
		}

		public static void Scene(string name, Action build) { Loop.scenesByName[name] = build; }

		public static void Scene(int index, string name, Action build)
		{
			Loop.sceneNames[index] = name;
			Scene(name, build);
		}

		// Loads a scene at once, as the player does with its first scene.
		public static void Load(string name) { Loop.LoadNow(name); }

		public static void Frame(float dt = 0.02f) { Loop.Frame(dt); }

		public static void Frames(int count, float dt = 0.02f)
		{
			for (int i = 0; i < count; i++)
				Loop.Frame(dt);
		}

		// Steps frames of dt until the given seconds of real time have passed.
		public static void Run(float seconds, float dt = 0.02f)
		{
			for (int i = (int)Math.Ceiling(seconds / dt - 1e-4); i > 0; i--)
				Loop.Frame(dt);
		}

		public static void TriggerEnter(GameObject a, GameObject b) { Loop.Trigger(a, b, true); }
		public static void TriggerExit(GameObject a, GameObject b) { Loop.Trigger(a, b, false); }

		public static void Collide(GameObject a, GameObject b, Vector3 relativeVelocity, Vector3 point, Vector3 normal)
		{
			Loop.Collide(a, b, true, relativeVelocity, point, normal);
		}

		public static void Separate(GameObject a, GameObject b) { Loop.Collide(a, b, false, new Vector3(), new Vector3(), new Vector3()); }

		public static void MouseDown(GameObject go) { Loop.MouseDown(go); }

		public static void Press(string key) { Input.Press(key); }
		public static void Release(string key) { Input.Release(key); }

		// The scenes loaded so far, by name (or build index where the index has no name).
		public static List<string> Loads { get { return Loop.loads; } }
		public static string SceneName { get { return Loop.loadedLevelName; } }
		public static List<string> Urls { get { return Application.urls; } }
		public static bool Quit { get { return Application.quit; } }
		// Exceptions thrown by the game's messages and coroutines, which Unity logs and goes on after.
		public static List<string> Errors { get { return Loop.errors; } }
		public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.All(); } }
	}
}
