// Stand-in for Unity's engine services (Time, Input, Application, PlayerPrefs, Debug, Resources,
// SystemInfo, Screen): the members the game's scripts call. The host (Host.cs) sets the input
// for one frame, the device model and the screen size; PlayerPrefs live in a file, so a second
// launch sees the first one's values.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseUp;
		public static KeyCode? keyDown;
		public static Touch[] touches = new Touch[0];

		/// <summary>
		/// Only button 0 can read as pressed here, unlike Unity, which reports every mouse button.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		internal static void clear() {
			mouseDown = mouseUp = false;
			keyDown = null;
			touches = new Touch[0];
		}
	}

	public static class Application {
		public static bool hasQuit;
		public static int loadedLevel = -1;
		public static string loadedLevelName;

		// The scene is built at the end of the frame, as Unity loads it.
		public static void LoadLevel(int index) {
			Debug.Log("[scene] loading " + index);
			Host.sceneToLoad = index;
		}

		public static void LoadLevel(string name) {
			// An unregistered name gives index -1, which the host takes as no load, so nothing
			// happens; Unity logs an error.
			LoadLevel(Host.scenes.FindIndex(s => s.Key == name));
		}

		public static void LoadLevelAsync(string name) {
			LoadLevel(name);
		}

		public static void Quit() {
			Debug.Log("[application] quit");
			hasQuit = true;
		}
	}

	public static class PlayerPrefs {
		public static string path = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
		static Dictionary<string, int> values;

		static Dictionary<string, int> load() {
			if (values == null) {
				values = new Dictionary<string, int>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
						values[line.Substring(0, line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
			}
			return values;
		}

		public static int GetInt(string key, int defaultValue) {
			int value;
			return load().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			load()[key] = value;
			// Written to the file at once, where Unity keeps changes in memory until
			// PlayerPrefs.Save or quit.
			save();
		}

		public static void DeleteAll() {
			load().Clear();
			save();
		}

		static void save() {
			List<string> lines = new List<string>();
			foreach (var pair in values) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(path, lines);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Resources {
		public static void UnloadUnusedAssets() {}
	}

	public static class SystemInfo {
		public static string deviceModel = "";
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 480;
		static bool full;

		public static bool fullScreen {
			get { return full; }
			set {
				full = value;
				Debug.Log("[screen] full screen " + value);
			}
		}
	}
}
