// Plain stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform). It keeps the state the game's scripts set and read; the frame loop that
// calls them lives in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		static bool IsNull(Object o) {
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object a, Object b) {
			if(IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object o) {
			return !IsNull(o);
		}

		public override bool Equals(object other) {
			return other is Object o ? this == o : other == null && IsNull(this);
		}

		public override int GetHashCode() {
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public static void Destroy(Object obj) {
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t) {
			if(IsNull(obj)) return;
			Engine.ScheduleDestroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object obj) {
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if(go != null) go.transform.root.gameObject.keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object {
			foreach(GameObject go in Engine.Objects()) {
				if(!go.activeInHierarchy) continue;
				foreach(Component c in go.components)
					if(c is T t) return t;
			}
			return null;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Component comp = original as Component;
			GameObject source = comp != null ? comp.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach(KeyValuePair<Object, Object> pair in map)
				if(pair.Value is Component c && !(c is Transform)) CopyFields(pair.Key, c, map);
			if(copy.activeSelf) {
				copy.activeSelf = false;
				copy.SetActive(true);
			}
			return comp != null ? map[comp] : copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			// The copy keeps the source's name unchanged, while Unity adds "(Clone)" to the name
			// of the root copy.
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelf = source.activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			if(parent != null) copy.transform.SetParentLocal(parent);
			foreach(Component c in source.components) {
				if(c is Transform) continue;
				Component made = (Component)Activator.CreateInstance(c.GetType(), true);
				made.go = copy;
				copy.components.Add(made);
				map[c] = made;
			}
			foreach(Transform child in source.transform.children)
				CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Object from, Component to, Dictionary<Object, Object> map) {
			for(Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType) {
				foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(from);
					if(v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
					else if(v is ICollection && !(v is Array)) v = Activator.CreateInstance(v.GetType(), v);
					f.SetValue(to, v);
				}
			}
			if(to is MonoBehaviour mb) mb.ResetRuntime();
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		internal int order;
		public Transform transform { get; private set; }
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; internal set; }

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			Engine.Register(this);
		}

		public bool activeInHierarchy {
			get {
				if(destroyed || !activeSelf) return false;
				Transform p = transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value) {
			if(activeSelf == value) return;
			bool before = activeInHierarchy;
			activeSelf = value;
			if(before != activeInHierarchy) Engine.ActiveChanged(this, !before);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.go = this;
			components.Add(c);
			if(c is ParticleSystem && GetComponent<Renderer>() == null) AddComponent<ParticleSystemRenderer>();
			if(c is MonoBehaviour mb && activeInHierarchy) Engine.Wake(mb);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach(Component c in components)
				if(c is T t && !c.destroyed) return t;
			return null;
		}

		public T[] GetComponents<T>() where T : Component {
			List<T> found = new List<T>();
			foreach(Component c in components)
				if(c is T t && !c.destroyed) found.Add(t);
			return found.ToArray();
		}

		public void SendMessage(string methodName) {
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value) {
			foreach(Component c in components.ToArray())
				if(c is MonoBehaviour mb && !mb.destroyed) Engine.Call(mb, methodName, value == null ? null : new object[] { value });
		}

		/// <summary>
		/// A name containing '/' is compared whole here, while Unity's GameObject.Find reads it as
		/// a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) {
			foreach(GameObject go in Engine.Objects())
				if(go.activeInHierarchy && go.name == name) return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			foreach(GameObject go in Engine.Objects())
				if(go.activeInHierarchy && go.tag == tag) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			List<GameObject> found = new List<GameObject>();
			foreach(GameObject go in Engine.Objects())
				if(go.activeInHierarchy && go.tag == tag) found.Add(go);
			return found.ToArray();
		}
	}

	public class Component : Object {
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public string tag {
			get { return go.tag; }
			set { go.tag = value; }
		}

		public T GetComponent<T>() where T : Component {
			return go.GetComponent<T>();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field in this stub, so changing it runs nothing, while Unity calls OnEnable or
		/// OnDisable when a behaviour's enabled changes.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		internal void ResetRuntime() {
			awoken = false;
			started = false;
		}

		public Coroutine StartCoroutine(IEnumerator routine) {
			return Engine.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName) {
			object routine = Engine.Call(this, methodName, null);
			return routine is IEnumerator e ? Engine.StartCoroutine(this, e, methodName) : null;
		}

		public void StopCoroutine(string methodName) {
			Engine.StopCoroutines(this, methodName);
		}

		public void StopAllCoroutines() {
			Engine.StopCoroutines(this, null);
		}

		public void Invoke(string methodName, float time) {
			Engine.Schedule(time, this, () => {
				if(gameObject.activeInHierarchy) Engine.Call(this, methodName, null);
			});
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// Read and written as is. A child does not take its parent's rotation, while in Unity
		/// rotation is the world rotation built from the parents'.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		/// <summary>
		/// World position is just the parent's position plus localPosition, ignoring the parent's
		/// rotation and scale, which Unity applies.
		/// </summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				SetParentLocal(value);
				position = world;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		internal void SetParentLocal(Transform value) {
			if(parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if(value != null) value.children.Add(this);
		}
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal double resumeAt;
		internal int resumeFrame;
		internal bool done;
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}
