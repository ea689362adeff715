// Stands in for Unity: the player loop. Per frame: Awake and Start where due, the fixed steps (FixedUpdate, physics,
// then that step's trigger and collision messages), mouse messages, Update, the coroutines that are due, OnGUI,
// then the destroys and the scene load asked for during the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Loop
	{
		/// <summary>
		/// This is fixed at 0.02 s here. In Unity the step is Time.fixedDeltaTime, which defaults
		/// to 0.02 but can be changed.
		/// </summary>
		internal const float FixedStep = 0.02f;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> running = new List<Coroutine>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Contact> triggers = new List<Contact>();
		static readonly List<Contact> collisions = new List<Contact>();
		static readonly List<GameObject> mouseDowns = new List<GameObject>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		internal static readonly Dictionary<string, Action> scenesByName = new Dictionary<string, Action>();
		internal static readonly Dictionary<int, string> sceneNames = new Dictionary<int, string>();
		internal static readonly List<string> errors = new List<string>();
		internal static readonly List<string> loads = new List<string>();
		internal static object pendingLoad;
		internal static int loadedLevel = -1;
		internal static string loadedLevelName = "";
		static bool inLoop;
		static int frame;
		static double fixedTime;

		// A trigger pair that stays until it is told to part, or a collision that is delivered once.
		class Contact
		{
			internal GameObject a;
			internal GameObject b;
			internal bool entered;
			internal bool parting;
			internal Vector3 velocity;
			internal Vector3 point;
			internal Vector3 normal;
		}

		internal static List<GameObject> Objects() { return objects; }

		internal static void Reset()
		{
			foreach (GameObject go in objects)
				go.destroyed = true;
			objects.Clear();
			running.Clear();
			destroyQueue.Clear();
			triggers.Clear();
			collisions.Clear();
			mouseDowns.Clear();
			scenesByName.Clear();
			sceneNames.Clear();
			errors.Clear();
			loads.Clear();
			pendingLoad = null;
			loadedLevel = -1;
			loadedLevelName = "";
			frame = 0;
			fixedTime = 0;
			Time.Reset();
		}

		internal static GameObject Create(string name, Transform parent, bool asset)
		{
			GameObject go = new GameObject(name);
			go.isAsset = asset;
			Transform t = new Transform();
			t.go = go;
			go.tr = t;
			go.components.Add(t);
			t.SetParent(parent);
			if (!asset)
				objects.Add(go);
			return go;
		}

		internal static Component Add(GameObject go, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = go;
			go.components.Add(c);
			if (inLoop && !go.isAsset && go.activeInHierarchy)
				AwakeIn(go);
			return c;
		}

		internal static void Activated(GameObject go)
		{
			if (inLoop && !go.isAsset)
				AwakeIn(go);
		}

		internal static void Deactivated(GameObject go)
		{
			StopWhere(c => !c.owner.go.activeInHierarchy);
		}

		static void AwakeIn(GameObject go)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.awoken && !b.destroyed)
				{
					b.awoken = true;
					// Only Awake is sent at this point. Unity follows Awake with OnEnable for an
					// enabled behaviour, and this loop sends none here.
					Send(b, "Awake");
				}
			}
			foreach (Transform child in go.tr.children.ToArray())
				AwakeIn(child.gameObject);
		}

		static void AwakeAll()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.tr.parent == null)
					AwakeIn(go);
		}

		// Calls the named message if the behaviour's class declares it, public or private.
		internal static void Send(MonoBehaviour b, string message, params object[] args)
		{
			Type type = b.GetType();
			string key = type.FullName + "." + message + "/" + args.Length;
			MethodInfo m;
			if (!messages.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == message && candidate.GetParameters().Length == args.Length)
							m = candidate;
				messages[key] = m;
			}
			if (m == null)
				return;
			try
			{
				IEnumerator routine = m.Invoke(b, args) as IEnumerator;
				if (routine != null)
					StartCoroutine(b, routine);
			}
			catch (TargetInvocationException e)
			{
				Error(e.InnerException);
			}
		}

		internal static void Error(Exception e)
		{
			errors.Add(e.ToString());
			Console.Error.WriteLine(e);
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour)
							list.Add((MonoBehaviour)c);
			return list;
		}

		// Start runs once, before a behaviour's first FixedUpdate or Update; a null message runs only the Starts due.
		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Live())
			{
				if (b.destroyed || !b.enabled || !b.awoken || !b.go.activeInHierarchy)
					continue;
				if (!b.started)
				{
					b.started = true;
					Send(b, "Start");
					if (b.destroyed || !b.enabled || !b.go.activeInHierarchy)
						continue;
				}
				if (message != null)
					Send(b, message);
			}
		}

		// Trigger, collision and mouse messages reach disabled behaviours too, as in Unity.
		static void SendToObject(GameObject go, string message, params object[] args)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					Send((MonoBehaviour)c, message, args);
		}

		internal static void Frame(float dt)
		{
			inLoop = true;
			try
			{
				AwakeAll();
				Broadcast(null);
				float scaled = dt * Time.scale;
				Time.now += scaled;
				Time.frameDelta = scaled;
				// As many fixed steps run as the elapsed time allows, with no cap. Unity limits
				// this catch-up through Time.maximumDeltaTime.
				while (fixedTime + FixedStep <= Time.now + 1e-6)
				{
					fixedTime += FixedStep;
					FixedFrame();
				}
				foreach (GameObject go in mouseDowns.ToArray())
					SendToObject(go, "OnMouseDown");
				mouseDowns.Clear();
				// No LateUpdate follows Update in this loop. Unity sends LateUpdate each frame
				// after Update and the coroutines that resume on it.
				Broadcast("Update");
				RunCoroutines();
				GUI.labels.Clear();
				Broadcast("OnGUI");
				DoDestroys();
				DoLoad();
				Input.EndFrame();
				frame++;
			}
			finally
			{
				inLoop = false;
			}
		}

		static void FixedFrame()
		{
			Time.inFixed = true;
			Broadcast("FixedUpdate");
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Rigidbody)
							((Rigidbody)c).Step(FixedStep);
			foreach (Contact t in triggers.ToArray())
			{
				if (!t.a.activeInHierarchy || !t.b.activeInHierarchy)
				{
					triggers.Remove(t);
					continue;
				}
				string message = !t.entered ? "OnTriggerEnter" : t.parting ? "OnTriggerExit" : "OnTriggerStay";
				if (t.entered && t.parting)
					triggers.Remove(t);
				t.entered = true;
				SendToObject(t.a, message, t.b.GetComponent<Collider>());
				SendToObject(t.b, message, t.a.GetComponent<Collider>());
			}
			foreach (Contact c in collisions.ToArray())
			{
				// Only Enter and Exit are sent for collisions. Unity also sends OnCollisionStay
				// for each step in which a contact lasts.
				string message = c.parting ? "OnCollisionExit" : "OnCollisionEnter";
				SendToObject(c.a, message, new Collision(c.b.tr, c.velocity, c.point, c.normal));
				SendToObject(c.b, message, new Collision(c.a.tr, -c.velocity, c.point, -c.normal));
			}
			collisions.Clear();
			Time.inFixed = false;
		}

		internal static void Trigger(GameObject a, GameObject b, bool enter)
		{
			Contact pair = triggers.Find(t => (t.a == a && t.b == b) || (t.a == b && t.b == a));
			if (enter && pair == null)
				triggers.Add(new Contact { a = a, b = b });
			else if (!enter && pair != null)
				pair.parting = true;
		}

		internal static void Collide(GameObject a, GameObject b, bool enter, Vector3 velocity, Vector3 point, Vector3 normal)
		{
			collisions.Add(new Contact { a = a, b = b, parting = !enter, velocity = velocity, point = point, normal = normal });
		}

		internal static void MouseDown(GameObject go) { mouseDowns.Add(go); }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.go.activeInHierarchy || owner.destroyed)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.routine = routine;
			running.Add(c);
			Resume(c);
			return c;
		}

		internal static void StopCoroutine(IEnumerator routine) { StopWhere(c => c.routine == routine); }

		static void StopWhere(Predicate<Coroutine> match)
		{
			foreach (Coroutine c in running.ToArray())
				if (match(c))
				{
					c.done = true;
					running.Remove(c);
				}
		}

		static void Resume(Coroutine c)
		{
			c.frame = frame;
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Error(e);
				more = false;
			}
			if (!more)
			{
				c.done = true;
				running.Remove(c);
				return;
			}
			object current = c.routine.Current;
			c.waitingOn = current as Coroutine;
			WaitForSeconds wait = current as WaitForSeconds;
			c.resumeAt = Time.now + (wait != null ? wait.seconds : 0);
		}

		// An outer coroutine goes on in the same frame that its inner one ends.
		static void RunCoroutines()
		{
			bool progressed = true;
			while (progressed)
			{
				progressed = false;
				foreach (Coroutine c in running.ToArray())
				{
					if (c.done)
						continue;
					bool due = c.waitingOn != null ? c.waitingOn.done : c.frame < frame && Time.now >= c.resumeAt - 1e-5;
					if (due)
					{
						Resume(c);
						progressed = true;
					}
				}
			}
		}

		internal static void Destroy(Object obj)
		{
			if (obj != null)
				destroyQueue.Add(obj);
		}

		static void DoDestroys()
		{
			// Objects and components removed here get no OnDisable or OnDestroy message. Unity
			// sends both before it removes them.
			foreach (Object obj in destroyQueue.ToArray())
			{
				GameObject go = obj as GameObject;
				if (go != null)
				{
					go.tr.SetParent(null);
					DestroyTree(go);
				}
				else if (obj is Component && !(obj is Transform))
				{
					Component c = (Component)obj;
					c.destroyed = true;
					c.go.components.Remove(c);
				}
			}
			destroyQueue.Clear();
			StopWhere(c => c.owner.destroyed);
		}

		static void DestroyTree(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (Transform child in go.tr.children)
				DestroyTree(child.gameObject);
		}

		static void DoLoad()
		{
			if (pendingLoad == null)
				return;
			object target = pendingLoad;
			pendingLoad = null;
			LoadNow(target);
		}

		// Destroys the scene's objects and builds the scene registered for the name or build index, outside the loop
		// so that the builder can fill the fields before Awake.
		internal static void LoadNow(object target)
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			objects.Clear();
			running.Clear();
			triggers.Clear();
			collisions.Clear();
			mouseDowns.Clear();
			destroyQueue.Clear();
			if (target is int)
			{
				loadedLevel = (int)target;
				if (!sceneNames.TryGetValue(loadedLevel, out loadedLevelName))
					loadedLevelName = "";
			}
			else
			{
				loadedLevelName = (string)target;
				loadedLevel = -1;
				foreach (KeyValuePair<int, string> scene in sceneNames)
					if (scene.Value == loadedLevelName)
						loadedLevel = scene.Key;
			}
			loads.Add(loadedLevelName != "" ? loadedLevelName : loadedLevel.ToString());
			Time.levelLoad = Time.now;
			bool wasInLoop = inLoop;
			inLoop = false;
			Action build;
			if (scenesByName.TryGetValue(loadedLevelName, out build))
				build();
			inLoop = wasInLoop;
			AwakeAll();
		}

		internal static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Value is Component && !(pair.Value is Transform))
					Remap((Component)pair.Value, map);
			// Outside a frame, Awake waits for the next Frame's AwakeAll. Unity calls Awake inside
			// Instantiate for an active copy.
			if (inLoop)
				AwakeIn(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = Create(source.name, parent, false);
			go.tag = source.tag;
			go.activeSelf = source.activeSelf;
			go.tr.localPos = source.tr.localPos;
			go.tr.localRot = source.tr.localRot;
			map[source] = go;
			map[source.tr] = go.tr;
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				Component copy = c.ShallowCopy();
				copy.go = go;
				copy.destroyed = false;
				MonoBehaviour b = copy as MonoBehaviour;
				if (b != null)
				{
					b.awoken = false;
					b.started = false;
				}
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.tr.children)
				CopyTree(child.gameObject, go.tr, map);
			return go;
		}

		// Fields that point into the copied hierarchy point at the copies, as in Unity.
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					Object target;
					if (value is Object && map.TryGetValue((Object)value, out target))
						f.SetValue(c, target);
					else if (value is Object[] && f.FieldType.IsArray)
					{
						Array items = (Array)((Array)value).Clone();
						for (int i = 0; i < items.Length; i++)
						{
							Object item = items.GetValue(i) as Object;
							if (item != null && map.TryGetValue(item, out target))
								items.SetValue(target, i);
						}
						f.SetValue(c, items);
					}
				}
		}
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal Coroutine waitingOn;
		internal double resumeAt;
		internal int frame;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
