// Stand-in for Unity's components, assets and services: rendering and physics parts hold state only (no renderer, no physics engine).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class Texture : Object { }
	public class Sprite : Object { }

	public class Material : Object
	{
		Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Texture mainTexture;

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public void SetColor(string property, Color value) { colors[property] = value; }
		public Color GetColor(string property) { return colors.TryGetValue(property, out Color c) ? c : Color.white; }
		public void SetVector(string property, Vector4 value) { vectors[property] = value; }
		public Vector4 GetVector(string property) { return vectors.TryGetValue(property, out Vector4 v) ? v : new Vector4(); }
	}

	public static class Shader
	{
		internal static HashSet<string> keywords = new HashSet<string>();
		public static void EnableKeyword(string keyword) { keywords.Add(keyword); }
		public static void DisableKeyword(string keyword) { keywords.Remove(keyword); }
		public static bool IsKeywordEnabled(string keyword) { return keywords.Contains(keyword); }
	}

	public class Light : Behaviour
	{
		public float spotAngle = 30f;
		public float intensity = 1f;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Returns the first enabled camera in the scene, whatever its tag. Unity's Camera.main
		/// considers only cameras tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled); } }
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class SphereCollider : Collider { public float radius = 0.5f; }
	public class BoxCollider : Collider { public Vector3 size = Vector3.one; }
	public class WheelCollider : Collider { public float suspensionDistance = 0.3f; }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		public Vector3 inertiaTensor = Vector3.one;
	}

	public class Collision
	{
		public Collision(Collider other) { collider = other; }
		public Collider collider { get; }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

		public static void IgnoreCollision(Collider a, Collider b, bool ignore = true)
		{
			if (ignore) { ignored.Add((a, b)); ignored.Add((b, a)); }
			else { ignored.Remove((a, b)); ignored.Remove((b, a)); }
		}

		public static bool GetIgnoreCollision(Collider a, Collider b) { return ignored.Contains((a, b)); }
	}

	public enum KeyCode
	{
		/// <summary>
		/// A small subset whose numbers differ from Unity's. A is 1 here, but 97 in Unity, where
		/// Escape is 27, so casts to int do not match.
		/// </summary>
		None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Escape
	}

	public static class Input
	{
		// Frame numbers at which the host pressed or released each key.
		internal static Dictionary<KeyCode, int> down = new Dictionary<KeyCode, int>(), up = new Dictionary<KeyCode, int>();
		public static bool GetKeyDown(KeyCode key) { return down.TryGetValue(key, out int f) && f == Time.frameCount; }
		public static bool GetKeyUp(KeyCode key) { return up.TryGetValue(key, out int f) && f == Time.frameCount; }
		public static bool GetKeyDown(string name) { return GetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), name, true)); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> store = new Dictionary<string, object>();
		static string file;

		public static int GetInt(string key, int defaultValue = 0) { return store.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		/// <summary>
		/// Each setter writes the whole store to the kept file straight away. Unity writes on quit
		/// or on a public PlayerPrefs.Save call, which this stub does not expose.
		/// </summary>
		public static void SetInt(string key, int value) { store[key] = value; Save(); }
		public static float GetFloat(string key, float defaultValue = 0f) { return store.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static void SetFloat(string key, float value) { store[key] = value; Save(); }
		public static void DeleteAll() { store.Clear(); Save(); }

		// The host names a file that keeps the store between launches, as Unity does; one line a key.
		internal static void Keep(string path)
		{
			file = path;
			if (File.Exists(path))
				foreach (string[] line in File.ReadAllLines(path).Select(l => l.Split('\t')))
					store[line[0]] = line[1] == "int" ? int.Parse(line[2], CultureInfo.InvariantCulture) : (object)float.Parse(line[2], CultureInfo.InvariantCulture);
		}

		static void Save()
		{
			if (file != null)
				File.WriteAllLines(file, store.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + ((IFormattable)p.Value).ToString(null, CultureInfo.InvariantCulture)));
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		// The host sets this; the player starts offline so that nothing reaches the network unasked.
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.NotReachable;
		public static AsyncOperation LoadLevelAsync(int index) { return SceneManagement.SceneManager.LoadSceneAsync(index); }
		// The browser stand-in: prints the address it would open.
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public class AsyncOperation
	{
		internal int readyFrame;
		public bool isDone { get { return Time.frameCount >= readyFrame; } }
	}

	public class ResourceRequest : AsyncOperation
	{
	}

	public static class Resources
	{
		/// <summary>
		/// Loads nothing. The request only reports done on the next frame and has no asset, whereas
		/// Unity's ResourceRequest returns the loaded asset.
		/// </summary>
		public static ResourceRequest LoadAsync(string path) { return new ResourceRequest { readyFrame = Time.frameCount + 1 }; }
	}

	// A real HTTP GET; HttpClient honours http_proxy. Each request has its own client, which reads HttpClient.DefaultProxy as it is then.
	public class WWW
	{
		Task<string> request;

		public WWW(string url) { request = Get(url); }
		static async Task<string> Get(string url) { using (HttpClient client = new HttpClient()) return await client.GetStringAsync(url); }
		public bool isDone { get { return request.IsCompleted; } }
		public string error { get { return request.IsFaulted ? request.Exception.InnerException.Message : null; } }
		public string text { get { return request.IsCompletedSuccessfully ? request.Result : ""; } }
		public string data { get { return text; } }
	}

	// Stand-in for the Android device's Java bridge; it knows java.util.Locale only, answered from the process's culture.
	public class AndroidJavaObject : IDisposable
	{
		protected CultureInfo culture;
		public AndroidJavaObject(CultureInfo culture = null) { this.culture = culture; }

		public T Call<T>(string method, params object[] args)
		{
			string[] parts = culture.Name.Split('-');
			object result = method == "getLanguage" ? parts[0] : method == "getCountry" && parts.Length > 1 ? parts[parts.Length - 1] : "";
			return (T)result;
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		string className;
		public AndroidJavaClass(string className) { this.className = className; }

		public T CallStatic<T>(string method, params object[] args)
		{
			object result = className == "java.util.Locale" && method == "getDefault" ? new AndroidJavaObject(CultureInfo.CurrentCulture) : null;
			return (T)result;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : Attribute { }
	public class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type;
		public RequireComponent(Type type) { m_Type = type; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The current scene goes at the end of the frame and the builder registered for buildIndex lays out the next.
		public static AsyncOperation LoadSceneAsync(int buildIndex)
		{
			Host.pendingScene = buildIndex;
			return new AsyncOperation { readyFrame = Time.frameCount + 1 };
		}
	}
}
