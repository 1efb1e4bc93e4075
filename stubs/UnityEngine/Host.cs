// Stand-in for the Unity player's loop, which this project can't have: scenes registered by
// builders, frames (Start, physics, Update, coroutines, LateUpdate, destroys, scene loads) and
// messages sent to every behaviour. The example and the tests drive it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine {
	public static class Host {
		public const float frameTime = 1f / 60f;
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static List<GameObject> toDestroy = new List<GameObject>();
		internal static int sceneToLoad = -1;

		public static void addScene(string name, Action build) {
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		// Calls a Unity message on a behaviour the way the engine does: private methods too, with
		// or without the arguments, logging what it throws.
		internal static void call(Component c, string message, params object[] args) {
			MethodInfo m = c is MonoBehaviour ? c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
			if (m == null) return;
			try {
				m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Debug.Log("Exception: " + e.InnerException);
			}
		}

		static List<MonoBehaviour> behaviours() {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject o in GameObject.all.ToArray())
				if (o.activeInHierarchy)
					foreach (Component c in o.components.ToArray())
						if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		public static void send(string message, params object[] args) {
			foreach (MonoBehaviour b in behaviours()) call(b, message, args);
		}

		public static void frame() {
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in behaviours()) {
				if (!b.started) {
					b.started = true;
					call(b, "Start");
				}
			}
			foreach (GameObject o in GameObject.all.ToArray()) {
				Rigidbody2D body = o.GetComponent<Rigidbody2D>();
				if (body != null && o.activeInHierarchy) {
					body.velocity = body.velocity + Physics2D.gravity * body.gravityScale * Time.deltaTime;
					o.transform.position = o.transform.position + (Vector3)(body.velocity * Time.deltaTime);
				}
			}
			send("Update");
			foreach (MonoBehaviour b in behaviours()) {
				foreach (var routine in b.routines.ToArray()) {
					try {
						if (!routine.MoveNext()) b.routines.Remove(routine);
					} catch (Exception e) {
						b.routines.Remove(routine);
						Debug.Log("Exception: " + e);
					}
				}
			}
			send("LateUpdate");
			Input.clear();
			foreach (GameObject o in toDestroy.ToArray()) destroy(o);
			toDestroy.Clear();
			if (sceneToLoad >= 0) {
				int index = sceneToLoad;
				sceneToLoad = -1;
				foreach (GameObject o in GameObject.all.ToArray())
					if (!o.keepOnLoad) destroy(o);
				Application.loadedLevel = index;
				Application.loadedLevelName = scenes[index].Key;
				Debug.Log("[scene] " + scenes[index].Key + " loaded");
				scenes[index].Value();
			}
		}

		static void destroy(GameObject o) {
			if (o.activeInHierarchy)
				foreach (Component c in o.components.ToArray()) call(c, "OnDisable");
			o.destroyed = true;
			GameObject.all.Remove(o);
		}

		// Runs frames for the given seconds of game time, at the pace of real time when paced, so
		// the scripts' stopwatches see the same time as the game.
		public static void run(float seconds, bool paced = true) {
			Stopwatch clock = Stopwatch.StartNew();
			for (int i = 1; i <= Mathf.Round(seconds / frameTime) && !Application.hasQuit; i++) {
				frame();
				int ahead = (int)(i * frameTime * 1000 - clock.ElapsedMilliseconds);
				if (paced && ahead > 0) Thread.Sleep(ahead);
			}
		}

		// Clears the scene, persistent objects too, and the clock: a fresh start for each test.
		public static void reset() {
			foreach (GameObject o in GameObject.all.ToArray()) destroy(o);
			toDestroy.Clear();
			scenes.Clear();
			sceneToLoad = -1;
			Time.time = 0;
			Time.timeScale = 1;
			Application.hasQuit = false;
			Application.loadedLevel = -1;
			AudioListener.pause = false;
		}
	}
}
