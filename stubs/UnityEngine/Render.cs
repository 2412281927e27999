// Plain stand-in for what the screen and speakers would show: renderers, sprites, the animator's
// parameters, particles, audio sources and GUI text keep only their state. No renderer, no clips,
// no sound.
using System.Collections.Generic;

namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class ParticleSystemRenderer : Renderer {
	}

	/// <summary>
	/// A blank placeholder with a name.
	/// </summary>
	public class Sprite : Object {
		public Sprite(string name) {
			this.name = name;
		}
	}

	public class Animator : Behaviour {
		static readonly Dictionary<int, string> hashes = new Dictionary<int, string>();
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1;
		public string state;

		/// <summary>
		/// Unity's hash is the same on every run. This one comes from string.GetHashCode, which on
		/// .NET Core can change between processes.
		/// </summary>
		public static int StringToHash(string name) {
			int hash = name.GetHashCode();
			hashes[hash] = name;
			return hash;
		}

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		/// <summary>
		/// Stays true until set again, while Unity clears a trigger once a transition uses it.
		/// </summary>
		public void SetTrigger(string name) { parameters[name] = true; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
		public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
		public void Play(string stateName) { state = stateName; }
		public void Play(int stateNameHash) { state = hashes.TryGetValue(stateNameHash, out string s) ? s : stateNameHash.ToString(); }

		public IEnumerable<KeyValuePair<string, object>> Parameters() {
			return new SortedDictionary<string, object>(parameters);
		}
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioSource : Behaviour {
		public bool mute;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class GUIText : Behaviour {
		public string text = "";
		public int fontSize;
		public Vector2 pixelOffset;
	}

	public class GUITexture : Behaviour {
		public Color color = Color.white;
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI {
		internal static readonly List<string> labels = new List<string>();

		/// <summary>
		/// Keeps what was drawn in the last frame.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) {
			labels.Add(text);
		}

		public static IList<string> Drawn() {
			return labels.AsReadOnly();
		}
	}
}
