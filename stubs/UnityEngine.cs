// Stand-in for the Unity 4 engine: the members these scripts call, a scene of GameObjects and the
// engine's own frame loop (Engine.Frame), since no engine runs here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }

namespace UnityEngine
{
	public class Object
	{
		public string name;
		bool m_destroyed;

		// As in the engine, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) { return Alive(a) ? ReferenceEquals(a, b) : !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		static bool Alive(Object obj) { return !ReferenceEquals(obj, null) && !obj.m_destroyed; }

		/// <summary>
		/// This stub destroys at once and fires OnDestroy at once; Unity delays the actual
		/// destruction until the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.m_destroyed = true;
			if (obj is GameObject go)
			{
				GameObject.s_scene.Remove(go);
				foreach (Component component in go.m_components.ToArray()) Destroy(component);
			}
			else
			{
				((Component)obj).gameObject.m_components.Remove((Component)obj);
				Engine.Send(obj, "OnDestroy");
			}
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// This stub makes a new, empty GameObject named after the original with "(Clone)"
			// added, and copies nothing. Unity clones the object with its components.
			GameObject go = new GameObject(original.name + "(Clone)");
			go.transform.position = position;
			go.transform.rotation = rotation;
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_started;

		public void StartCoroutine(IEnumerator routine) { Engine.Step(routine); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		/// <summary>
		/// Here localPosition is the same field as position. In Unity it is relative to the parent.
		/// </summary>
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion rotation;
	}

	public class Camera : Behaviour { }

	public class Collider : Behaviour { }

	public class GameObject : Object
	{
		internal static List<GameObject> s_scene = new List<GameObject>();
		internal List<Component> m_components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			s_scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public Camera camera { get { return GetComponent<Camera>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			m_components.Add(component);
			Engine.Send(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component { return m_components.OfType<T>().FirstOrDefault(); }

		public void SetActive(bool value) { activeSelf = value; }

		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour behaviour in m_components.OfType<MonoBehaviour>().ToArray()) Engine.Send(behaviour, methodName);
		}

		public static GameObject Find(string name) { return s_scene.FirstOrDefault(go => go.activeSelf && go.name == name); }

		public static GameObject FindGameObjectWithTag(string tag) { return s_scene.FirstOrDefault(go => go.activeSelf && go.tag == tag); }
	}

	// The engine's part: Frame runs one frame of every active, enabled MonoBehaviour, then the coroutines.
	public static class Engine
	{
		internal static List<(IEnumerator routine, float since, float wait)> s_coroutines = new List<(IEnumerator, float, float)>();

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			MonoBehaviour[] behaviours = GameObject.s_scene.Where(go => go.activeSelf).SelectMany(go => go.m_components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToArray();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.m_started))
			{
				behaviour.m_started = true;
				Send(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours) Send(behaviour, "Update");
			foreach (MonoBehaviour behaviour in behaviours) Send(behaviour, "LateUpdate");
			foreach (var coroutine in s_coroutines.ToArray())
			{
				if (Time.time > coroutine.since && Time.time >= coroutine.since + coroutine.wait)
				{
					s_coroutines.Remove(coroutine);
					Step(coroutine.routine);
				}
			}
		}

		internal static void Step(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				s_coroutines.Add((routine, Time.time, wait != null ? wait.m_seconds : 0f));
			}
		}

		internal static void Send(object target, string message)
		{
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null) method.Invoke(target, null);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3();

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Vector4
	{
		public float x, y, z, w;
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public static class Mathf
	{
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sign(float f) { return f >= 0f ? 1f : -1f; }
		public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0f, 1f); }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		internal float m_seconds;

		public WaitForSeconds(float seconds) { m_seconds = seconds; }
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			foreach (GameObject go in GameObject.s_scene.ToArray()) Object.Destroy(go);
			Engine.s_coroutines.Clear();
			loadedLevelName = name;
		}

		public static void LoadLevelAdditive(string name) { loadedLevelName = name; }
	}

	public static class Resources
	{
		/// <summary>
		/// This stub never returns null. Unity returns null for a path that doesn't exist.
		/// </summary>
		public static Object Load(string path) { return new Object { name = path }; }
	}
}
