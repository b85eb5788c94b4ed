// A plain stand-in for the Unity engine, not the engine: what src/ calls, and a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3(float x, float y, float z)
	{
		public float x = x, y = y, z = z;

		public static implicit operator N.Vector3(Vector3 v) => new(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// Here only a GameObject still in Engine.objects is true; Unity also counts live
		/// components and assets as true.
		/// </summary>
		public static implicit operator bool(Object exists) => Engine.objects.Contains(exists as GameObject);

		public static void Destroy(GameObject obj, float t = 0) => Engine.timers.Add((Engine.time + t, () => Engine.Remove(obj.transform)));

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			// Unity copies every component, but this stub copies only the transform tree, names
			// and positions.
			var copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			foreach (Transform child in original.transform.children)
			{
				GameObject part = Instantiate(child.gameObject, (N.Vector3)position + child.position - original.transform.position, rotation);
				part.name = child.name;
				part.transform.parent = copy.transform;
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public new string name => gameObject.name;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;
		internal List<Transform> children = new();
		N.Quaternion rotation = N.Quaternion.Identity;

		/// <summary>
		/// Setting a parent here does not take the transform out of its old parent's children, as
		/// Unity does.
		/// </summary>
		public Transform parent { get; set => (field = value)?.children.Add(this); }

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		public void Translate(float x, float y, float z) => Move(N.Vector3.Transform(new(x, y, z), rotation));

		void Move(N.Vector3 step)
		{
			position = step + position;
			children.ForEach(child => child.Move(step));
		}

		public void Rotate(float x, float y, float z) => rotation *= N.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180);
	}

	public class GameObject : Object
	{
		public Transform transform;
		internal List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Unlike Unity, this stub calls no Awake or OnEnable.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Each yield must be a WaitForSeconds here, while Unity also accepts null and other yield
		/// instructions.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new(1, 1, 1);
	}

	public class AudioClip : Object;

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) => Console.WriteLine(clip.name);
	}

	public record WaitForSeconds(float seconds);

	public enum KeyCode
	{
		None, UpArrow, DownArrow, W, S, R, Q
	}

	// A terminal gives no key-up.
	public static class Input
	{
		internal static KeyCode[] keys;

		public static bool GetKey(KeyCode key) => keys.Contains(key);
		/// <summary>
		/// This is true on every frame the key is held, where Unity gives true only on the first.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) => GetKey(key);
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Random
	{
		public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static bool isPlaying = true;

		public static void Quit() => isPlaying = false;
	}

	public static class Engine
	{
		public static List<GameObject> objects = new();
		internal static List<(double due, Action act)> timers = new();
		internal static double time;
		internal static string pending;
		static HashSet<MonoBehaviour> started = new();
		static HashSet<(BoxCollider, BoxCollider)> touching = new();

		public static void Load(string scene)
		{
			objects.Clear();
			pending = null;
			SceneManagement.SceneManager.active = new(scene);
			SceneManagement.SceneManager.scenes[scene]();
		}

		public static void Frame(params KeyCode[] keys)
		{
			time += Time.deltaTime = 0.02f;
			Input.keys = keys;
			Send(All<MonoBehaviour>().Where(started.Add), "Start");
			BoxCollider[] boxes = All<BoxCollider>();
			// Boxes overlap here by position and size alone. This ignores rotation and needs no
			// Rigidbody, which Unity requires for trigger events.
			var now = boxes.SelectMany(a => boxes.Where(b => a != b && (a.isTrigger || b.isTrigger) && Overlap(a, b)), (a, b) => (a, b)).ToHashSet();
			foreach (var (a, b) in now.Except(touching))
			{
				Send(a.gameObject.components.OfType<MonoBehaviour>(), "OnTriggerEnter", b);
			}
			touching = now;
			Send(All<MonoBehaviour>().Where(started.Contains), "Update");
			while (timers.Find(t => t.due <= time) is { act: not null } timer)
			{
				timers.Remove(timer);
				timer.act();
			}
			if (pending != null)
			{
				Load(pending);
			}
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (owner.gameObject && routine.MoveNext())
			{
				timers.Add((time + ((WaitForSeconds)routine.Current).seconds, () => Resume(owner, routine)));
			}
		}

		static T[] All<T>() => objects.SelectMany(o => o.components).OfType<T>().ToArray();

		// Calls a private Start, Update or OnTriggerEnter; logs what it throws.
		static void Send(IEnumerable<MonoBehaviour> scripts, string message, params object[] args)
		{
			foreach (MonoBehaviour script in scripts)
			{
				try
				{
					script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, args);
				}
				catch (TargetInvocationException e)
				{
					Debug.Log(e.InnerException.Message);
				}
			}
		}

		static bool Overlap(BoxCollider a, BoxCollider b) => N.Vector3.LessThanAll(N.Vector3.Abs((N.Vector3)a.transform.position - b.transform.position) * 2 - a.size - b.size, default);

		internal static void Remove(Transform transform)
		{
			objects.Remove(transform.gameObject);
			transform.parent?.children.Remove(transform);
			transform.children.ToList().ForEach(Remove);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public record struct Scene(string name);

	public static class SceneManager
	{
		public static Dictionary<string, Action> scenes = new();
		internal static Scene active;

		public static Scene GetActiveScene() => active;

		public static void LoadScene(string sceneName) => Engine.pending = sceneName;
	}
}
