// A plain stand-in for the Unity engine, which is not rebuilt here: only the members that the
// game's scripts call, plus what a host (example/) needs to drive them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		// The objects of the loaded level.
		internal static List<GameObject> all = new List<GameObject>();
		List<Component> components = new List<Component>();
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool CompareTag(string tag) => this.tag == tag;
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public static GameObject Find(string name) => all.FirstOrDefault(o => o.activeSelf && o.name == name);

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		// How the engine calls a script's Start, Update and contact methods, private or not.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var component in components.ToList())
			{
				var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public bool CompareTag(string tag) => gameObject.CompareTag(tag);
	}

	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour { }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 forward { get; private set; } = new Vector3(0, 0, 1);
		// Nothing has a parent here, so the world position is the local one.
		public Vector3 position { get => localPosition; set => localPosition = value; }

		public void LookAt(Transform target)
		{
			var d = target.position - position;
			float length = d.magnitude;
			forward = new Vector3(d.x / length, d.y / length, d.z / length);
		}
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public enum ScreenOrientation { LandscapeLeft }

	// The device's screen.
	public static class Screen
	{
		public static int width, height;
		public static ScreenOrientation orientation;
	}

	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	public class Camera : Behaviour { }

	public class Collider : Component { public bool isTrigger; }
	public class Collision { public Collider collider; }
	public class Rigidbody : Component { public bool isKinematic; }

	// Every clip is on one layer: Play stops the others there, Blend leaves them playing.
	public class Animation : Component
	{
		readonly HashSet<string> playing = new HashSet<string>();
		public void Play(string name) { playing.Clear(); playing.Add(name); }
		public void Blend(string name) => playing.Add(name);
		public bool IsPlaying(string name) => playing.Contains(name);
	}

	public class AudioClip { public string name; }

	// There is no sound device: a clip played is logged.
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) => Debug.Log("sound: " + clip.name);
	}

	public static class Application
	{
		public static int loadedLevel { get; private set; }

		// The current level's objects go, as when the engine unloads a scene.
		public static void LoadLevel(int index)
		{
			GameObject.all.Clear();
			loadedLevel = index;
		}
	}
}

// lookat.cs only names this namespace.
namespace UnityEngine.UI { }
