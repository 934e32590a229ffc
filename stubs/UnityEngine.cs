// Stand-in for the Unity engine (namespace UnityEngine), which can't run here. It holds only the
// members the game's scripts call, doing their work in memory: no rendering, physics or sound.
// PlayerLoop does the engine's own part, which Unity doesn't expose: the host calls it once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		// The copy is named as Unity names clones and joins the scene.
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.components.Clear();
			foreach(Component component in source.components)
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy;
		}

		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if(gameObject == null)
				return;
			gameObject.destroyed = true;
			gameObject.components.ForEach(component => component.destroyed = true);
			GameObject.scene.Remove(gameObject);
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// As in Unity, only an active object is found.
		public static GameObject Find(string name)
		{
			return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		// The components of the active objects among this one and its children.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			if(!gameObject.activeInHierarchy)
				return new T[0];
			IEnumerable<T> found = gameObject.components.OfType<T>();
			foreach(Transform child in transform)
				found = found.Concat(child.GetComponentsInChildren<T>());
			return found.ToArray();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awake;
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			PlayerLoop.invokes.Add(Tuple.Create(this, methodName, PlayerLoop.time + time));
		}

		internal void Call(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public static class PlayerLoop
	{
		internal static double time;
		internal static List<Tuple<MonoBehaviour, string, double>> invokes = new List<Tuple<MonoBehaviour, string, double>>();

		// Takes every object out of the scene, as Unity does before it loads another scene.
		public static void NewScene()
		{
			GameObject.scene.ToList().ForEach(Object.Destroy);
			invokes.Clear();
		}

		// One frame: Awake on the behaviours not awake yet, all of them before any Start, then
		// Start, then Update, then the Invoke calls that have come due.
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			foreach(MonoBehaviour behaviour in Behaviours().Where(b => !b.awake))
			{
				behaviour.awake = true;
				behaviour.Call("Awake");
			}
			foreach(MonoBehaviour behaviour in Behaviours().Where(b => b.awake && !b.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach(MonoBehaviour behaviour in Behaviours())
				behaviour.Call("Update");
			foreach(Tuple<MonoBehaviour, string, double> due in invokes.Where(i => i.Item3 <= time).ToList())
			{
				invokes.Remove(due);
				if(due.Item1)
					due.Item1.Call(due.Item2);
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Object.FindObjectsOfType<MonoBehaviour>().ToList();
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;

		// The children, as Unity's Transform gives them.
		public IEnumerator GetEnumerator()
		{
			return GameObject.scene.Select(g => g.transform).Where(t => t.parent == this).ToList().GetEnumerator();
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
	}

	public class Material : Object
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}

	public class AudioSource : Component
	{
		// No sound here.
		public void Play()
		{
		}
	}

	public class Camera : Component
	{
		public float farClipPlane = 1000f;
		public RenderingPath renderingPath = RenderingPath.UsePlayerSettings;

		public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera"); } }
	}

	public class Terrain : Component
	{
		public float heightmapPixelError;
		public float basemapDistance;
		public float treeDistance;
		public float treeBillboardDistance;
		public float treeCrossFadeLength;
		public float detailObjectDensity;
		public float detailObjectDistance;
	}

	public enum RenderingPath { UsePlayerSettings = -1, VertexLit, Forward }

	public enum AnisotropicFiltering { Disable, Enable }

	public static class RenderSettings
	{
		public static bool fog;
	}

	public static class QualitySettings
	{
		public static AnisotropicFiltering anisotropicFiltering;
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	// The engine keeps these between runs; here they are read from PlayerPrefs.txt in the working
	// folder, one key=value a line. No file or no key gives the default.
	public static class PlayerPrefs
	{
		public static int GetInt(string key, int defaultValue)
		{
			if(!File.Exists("PlayerPrefs.txt"))
				return defaultValue;
			foreach(string line in File.ReadAllLines("PlayerPrefs.txt"))
			{
				string[] pair = line.Split('=');
				if(pair.Length == 2 && pair[0].Trim() == key)
					return int.Parse(pair[1].Trim());
			}
			return defaultValue;
		}
	}

	// The assets are not here: Load gives a blank placeholder named after the path's last part,
	// outside the scene until it is instantiated.
	public static class Resources
	{
		public static Object Load(string path)
		{
			GameObject placeholder = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
			GameObject.scene.Remove(placeholder);
			return placeholder;
		}
	}
}
