// Stand-in for the Unity engine's scene: objects, components, transforms and the player loop
// (Engine). Only what the game's scripts and the example call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Unlike Unity, == and != here compare references only, so a destroyed object is not equal
		/// to null; this bool conversion is what sees destruction.
		/// </summary>
		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		/// <summary>Carried out at the end of the frame.</summary>
		public static void Destroy(Object o)
		{
			if (o != null)
			{
				Engine.destroys.Add(o);
			}
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
		}

		/// <summary>Clones the GameObject of the original with its components, not its children.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.layer = source.layer;
			copy.activeSelf = source.activeSelf;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in source.components.Skip(1))
			{
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour m)
				{
					m.awake = m.started = false;
				}
				copy.components.Add(clone);
			}
			return original is GameObject ? (T)(Object)copy : (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeSelf { get; internal set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == activeSelf)
			{
				return;
			}
			activeSelf = value;
			// Unity runs Awake at once on first activation and also notifies active children; here
			// only this object's already-awake, enabled behaviours are told, and the rest wait for
			// Engine.Frame.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().Where(b => b.awake && b.enabled).ToList())
			{
				Engine.Send(b, value ? "OnEnable" : "OnDisable");
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Unity runs Awake and OnEnable inside AddComponent on an active object; here they
			// wait for the next Engine.Frame.
			T c = new T();
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		/// <summary>This object and its descendants, skipping inactive ones.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			return Tree().SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		IEnumerable<GameObject> Tree()
		{
			if (!activeInHierarchy)
			{
				return Enumerable.Empty<GameObject>();
			}
			return new[] { this }.Concat(Engine.scene.Where(g => g.transform.parent == transform).ToList().SelectMany(g => g.Tree()));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.GetComponentsInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field: setting it sends no OnEnable or OnDisable, unlike Unity's
		/// property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		/// <summary>Calls the named method after that many seconds of game time.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Engine.gameTime + time));
		}
	}

	/// <summary>2D only: rotation is an angle about z.</summary>
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		float localAngle;

		public Vector3 position
		{
			// Parent scale is ignored here, unlike Unity. Assigning parent directly keeps
			// localPosition, whereas Unity's parent setter keeps world position.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : new Quaternion(-parent.rotation.angle) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return new Quaternion(localAngle + (parent == null ? 0 : parent.rotation.angle)); }
			set { localAngle = value.angle - (parent == null ? 0 : parent.rotation.angle); }
		}

		public Vector3 localEulerAngles
		{
			get { return new Vector3(0, 0, localAngle); }
			set { localAngle = value.z; }
		}

		public Vector3 right
		{
			get { return rotation * new Vector3(1, 0, 0); }
		}
	}

	/// <summary>
	/// The stand-in's player loop, not a Unity API: runs a frame's messages, Invokes and Destroys,
	/// and empties the scene on Quit.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<Object> destroys = new List<Object>();
		internal static float gameTime;

		public static void Frame(float seconds)
		{
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.realtimeSinceStartup += seconds;
			gameTime += Time.deltaTime;
			List<MonoBehaviour> live = Behaviours().Where(b => b.gameObject.activeInHierarchy).ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.awake))
			{
				b.awake = true;
				Send(b, "Awake");
				if (b.enabled)
				{
					Send(b, "OnEnable");
				}
			}
			foreach (MonoBehaviour b in live.Where(Running))
			{
				if (!b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
			}
			foreach (MonoBehaviour b in live.Where(Running))
			{
				Send(b, "Update");
			}
			foreach (var call in invokes.Where(i => i.due <= gameTime).ToList())
			{
				invokes.Remove(call);
				Send(call.target, call.method);
			}
			foreach (Object o in destroys.ToList())
			{
				// Unity also destroys a GameObject's children; here they stay in the scene.
				foreach (Component c in o is GameObject g ? g.components.ToList() : new List<Component> { (Component)o })
				{
					End(c, c.gameObject.activeInHierarchy);
					c.gameObject.components.Remove(c);
				}
				o.destroyed = true;
				scene.Remove(o as GameObject);
			}
			destroys.Clear();
		}

		/// <summary>Ends every behaviour, saves PlayerPrefs and leaves an empty scene and Time as at first.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour b in Behaviours().ToList())
			{
				End(b, b.gameObject.activeInHierarchy);
			}
			PlayerPrefs.Save();
			scene.ForEach(g => g.destroyed = true);
			scene.Clear();
			invokes.Clear();
			destroys.Clear();
			gameTime = 0;
			Time.timeScale = 1;
			Time.deltaTime = Time.unscaledDeltaTime = Time.realtimeSinceStartup = 0;
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>());
		}

		static bool Running(MonoBehaviour b)
		{
			return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
		}

		static void End(Component c, bool active)
		{
			c.destroyed = true;
			if (c is MonoBehaviour b && b.awake)
			{
				if (active && b.enabled)
				{
					Send(b, "OnDisable");
				}
				Send(b, "OnDestroy");
			}
		}

		/// <summary>Calls a Unity message by name, whatever its access.</summary>
		internal static void Send(MonoBehaviour target, string message)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}
	}
}
