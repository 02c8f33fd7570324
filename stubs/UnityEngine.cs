// Stand-in for Unity, not the engine: what the scripts call, and Engine.Frame for a host. The camera
// looks along +z; 100 screen pixels make a unit, and pixel (640, 360) is its centre.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public record struct Vector2 (float x, float y);

	public record struct Vector3 (float x, float y, float z)
	{
		public static Vector3 right = new (1, 0, 0);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator * (Vector3 a, float f) => new (a.x * f, a.y * f, a.z * f);
		public static implicit operator Vector3 (Vector2 v) => new (v.x, v.y, 0);
	}

	public struct Quaternion { public static Quaternion identity; }

	public record struct Color (float r, float g, float b, float a)
	{
		public static Color clear;

		public static Color Lerp (Color from, Color to, float t)
		{
			float Step (float a, float b) => a + (b - a) * Math.Clamp (t, 0, 1);
			return new (Step (from.r, to.r), Step (from.g, to.g), Step (from.b, to.b), Step (from.a, to.a));
		}
	}

	public record struct Ray (Vector3 origin);

	public record struct RaycastHit (Collider collider, float distance)
	{
		public Transform transform => collider.transform;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public record struct Touch (Vector2 position, TouchPhase phase);

	public class Object
	{
		public string name;

		/// <summary>
		/// Only a GameObject original works here; any other original gives a null reference error,
		/// while Unity also clones a Component original together with its GameObject.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var prefab = original as GameObject;
			var copy = new GameObject (prefab.name + "(Clone)") { tag = prefab.tag };
			(copy.transform.position, copy.transform.rotation) = (position, rotation);
			prefab.components.ForEach (c => copy.Add ((Component)c.MemberwiseClone ()));
			return copy as T;
		}

		public static void Destroy (GameObject obj) => Engine.doomed.Add (obj);
	}

	// With inScene false, a prefab: no frames, hits or triggers.
	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new ();

		public GameObject (string name, bool inScene = true)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			if (inScene)
				Engine.scene.Add (this);
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T AddComponent<T> () where T : Component, new () => (T)Add (new T ());
		public void SendMessage (string method, params object[] args) => components.ToList ().ForEach (c => Engine.Send (c, method, args));

		internal Component Add (Component component)
		{
			component.gameObject = this;
			components.Add (component);
			Engine.Send (component, "Awake");
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public void Translate (Vector3 translation) => position = position + translation;
	}

	public class MonoBehaviour : Component
	{
		public void Invoke (string methodName, float time) => Engine.invokes.Add ((this, methodName, Engine.time + time));
	}

	public class Collider : Component
	{
		public Vector3 size = new (1, 1, 1);
		public bool isTrigger;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public void PlayOneShot (AudioClip clip) => Console.WriteLine ("Sound: " + clip.name);
	}

	public class Camera : Component
	{
		public static Camera main;
		public Ray ScreenPointToRay (Vector3 position) => new (ScreenToWorldPoint (position));
		public Vector3 ScreenToWorldPoint (Vector3 position) => transform.position + new Vector3 ((position.x - 640) / 100, (position.y - 360) / 100, position.z);
	}

	public static class Physics
	{
		/// <summary>
		/// Ignores maxDistance and direction: every collider whose box covers the ray origin in x
		/// and y is hit, at any z, even behind the origin, unlike Unity, which casts along the ray.
		/// </summary>
		public static RaycastHit[] RaycastAll (Ray ray, float maxDistance) => Engine.Components ().OfType<Collider> ()
			.Where (c => Engine.Within ((c.transform.position - ray.origin) with { z = 0 }, c.size))
			.Select (c => new RaycastHit (c, c.transform.position.z - ray.origin.z)).ToArray ();

		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = RaycastAll (ray, Mathf.Infinity).OrderBy (h => h.distance).FirstOrDefault ();
			return hitInfo.collider != null;
		}
	}

	public static class Mathf { public const float Infinity = float.PositiveInfinity; }

	public static class Time { public static float deltaTime; }

	public static class Input
	{
		public static Touch[] touches;
		internal static KeyCode[] keys;
		public static int touchCount => touches.Length;
		/// <summary>
		/// Reads the first touch and throws when there is none, unlike Unity, which keeps a mouse
		/// position with no touches.
		/// </summary>
		public static Vector3 mousePosition => touches[0].position;
		public static Touch GetTouch (int index) => touches[index];
		public static bool GetKeyDown (KeyCode key) => keys.Contains (key);
	}

	public static class Debug { public static void Log (object message) => Console.WriteLine (message); }

	public static class Random
	{
		public static int Range (int min, int max) => System.Random.Shared.Next (min, max);
		public static float Range (float min, float max) => min + System.Random.Shared.NextSingle () * (max - min);
	}

	public static class Application
	{
		public static bool hasQuit;
		public static void LoadLevel (string name) => SceneManagement.SceneManager.LoadScene (name);
		public static void Quit () => hasQuit = true;
	}

	public static class Engine
	{
		public static List<GameObject> scene = new ();
		internal static float time;
		internal static HashSet<GameObject> doomed = new ();
		internal static List<(MonoBehaviour behaviour, string method, float at)> invokes = new ();

		public static void Frame (float deltaTime, Touch[] touches = null, params KeyCode[] keys)
		{
			time += Time.deltaTime = deltaTime;
			(Input.touches, Input.keys) = (touches ?? new Touch[0], keys);
			foreach (var component in Components ().Where (c => !c.started)) {
				component.started = true;
				Send (component, "Start");
			}
			Components ().Where (c => c.started).ToList ().ForEach (c => Send (c, "Update"));
			foreach (var due in invokes.Where (i => i.at <= time).ToList ())
				if (invokes.Remove (due) && scene.Contains (due.behaviour.gameObject))
					Send (due.behaviour, due.method);
			var colliders = Components ().OfType<Collider> ().ToList ();
			// Sends OnTriggerEnter on every frame the boxes overlap, unlike Unity, which sends it
			// once when they begin to touch.
			foreach (var trigger in colliders.Where (c => c.isTrigger))
				foreach (var other in colliders.Where (c => c != trigger && Within (trigger.transform.position - c.transform.position, trigger.size + c.size)))
					trigger.gameObject.SendMessage ("OnTriggerEnter", other);
			doomed.Where (scene.Remove).ToList ().ForEach (o => o.SendMessage ("OnDestroy"));
			doomed.Clear ();
		}

		internal static void Send (Component component, string method, params object[] args) =>
			component.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (component, args);

		internal static List<Component> Components () => scene.SelectMany (o => o.components).ToList ();

		internal static bool Within (Vector3 d, Vector3 size) => Math.Abs (d.x) * 2 <= size.x && Math.Abs (d.y) * 2 <= size.y && Math.Abs (d.z) * 2 <= size.z;
	}
}

namespace UnityEngine.UI
{
	public class Image : Component { public Color color; }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static string loadedScene;

		/// <summary>
		/// Builds no objects, only dooms the current ones and records the name, unlike Unity, which
		/// loads the named scene's contents.
		/// </summary>
		public static void LoadScene (string name)
		{
			Engine.scene.ForEach (Object.Destroy);
			loadedScene = name;
		}
	}
}
