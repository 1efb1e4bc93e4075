// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// MonoBehaviour, Transform): just the members the game's scripts call. Unity itself is the host
// and can't be had here; Host.cs plays its frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool(Object o) {
			return o != null && !o.isDestroyed;
		}

		internal virtual bool isDestroyed { get { return destroyed; } }

		// Destroyed at the end of the frame, as Unity does.
		public static void Destroy(Object o) {
			Host.toDestroy.Add((GameObject)o);
		}

		public static void DontDestroyOnLoad(Object o) {
			((GameObject)o).keepOnLoad = true;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name) {
			return all.Find(o => o.name == name && o.activeInHierarchy);
		}

		// Unity calls Awake and then OnEnable when a behaviour is added to an active object.
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Host.call(c, "Awake");
			if (activeSelf) Host.call(c, "OnEnable");
			return c;
		}

		public T GetComponent<T>() where T : class {
			return components.Find(c => c is T) as T;
		}

		public void SetActive(bool value) {
			if (value == activeSelf) return;
			activeSelf = value;
			foreach (Component c in components.ToArray()) Host.call(c, value ? "OnEnable" : "OnDisable");
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool isDestroyed { get { return gameObject.destroyed; } }

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}

		// Unity 4's shortcuts to a sibling component
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
	}

	public class MonoBehaviour : Component {
		internal bool started;
		internal List<IEnumerator> routines = new List<IEnumerator>();

		// Runs the named IEnumerator at once up to its first yield, then a step a frame.
		public void StartCoroutine(string methodName) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			IEnumerator routine = (IEnumerator)m.Invoke(this, null);
			if (routine.MoveNext()) routines.Add(routine);
		}
	}
}
