// A stand-in for the Unity engine: only what the game's scripts call, and the least that a host needs to
// drive them. No physics, renderer or mixer: contacts come in as messages, sounds are printed lines.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up => new Vector2(0, 1);
		public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
		public override string ToString() => $"({x}, {y})";
	}

	public struct Vector3
	{
		public float x, y, z;
	}

	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, PageDown, Escape, A, B, D, V, W }

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	// The keys held in this frame; down and up are the changes since the frame before.
	public static class Input
	{
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> last = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);
		public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && last.Contains(key);
		// "Horizontal" is player 1's arrows, "Horizontal1" player 2's A and D.
		public static float GetAxis(string axis) => axis == "Horizontal"
			? Axis(KeyCode.LeftArrow, KeyCode.RightArrow) : Axis(KeyCode.A, KeyCode.D);
		static float Axis(KeyCode minus, KeyCode plus) => (held.Contains(plus) ? 1 : 0) - (held.Contains(minus) ? 1 : 0);
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static bool hasQuit;

		// Drops the current level's objects and has the host build the named one.
		public static void LoadLevel(string name)
		{
			GameObject.all.Clear();
			MonoBehaviour.invokes.Clear();
			loadedLevelName = name;
			Host.BuildLevel(name);
		}

		public static void Quit() => hasQuit = true;
	}

	// The host's side: the level builder that it hands in, and the frame step that it calls.
	public static class Host
	{
		public static Action<string> BuildLevel;

		public static void Frame(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			var scripts = GameObject.all.SelectMany(g => g.behaviours).ToList();
			scripts.ForEach(b => b.Begin());
			if (Time.timeScale > 0)
				scripts.ForEach(b => b.Run("FixedUpdate"));
			scripts.ForEach(b => b.Run("Update"));
			// Invoked methods run once their time has passed, even on a disabled script.
			foreach (var i in MonoBehaviour.invokes.Where(i => i.at <= Time.time).ToList())
				if (MonoBehaviour.invokes.Remove(i))
					i.script.Call(i.method);
			Input.last = new HashSet<KeyCode>(Input.held);
		}
	}

	public class GameObject
	{
		public static List<GameObject> all = new List<GameObject>();
		public string name, tag;
		public bool activeSelf = true;
		public GameObject parent;
		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject(string name, GameObject parent = null)
		{
			this.name = name;
			this.parent = parent;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy) && all.Contains(this);
		public IEnumerable<MonoBehaviour> behaviours => components.OfType<MonoBehaviour>();

		public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
		public T GetComponentInParent<T>() where T : class => GetComponent<T>() ?? parent?.GetComponentInParent<T>();

		// Calls the named method, private ones included, on every script of this object.
		public void SendMessage(string method, object value = null)
		{
			foreach (var script in behaviours.ToList())
			{
				script.Begin();
				script.Call(method, value);
			}
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public bool CompareTag(string tag) => gameObject.tag == tag;
	}

	public class Transform : Component
	{
		public Vector3 localScale = new Vector3 { x = 1, y = 1, z = 1 };
	}

	public class MonoBehaviour : Component
	{
		internal static List<(MonoBehaviour script, string method, float at)> invokes = new();
		public bool enabled = true;
		bool started;
		bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;

		public void Invoke(string method, float time) => invokes.Add((this, method, Time.time + time));

		internal void Begin()
		{
			if (!started && isActiveAndEnabled)
			{
				started = true;
				Call("Start");
			}
		}

		internal void Run(string method)
		{
			if (isActiveAndEnabled)
				Call(method);
		}

		// A script's exception is printed and the game goes on.
		internal void Call(string method, object value = null)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
		}
	}

	public class Animator : Component
	{
		public Dictionary<string, object> values = new Dictionary<string, object>();
		public void SetBool(string name, bool value) => values[name] = value;
		public void SetFloat(string name, float value) => values[name] = value;
		public bool GetBool(string name) => values.TryGetValue(name, out var value) && (bool)value;
	}

	public class AudioClip
	{
		public string name;
	}

	public class Sprite
	{
		public string name;
	}

	// The speaker: each sound played is a printed line.
	public class AudioSource : Component
	{
		public AudioClip clip;
		public void Play() => Console.WriteLine($"[sound] {gameObject.name}: {clip.name}");
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}
}

namespace UnityEngine.UI
{
	public class Image
	{
		public Sprite sprite;
	}
}
