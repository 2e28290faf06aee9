// Stand-in for the Unity player: the host's API that runs frames, loads scenes and plays input and physics contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int building;
		internal static int pendingScene = -1;

		// Exceptions thrown by scripts: logged and passed over, as the Unity player does.
		public static List<Exception> Errors = new List<Exception>();

		public static void Register(int buildIndex, Action builder) { scenes[buildIndex] = builder; }

		// Runs the builder with Awake and OnEnable held back until it returns, as a scene load does.
		public static void Build(Action builder)
		{
			building++;
			try { builder(); }
			finally { building--; }
			if (building == 0)
				foreach (GameObject g in all.ToArray()) Sync(g);
		}

		public static void LoadScene(int buildIndex)
		{
			pendingScene = -1;
			foreach (GameObject g in SceneObjects().Where(g => g.transform.parent == null).ToArray()) DestroyNow(g);
			Build(scenes[buildIndex]);
		}

		// Takes an object out of the scene as an asset.
		public static GameObject Prefab(GameObject go)
		{
			go.asset = true;
			Sync(go);
			return go;
		}

		// A fresh player: clears the scene, assets, prefs, keywords, input and the clock.
		public static void Reset()
		{
			foreach (GameObject g in all.ToArray()) DestroyNow(g);
			all.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			Errors.Clear();
			pendingScene = -1;
			PlayerPrefs.DeleteAll();
			Shader.keywords.Clear();
			Input.down.Clear();
			Input.up.Clear();
			Time.time = 0;
			Time.frameCount = 0;
		}

		public static void KeepPrefs(string path) { PlayerPrefs.Keep(path); }

		public static void Press(KeyCode key) { Input.down[key] = Time.frameCount + 1; }
		public static void Release(KeyCode key) { Input.down.Remove(key); Input.up[key] = Time.frameCount + 1; }

		// A trigger contact: each side gets OnTriggerEnter (or OnTriggerExit) with the other's collider.
		public static void Touch(Collider a, Collider b, bool exit = false)
		{
			// Unity raises trigger messages only when one of the two colliders is a trigger and
			// one side has a Rigidbody; this stub checks neither, so any pair of enabled colliders
			// that are not set to ignore each other gets OnTriggerEnter or OnTriggerExit here.
			if (!a.enabled || !b.enabled || Physics.GetIgnoreCollision(a, b)) return;
			string message = exit ? "OnTriggerExit" : "OnTriggerEnter";
			Deliver(a.gameObject, message, b);
			Deliver(b.gameObject, message, a);
		}

		public static void Collide(Collider a, Collider b)
		{
			if (!a.enabled || !b.enabled || Physics.GetIgnoreCollision(a, b)) return;
			Deliver(a.gameObject, "OnCollisionEnter", new Collision(b));
			Deliver(b.gameObject, "OnCollisionEnter", new Collision(a));
		}

		static void Deliver(GameObject target, string message, object arg)
		{
			// Only running behaviours get the message here, whereas Unity also sends trigger and
			// collision messages to disabled behaviours on an active object.
			foreach (MonoBehaviour m in target.components.OfType<MonoBehaviour>().ToArray())
				if (m.running) Send(m, message, new[] { arg });
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++) Frame();
		}

		static void Frame()
		{
			Time.frameCount++;
			Time.time += Time.deltaTime;
			MonoBehaviour[] live = Behaviours();
			foreach (MonoBehaviour m in live)
				if (m.running && !m.started)
				{
					m.started = true;
					if (Send(m, "Start", new object[0]) is IEnumerator routine) StartCoroutine(m, routine);
				}
			foreach (MonoBehaviour m in live)
				if (m.running && m.started) Send(m, "Update", new object[0]);
			foreach (Coroutine c in coroutines.ToArray())
				if (Ready(c)) Step(c);
			foreach (MonoBehaviour m in live)
				if (m.running && m.started) Send(m, "LateUpdate", new object[0]);
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				if (o is GameObject g) DestroyNow(g);
				else if (o is Component c && !(c is Transform) && !c.destroyed) DestroyComponent(c);
			}
			if (pendingScene >= 0) LoadScene(pendingScene);
		}

		static MonoBehaviour[] Behaviours() { return SceneObjects().SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray(); }

		internal static IEnumerable<GameObject> SceneObjects()
		{
			return all.Where(g => !g.destroyed && !Root(g).asset);
		}

		static GameObject Root(GameObject g)
		{
			while (g.transform.parent != null) g = g.transform.parent.gameObject;
			return g;
		}

		// Brings each behaviour under go in line with its object's state: Awake once active, then OnEnable or OnDisable.
		internal static void Sync(GameObject go)
		{
			if (building > 0 || go.destroyed) return;
			bool inScene = !Root(go).asset, active = inScene && go.activeInHierarchy;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour m) || m.destroyed) continue;
				if (active && !m.awoken)
				{
					m.awoken = true;
					Send(m, "Awake", new object[0]);
				}
				bool run = active && m.enabled && !m.destroyed && go.activeInHierarchy;
				if (run == m.running) continue;
				m.running = run;
				if (!go.activeInHierarchy) coroutines.RemoveAll(r => r.owner == m);
				Send(m, run ? "OnEnable" : "OnDisable", new object[0]);
			}
			foreach (Transform child in go.transform.children.ToArray()) Sync(child.gameObject);
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			foreach (Component c in go.components.ToArray()) DestroyComponent(c);
			go.destroyed = true;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			all.Remove(go);
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour m)
			{
				if (m.running) { m.running = false; Send(m, "OnDisable", new object[0]); }
				if (m.awoken) Send(m, "OnDestroy", new object[0]);
				coroutines.RemoveAll(r => r.owner == m);
			}
			c.destroyed = true;
			if (!(c is Transform)) c.gameObject.components.Remove(c);
		}

		// Calls a message by name, private and inherited ones too; an exception is logged and passed over.
		internal static object Send(Component target, string name, object[] args)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length <= 1);
				methods[(type, name)] = method;
			}
			if (method == null) return null;
			try { return method.Invoke(target, method.GetParameters().Length == 0 ? new object[0] : args.Length == 0 ? new object[] { null } : args); }
			catch (TargetInvocationException e)
			{
				Errors.Add(e.InnerException);
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + type.Name + "." + name);
				return null;
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static bool Ready(Coroutine c)
		{
			if (!coroutines.Contains(c) || !c.owner || !c.owner.gameObject.activeInHierarchy) return false;
			if (c.waitingOn is WaitForSeconds w) return Time.time >= c.yieldTime + w.seconds;
			if (c.waitingOn is Coroutine inner) return !coroutines.Contains(inner);
			PropertyInfo isDone = c.waitingOn?.GetType().GetProperty("isDone");
			if (isDone != null) return (bool)isDone.GetValue(c.waitingOn);
			return Time.frameCount > c.yieldFrame;
		}

		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e)
			{
				Errors.Add(e);
				Debug.Log(e.GetType().Name + ": " + e.Message + " in a coroutine of " + c.owner.GetType().Name);
				more = false;
			}
			if (!more) { coroutines.Remove(c); return; }
			c.waitingOn = c.routine.Current;
			c.yieldFrame = Time.frameCount;
			c.yieldTime = Time.time;
		}

		// Copies the whole hierarchy with its components' public fields; references inside it point at the copies.
		internal static T Clone<T>(T original, Action<GameObject> place) where T : Object
		{
			GameObject source = original is Component oc ? oc.gameObject : (GameObject)(Object)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy;
			building++;
			try
			{
				copy = CopyTree(source, map);
				copy.name = source.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map.ToArray())
					if (pair.Key is Component from && !(from is Transform))
					{
						// Only public fields are copied here, whereas Unity's Instantiate also
						// copies private fields marked SerializeField and gives NonSerialized
						// fields their initial values. A field holding a plain class object keeps
						// pointing at the same instance through Remap, whereas Unity gives the
						// copy its own serialized copy of that object.
						foreach (FieldInfo f in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
							if (!f.IsInitOnly) f.SetValue(pair.Value, Remap(f.GetValue(from), map));
						if (from is Behaviour b) ((Behaviour)pair.Value).enabled = b.enabled;
					}
				place?.Invoke(copy);
			}
			finally { building--; }
			Sync(copy);
			return (T)map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			if (source.transform is RectTransform r) { copy.transform.BecomeRect(); ((RectTransform)copy.transform).sizeDelta = r.sizeDelta; }
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			if (!source.activeSelf) copy.SetActive(false);
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Skip(1))
				map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (value is Array a)
			{
				if (a.GetType().GetElementType().IsValueType) return a.Clone();
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}
}
