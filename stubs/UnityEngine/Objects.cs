// Stands in for Unity: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform, joined to the
// frame loop in Loop.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public string name
		{
			get { Component c = this as Component; return c != null ? c.gameObject.name : objectName; }
			internal set { objectName = value; }
		}

		public static void Destroy(Object obj) { Loop.Destroy(obj); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Loop.Instantiate(original); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Loop.Instantiate(original);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform tr;
		internal bool activeSelf = true;
		internal bool isAsset;

		/// <summary>
		/// The setter is internal in this stub, where Unity lets scripts assign a tag.
		/// </summary>
		public string tag { get; internal set; }

		/// <summary>
		/// This constructor is internal, so only the host can create objects, where Unity's
		/// GameObject constructors are public.
		/// </summary>
		internal GameObject(string name)
		{
			this.name = name;
			tag = "Untagged";
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }

		/// <summary>
		/// This is internal here, while Unity lets scripts read activeInHierarchy.
		/// </summary>
		internal bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); }
		}

		// A plain name finds the first active object of that name; "/a/b/c" follows the path from a root object.
		public static GameObject Find(string name)
		{
			if (name.StartsWith("/"))
			{
				string[] parts = name.Substring(1).Split('/');
				foreach (GameObject root in Loop.Objects())
				{
					if (root.tr.parent != null || root.name != parts[0])
						continue;
					Transform at = root.tr;
					for (int i = 1; at != null && i < parts.Length; i++)
						at = at.children.Find(c => c.gameObject.name == parts[i]);
					if (at != null && at.gameObject.activeInHierarchy)
						return at.gameObject;
				}
				return null;
			}
			foreach (GameObject go in Loop.Objects())
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			if (value)
				Loop.Activated(this);
			else
				Loop.Deactivated(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.tr; } }
		public string tag { get { return go.tag; } }

		public T GetComponent<T>()
		{
			if (this is Collider && this is T)
				return (T)(object)this;
			return go.GetComponent<T>();
		}

		public Component GetComponent(Type type) { return go.GetComponent(type); }

		public bool CompareTag(string tag) { return go.tag == tag; }

		internal Component ShallowCopy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Loop.StartCoroutine(this, routine); }

		public void StopCoroutine(IEnumerator routine) { Loop.StopCoroutine(routine); }
	}

	// Keeps local position and rotation; the world values follow from the parents. Scale is always one.
	public class Transform : Component
	{
		internal Vector3 localPos;
		internal Quaternion localRot = Quaternion.identity;
		internal Transform parent;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>
		/// This keeps the local position and rotation, so the world pose moves with the new parent;
		/// Unity's public SetParent keeps the world pose by default.
		/// </summary>
		internal void SetParent(Transform newParent)
		{
			if (parent != null)
				parent.children.Remove(this);
			parent = newParent;
			if (parent != null)
				parent.children.Add(this);
		}

		public Vector3 position
		{
			get { return parent == null ? localPos : parent.position + parent.rotation * localPos; }
			set { localPos = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Vector3 localPosition
		{
			get { return localPos; }
			set { localPos = value; }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRot : parent.rotation * localRot; }
			set { localRot = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Quaternion localRotation
		{
			// The getter is internal here, while Unity lets scripts read localRotation.
			internal get { return localRot; }
			set { localRot = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRot.eulerAngles; }
			set { localRot = Quaternion.Euler(value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 InverseTransformPoint(Vector3 point) { return Quaternion.Inverse(rotation) * (point - position); }

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }

		// Turns about an axis given in the transform's own frame.
		public void Rotate(Vector3 axis, float angle) { localRot = localRot * Quaternion.AngleAxis(angle, axis); }
	}
}
