// Stand-in for the Unity engine (not Unity's code): objects, components, scripts and assets,
// with only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>A destroyed or unassigned object tests false, as in Unity.</summary>
		public static implicit operator bool(Object obj)
		{
			return obj is not null && !obj.destroyed;
		}

		/// <summary>Destroys the object once t seconds of scaled time have passed.</summary>
		public static void Destroy(Object obj, float t)
		{
			Engine.destroys.Add((obj, Time.time + t));
		}

		public static void Destroy(Object obj)
		{
			// Destruction takes effect at once in this stub, whereas Unity delays it until after
			// the current Update loop; a destroyed component also stays in its object's list.
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				GameObject.all.Remove(go);
				foreach (Component c in go.components)
					c.destroyed = true;
			}
		}
	}

	public class Texture : Object { }
	public class AudioClip : Object { public float length = 1; }
	public class AnimationClip : Object { public float length = 1; }
	public class GUISkin : Object { public GUIStyle[] customStyles; }
	public class GUIStyle { public string name; }

	public sealed class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public void SetActive(bool value)
		{
			// Only the flag changes here; Unity also sends OnEnable or OnDisable to the object's
			// scripts.
			activeSelf = value;
		}

		/// <summary>Awake runs as the component is added.</summary>
		public Component AddComponent(Type componentType)
		{
			// Awake runs here even on an inactive object, whereas Unity waits until the object is
			// activated.
			Component c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			if (c is MonoBehaviour script)
				script.Call("Awake");
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public static GameObject Find(string name)
		{
			return all.Find(go => go.activeSelf && go.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 TransformDirection(float x, float y, float z)
		{
			return rotation * new Vector3(x, y, z);
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		/// <summary>Calls the named method of this script after time seconds of scaled time.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Time.time + time));
		}

		/// <summary>Runs the routine to its first yield now; the engine resumes it on later frames.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				Engine.routines.Add((this, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), Engine.frame));
		}

		internal bool Call(string method)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, null);
			return m != null;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
