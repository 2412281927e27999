// Small working replacement for the iTween tweening library, with the calls the game makes: Hash,
// MoveTo (x and/or y over "time" after "delay", "easeOutBounce" or linear, then "oncomplete" sent to
// "oncompletetarget") and ShakePosition. Each tween is a component on the moved object, run by the
// engine's frames.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Hashtable args;
	Vector3 from, shake;
	float elapsed, delay, duration;
	bool moving, isShake;

	public static Hashtable Hash(params object[] pairs) {
		Hashtable table = new Hashtable();
		for(int i = 0; i + 1 < pairs.Length; i += 2) table[pairs[i]] = pairs[i + 1];
		return table;
	}

	/// <summary>
	/// A new move replaces one still running on the same object.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args) {
		foreach(iTween running in target.GetComponents<iTween>())
			if(!running.isShake) {
				running.enabled = false;
				Destroy(running);
			}
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.delay = Number(args, "delay", 0);
		tween.duration = Number(args, "time", 1);
	}

	public static void ShakePosition(GameObject target, Vector3 amount, float time) {
		iTween tween = target.AddComponent<iTween>();
		tween.isShake = true;
		tween.shake = amount;
		tween.duration = time;
	}

	static float Number(Hashtable args, string key, float fallback) {
		return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : fallback;
	}

	void Update() {
		elapsed += Time.deltaTime;
		if(elapsed < delay) return;
		if(!moving) {
			moving = true;
			from = transform.position;
		}
		float t = duration <= 0 ? 1 : Mathf.Min(1, (elapsed - delay) / duration);
		if(isShake) {
			transform.position = t < 1 ? from + new Vector3(Random.Range(-shake.x, shake.x), Random.Range(-shake.y, shake.y), Random.Range(-shake.z, shake.z)) : from;
		} else {
			float e = (args["easetype"] as string) == "easeOutBounce" ? Bounce(t) : t;
			Vector3 to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), from.z);
			transform.position = t < 1 ? from + (to - from) * e : to;
		}
		if(t < 1) return;
		Destroy(this);
		if(!isShake && args["oncomplete"] is string message)
			((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(message);
	}

	static float Bounce(float t) {
		if(t < 1 / 2.75f) return 7.5625f * t * t;
		if(t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
		if(t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
		return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
	}
}
