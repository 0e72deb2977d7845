// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI), which can't be had here: a flat
// list of live objects as the loaded scene, frames that call Start and Update by name, messages,
// prefs in memory and held keys. No rendering, physics or sound; only what the game's scripts call,
// plus what the start needs to play Unity's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {
	public class Object {
		public string name;

		// Unity's `if (obj)`.
		public static implicit operator bool(Object o) { return o is not null; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var from = (GameObject)original;
			var copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
			copy.SetActive(from.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in from.components.Where(c => c is not Transform)) {
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public static void print(object message) { Debug.Log(message); }

		// Calls a method of the script by name, as Unity does; false when there is none.
		internal bool Call(string method, object value = null)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
			return m != null;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public GameObject gameObject { get { return this; } }

		// A new object is put into the loaded scene.
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Application.scene.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public void SendMessage(string method, object value = null)
		{
			bool got = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToArray())
				got |= b.Call(method, value);
			if (!got)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			return Application.scene.FirstOrDefault(o => o.activeSelf && o.name == name);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public void LookAt(Transform target)
		{
			float x = target.position.x - position.x, y = target.position.y - position.y, z = target.position.z - position.z;
			rotation = Quaternion.Euler(-MathF.Atan2(y, MathF.Sqrt(x * x + z * z)) * Mathf.Rad2Deg, MathF.Atan2(x, z) * Mathf.Rad2Deg, 0);
		}

		public void Rotate(Vector3 eulers)
		{
			rotation = new Quaternion(rotation.q * Quaternion.Euler(eulers.x, eulers.y, eulers.z).q);
		}
	}

	public class Collider : Component {
	}

	public class AudioSource : Component {
		public float volume = 1;

		// There is no sound device here.
		public void Play() { }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 up = new Vector3(0, 1, 0);

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator *(Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }

		public override string ToString() { return "(" + Mathf.Round1(x) + ", " + Mathf.Round1(y) + ", " + Mathf.Round1(z) + ")"; }
	}

	public struct Quaternion {
		internal N.Quaternion q;
		public static readonly Quaternion identity = new Quaternion(N.Quaternion.Identity);

		internal Quaternion(N.Quaternion q) { this.q = q; }

		// Unity's order: z, then x, then y, in degrees.
		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y / Mathf.Rad2Deg, x / Mathf.Rad2Deg, z / Mathf.Rad2Deg));
		}

		// Degrees from 0 to 360, as Unity gives them.
		public Vector3 eulerAngles {
			get {
				float x = MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1));
				float y = MathF.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y));
				float z = MathF.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z));
				return new Vector3(Degrees(x), Degrees(y), Degrees(z));
			}
		}

		static float Degrees(float radians) { return (radians * Mathf.Rad2Deg % 360 + 360) % 360; }
	}

	public static class Mathf {
		public const float Rad2Deg = 180 / MathF.PI;

		public static float Floor(float f) { return MathF.Floor(f); }

		// Halves round to even, as in Unity.
		public static int RoundToInt(float f) { return (int)MathF.Round(f, MidpointRounding.ToEven); }

		internal static string Round1(float f) { return (MathF.Round(f, 1) + 0f).ToString(System.Globalization.CultureInfo.InvariantCulture); }
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return saved.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { saved[key] = value; }
		public static float GetFloat(string key, float defaultValue = 0) { return saved.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
		public static void SetFloat(string key, float value) { saved[key] = value; }
		public static void Save() { }
		public static void DeleteAll() { saved.Clear(); }
	}

	public enum KeyCode { Escape }

	public static class Input {
		// Keys the start holds down for the current frame.
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Application {
		// The scenes in build order, each built by the start; the loaded scene's live objects.
		public static readonly List<(string name, Action build)> levels = new List<(string, Action)>();
		public static readonly List<GameObject> scene = new List<GameObject>();
		public static int loadedLevel;
		public static bool ended;

		public static void LoadLevel(string name)
		{
			int index = levels.FindIndex(l => l.name == name);
			if (index < 0)
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else
				LoadLevel(index);
		}

		public static void LoadLevel(int index)
		{
			scene.Clear();
			loadedLevel = index;
			levels[index].build();
		}

		public static void Quit()
		{
			foreach (var b in Scripts())
				b.Call("OnApplicationQuit");
			ended = true;
		}

		// There is no browser here.
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

		// One frame of that many seconds: Start once for each new script, then Update. Scripts
		// switched on during the frame start at its end, before the next input, as in Unity.
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			StartNew();
			foreach (var b in Scripts().Where(b => b.started))
				b.Call("Update");
			StartNew();
			Input.held.Clear();
		}

		static void StartNew()
		{
			foreach (var b in Scripts().Where(b => !b.started)) {
				b.started = true;
				b.Call("Start");
			}
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			return scene.ToArray().Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray());
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class Slider : Component {
		public float value;
	}
}
