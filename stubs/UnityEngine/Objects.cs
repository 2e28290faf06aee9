// Stand-in for Unity's scene objects: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform, RectTransform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string ownName;
		internal bool destroyed;

		public string name
		{
			get { return this is Component c ? c.gameObject.ownName : ownName; }
			set { if (this is Component c) c.gameObject.ownName = value; else ownName = value; }
		}

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override string ToString() { return name; }

		public static void Destroy(Object o) { if (o) Host.destroyQueue.Add(o); }
		public static void print(object message) { Debug.Log(message); }

		public static T Instantiate<T>(T original) where T : Object { return Host.Clone(original, null); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Host.Clone(original, go => { go.transform.position = position; go.transform.rotation = rotation; });
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Host.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public enum PrimitiveType { Cube }

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool asset;
		bool active = true;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			Attach(new Transform());
			Host.all.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Host.Sync(this);
		}

		internal Component Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type) == null) AddComponent(r.m_Type);
			bool ui = type == typeof(RectTransform) || type.Namespace == "UnityEngine.UI";
			if (ui && !(transform is RectTransform)) transform.BecomeRect();
			if (type == typeof(RectTransform) || type == typeof(Transform)) return transform;
			Component c = Attach((Component)Activator.CreateInstance(type, true));
			Host.Sync(this);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject g, bool includeInactive, List<T> found)
		{
			found.AddRange(g.components.OfType<T>());
			foreach (Transform child in g.transform.children)
				if (includeInactive || child.gameObject.activeSelf)
					Collect(child.gameObject, includeInactive, found);
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				Host.Send(c, methodName, value == null ? new object[0] : new[] { value });
		}

		// As Unity's: a name holding '/' is a path up the hierarchy ("Police2/RightHand"; a leading '/' means a root).
		public static GameObject Find(string name)
		{
			return Host.SceneObjects().FirstOrDefault(g => Matches(g.transform, name) && g.activeInHierarchy);
		}

		static bool Matches(Transform t, string path)
		{
			int slash = path.LastIndexOf('/');
			if (slash < 0) return t.name == path;
			return t.name == path.Substring(slash + 1) && (slash == 0 ? t.parent == null : t.parent != null && Matches(t.parent, path.Substring(0, slash)));
		}

		/// <summary>
		/// Adds only a BoxCollider and a MeshRenderer. Unity's primitive also gets a MeshFilter
		/// holding the cube mesh, which this stub does not have.
		/// </summary>
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject go = new GameObject(type.ToString());
			go.AddComponent<BoxCollider>();
			go.AddComponent<MeshRenderer>();
			return go;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return go.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set { if (isEnabled == value) return; isEnabled = value; Host.Sync(go); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, running, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitingOn;
		internal int yieldFrame;
		internal float yieldTime;
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
			}
			Host.Sync(go);
		}

		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		/// <summary>
		/// Get-only here, as is localEulerAngles. In Unity, both can also be set.
		/// </summary>
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
		}

		internal void BecomeRect()
		{
			RectTransform r = new RectTransform { localPosition = localPosition, localRotation = localRotation, localScale = localScale };
			r.go = go;
			r.parentTransform = parentTransform;
			r.children = children;
			foreach (Transform child in children) child.parentTransform = r;
			if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(this)] = r;
			go.components[0] = r;
		}
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);

		/// <summary>
		/// The corners are centred on the local origin and use sizeDelta as the full width and
		/// height, so a 100 by 100 rect gives (-50, -50, 0) to (50, 50, 0). Unity's corners come
		/// from the rect, which follows the pivot and anchors, so the two match only with a centred
		/// pivot and coinciding anchors.
		/// </summary>
		public void GetLocalCorners(Vector3[] corners)
		{
			float w = sizeDelta.x / 2, h = sizeDelta.y / 2;
			corners[0] = new Vector3(-w, -h, 0);
			corners[1] = new Vector3(-w, h, 0);
			corners[2] = new Vector3(w, h, 0);
			corners[3] = new Vector3(w, -h, 0);
		}
	}
}
