// Plain stand-in for the device and screen: touches and keys that the host sets for one frame, an
// 800 x 480 screen, the orthographic camera, level loading and quitting, and PlayerPrefs kept in a
// file as on a phone.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, A, Space, Escape }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		static readonly List<Touch> touches = new List<Touch>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Count; } }
		public static bool anyKey { get { return keys.Count > 0 || touches.Count > 0; } }

		public static Touch GetTouch(int index) {
			return touches[index];
		}

		public static bool GetKeyDown(KeyCode key) {
			return keys.Contains(key);
		}

		/// <summary>
		/// For the host and tests: a finger at a screen point for the next frame.
		/// </summary>
		public static void AddTouch(Vector2 screenPosition, TouchPhase phase) {
			touches.Add(new Touch { position = screenPosition, phase = phase });
		}

		/// <summary>
		/// For the host and tests: a key pressed in the next frame.
		/// </summary>
		public static void PressKey(KeyCode key) {
			keys.Add(key);
		}

		internal static void Clear() {
			touches.Clear();
			keys.Clear();
		}
	}

	public struct Resolution {
		public int width, height;
	}

	public static class Screen {
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }

		public static void SetResolution(int w, int h) {
			width = w;
			height = h;
		}
	}

	public class Camera : Behaviour {
		float? fixedAspect;
		public float orthographicSize = 5;

		public float aspect {
			get { return fixedAspect ?? (float)Screen.width / Screen.height; }
			set { fixedAspect = value; }
		}

		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect, c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width, ((p.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
		}
	}

	public static class Application {
		public static int targetFrameRate;
		public static int loadedLevel { get { return Engine.loadedLevel; } }

		/// <summary>
		/// The level loads at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index) {
			Engine.RequestLevel(index);
		}

		/// <summary>
		/// As in Unity, quitting writes the prefs.
		/// </summary>
		public static void Quit() {
			PlayerPrefs.Save();
			Engine.Print("quit");
			Engine.Quitting = true;
		}
	}

	public static class PlayerPrefs {
		static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

		/// <summary>
		/// Where Save writes and Load reads; none (the tests' default) keeps prefs in memory only.
		/// </summary>
		public static string path;

		public static int GetInt(string key) {
			return values.TryGetValue(key, out int v) ? v : 0;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static void Save() {
			if(path == null) return;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
		}

		public static void Load() {
			values.Clear();
			if(path == null || !File.Exists(path)) return;
			foreach(string line in File.ReadAllLines(path)) {
				int i = line.LastIndexOf('=');
				if(i > 0 && int.TryParse(line.Substring(i + 1), out int v)) values[line.Substring(0, i)] = v;
			}
		}

		public static IEnumerable<KeyValuePair<string, int>> All() {
			return values.ToList();
		}

		internal static void Clear() {
			values.Clear();
			path = null;
		}
	}
}
