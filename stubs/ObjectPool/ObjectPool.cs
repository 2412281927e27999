// Small working replacement for the ObjectPool helper the game calls: prefabs get a pool, Spawn
// reuses a recycled instance or makes a copy, places it and activates it, and Recycle deactivates
// a spawned instance for the next Spawn (an object no pool spawned is destroyed).
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool {
	static readonly Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();
	static readonly Dictionary<GameObject, GameObject> spawned = new Dictionary<GameObject, GameObject>();

	internal static void Clear() {
		pools.Clear();
		spawned.Clear();
	}

	public static void CreatePool<T>(this T prefab) where T : Component {
		if(!pools.ContainsKey(prefab.gameObject)) pools[prefab.gameObject] = new List<GameObject>();
	}

	public static T Spawn<T>(this T prefab, Vector3 position) where T : Component {
		return Spawn(prefab, position, Quaternion.identity);
	}

	/// <summary>
	/// A placed instance starts at rest, whatever it was doing when it was recycled.
	/// </summary>
	public static T Spawn<T>(this T prefab, Vector3 position, Quaternion rotation) where T : Component {
		CreatePool(prefab);
		List<GameObject> free = pools[prefab.gameObject];
		free.RemoveAll(o => o == null);
		GameObject go;
		if(free.Count > 0) {
			go = free[free.Count - 1];
			free.RemoveAt(free.Count - 1);
		} else {
			go = ((T)Object.Instantiate(prefab, position, rotation)).gameObject;
			spawned[go] = prefab.gameObject;
		}
		go.transform.position = position;
		go.transform.rotation = rotation;
		if(go.GetComponent<Rigidbody2D>() is Rigidbody2D body) body.velocity = Vector2.zero;
		go.SetActive(true);
		return go.GetComponent<T>();
	}

	public static void Recycle<T>(this T obj) where T : Component {
		GameObject go = obj.gameObject;
		if(!spawned.TryGetValue(go, out GameObject prefab) || !pools.ContainsKey(prefab)) {
			Object.Destroy(go);
			return;
		}
		if(pools[prefab].Contains(go)) return;
		go.SetActive(false);
		pools[prefab].Add(go);
	}
}
