// The host's typed commands: frames, touch, key, event, collider, place, show and prefs, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Commands {
	public static void Run(string line) {
		// A null separator splits on any whitespace, and empty entries are dropped, so runs of
		// spaces count as one; a blank line gives zero words and does nothing.
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if(w.Length == 0) return;
		try {
			switch(w[0]) {
			case "frames":
				// Runs n frames; Engine.Frames stops early once quitting, and n of 0 or less runs
				// none.
				Engine.Frames(int.Parse(w[1], CultureInfo.InvariantCulture));
				break;
			case "touch":
				// Takes world x and y and turns them into screen pixels through the main camera.
				// With the camera at (0, 0), size 5 and 800 by 480, world (1, 0) becomes ((1 /
				// 16.67 + 0.5) * 800, 240) = (448, 240).
				Vector3 screen = Camera.main.WorldToScreenPoint(new Vector3(Number(w[1]), Number(w[2]), 0));
				// The phase name ignores case, so began and Began both work; the touch lasts just
				// the one frame run next, since Frame clears input.
				Input.AddTouch(screen, (TouchPhase)Enum.Parse(typeof(TouchPhase), w[3], true));
				Engine.Frame();
				break;
			case "key":
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
				Engine.Frame();
				break;
			case "event":
				// Every word between the command and the last one forms the object name, and the
				// last word is the message name.
				Object(Name(w, 1)).SendMessage(w[w.Length - 1]);
				break;
			case "collider":
				string name = Name(w, 1), state = w[w.Length - 1];
				Collider2D col = Object(name).GetComponent<Collider2D>();
				if(col == null) throw new KeyNotFoundException("no collider on " + name);
				// Any word other than on or off is an error, and the collider is left unchanged.
				if(state != "on" && state != "off") throw new ArgumentException("on or off");
				col.enabled = state == "on";
				break;
			case "place":
				GameObject go = Object(Name(w, 2));
				// The object keeps its z, and its velocity is zeroed so a body does not drift from
				// the new spot.
				go.transform.position = new Vector3(Number(w[w.Length - 2]), Number(w[w.Length - 1]), go.transform.position.z);
				if(go.GetComponent<Rigidbody2D>() is Rigidbody2D body) body.velocity = Vector2.zero;
				break;
			case "show":
				// Show is lazy, so a missing object throws during this foreach, still inside the
				// try.
				foreach(string shown in Show(Name(w, 0))) Engine.Print(shown);
				break;
			case "prefs":
				// PlayerPrefs keeps a SortedDictionary, so lines come out in key order.
				foreach(KeyValuePair<string, int> p in PlayerPrefs.All()) Engine.Print(p.Key + "=" + p.Value);
				break;
			default:
				Engine.Print("error: unknown command " + w[0]);
				break;
			}
		} catch(Exception e) when(e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is OverflowException || e is KeyNotFoundException) {
			Engine.Print("error: " + line + ": " + e.Message);
		}
	}

	/// <summary>
	/// An object's name may hold spaces ("Main Camera"): the words after the command but the last n.
	/// </summary>
	static string Name(string[] w, int trailing) {
		// Needs at least one name word. With place Main Camera 1 2, w has 5 words and trailing is
		// 2, so it joins 2 words from index 1: Main Camera.
		if(w.Length < 2 + trailing) throw new IndexOutOfRangeException("missing words");
		return string.Join(" ", w, 1, w.Length - 1 - trailing);
	}

	/// <summary>
	/// The invariant culture always reads a dot as the decimal mark, as in 1.5.
	/// </summary>
	static float Number(string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The first object of that name, active ones before inactive ones.
	/// </summary>
	static GameObject Object(string name) {
		// The fallback scans the engine's undestroyed objects in the order they were made.
		GameObject go = GameObject.Find(name) ?? Engine.Objects().FirstOrDefault(o => o.name == name);
		if(go == null) throw new KeyNotFoundException("no object " + name);
		return go;
	}

	public static IEnumerable<string> Show(string name) {
		GameObject go = Object(name);
		Vector3 p = go.transform.position;
		// Gives a header such as Player active 1.5 -2, with at most three decimals.
		yield return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2:0.###} {3:0.###}", go.name, go.activeInHierarchy ? "active" : "inactive", p.x, p.y);
		foreach(Component c in go.GetComponents<Component>()) {
			string state = State(c);
			if(state != null) yield return "  " + c.GetType().Name + ": " + state;
		}
	}

	/// <summary>
	/// The first matching case wins, so a SpriteRenderer reports its sprite and colour and never
	/// reaches the general Renderer line.
	/// </summary>
	static string State(Component c) {
		switch(c) {
		case SpriteRenderer s:
			return (s.sprite == null ? "no sprite" : s.sprite.name) + " " + s.color + (s.enabled ? "" : " disabled");
		case Renderer r:
			return r.sortingLayerName + " " + r.sortingOrder + (r.enabled ? "" : " disabled");
		case Collider2D col:
			return (col.isTrigger ? "trigger" : "solid") + (col.enabled ? "" : " disabled");
		case Rigidbody2D body:
			return "velocity " + body.velocity;
		case Animator a:
			// A null state shows as -, and each animator parameter is appended as key=value.
			return "state " + (a.state ?? "-") + " speed " + a.speed + string.Concat(a.Parameters().Select(kv => " " + kv.Key + "=" + kv.Value));
		case ParticleSystem ps:
			return ps.isPlaying ? "playing" : "stopped";
		case AudioSource au:
			return (au.isPlaying ? "playing" : "stopped") + (au.mute ? " mute" : "");
		case GUIText t:
			return "\"" + t.text + "\" size " + t.fontSize + (t.enabled ? "" : " disabled");
		case GUITexture gt:
			return gt.color + (gt.enabled ? "" : " disabled");
		case Camera cam:
			return "aspect " + cam.aspect.ToString("0.###", CultureInfo.InvariantCulture);
		case FPSDisplay _:
			return "labels " + string.Join(" | ", GUI.Drawn());
		default:
			// Components with no case here give null and are left out of show.
			return null;
		}
	}
}
