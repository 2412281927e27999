// Plain stand-in for the Unity player loop: not Unity API, but what the host and the tests use to
// do the engine's part. It keeps the objects, builds scenes through the host's builders, runs frames
// of 0.02 s (Start, FixedUpdate, physics, Update, coroutines and Invokes, LateUpdate, OnGUI, then
// Destroys and level loads) and sends the engine's messages to the scripts by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float FrameTime = 0.02f;
		public static TextWriter Out = Console.Out;
		public static bool Quitting;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Timed> timed = new List<Timed>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static int building;
		static int? pendingLevel;
		static int nextOrder;
		internal static int frame;
		internal static double time;
		internal static int loadedLevel;

		class Timed {
			public double due;
			public MonoBehaviour owner;
			public Action action;
		}

		public static void Print(string line) {
			Out.WriteLine(line);
		}

		/// <summary>
		/// Forgets every object, scene, timer, input and pref, and seeds Random: a fresh start.
		/// </summary>
		public static void Reset(int seed = 1) {
			foreach(GameObject go in objects) MarkDestroyed(go);
			objects.Clear();
			scenes.Clear();
			coroutines.Clear();
			timed.Clear();
			pendingDestroy.Clear();
			contacts.Clear();
			pendingLevel = null;
			building = 0;
			frame = 0;
			time = 0;
			loadedLevel = 0;
			Quitting = false;
			Random.state = new System.Random(seed);
			Input.Clear();
			PlayerPrefs.Clear();
			GUI.labels.Clear();
			Screen.SetResolution(800, 480);
			Social.Active = null;
			GooglePlayGames.PlayGamesPlatform.ResetStandIn();
			AdmobMIRETRA.showing = false;
			AdmobVNTIS.showing = false;
			ObjectPool.Clear();
		}

		public static void SetScene(int index, Action builder) {
			scenes[index] = builder;
		}

		/// <summary>
		/// Runs a builder as a scene load would: Awake and OnEnable wait until every object of it is
		/// made and its fields are set.
		/// </summary>
		public static void Build(Action builder) {
			int first = objects.Count;
			building++;
			try {
				builder();
			} finally {
				building--;
			}
			if(building > 0) return;
			foreach(GameObject go in objects.Skip(first).ToList())
				if(go.activeInHierarchy)
					foreach(MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) Wake(mb);
		}

		public static void LoadLevel(int index) {
			foreach(GameObject go in objects.ToList())
				if(go.transform.parent == null && !go.keep) DestroyNow(go);
			objects.RemoveAll(o => o.destroyed);
			contacts.Clear();
			pendingLevel = null;
			loadedLevel = index;
			Print("level: " + index);
			if(scenes.TryGetValue(index, out Action builder)) Build(builder);
		}

		internal static void RequestLevel(int index) {
			pendingLevel = index;
		}

		public static void Frames(int count) {
			for(int i = 0; i < count && !Quitting; i++) Frame();
		}

		public static void Frame() {
			frame++;
			// Each frame adds exactly 0.02 s and runs FixedUpdate once. Unity's frame time varies,
			// and it may run FixedUpdate zero or several times per frame.
			time += FrameTime;
			foreach(MonoBehaviour mb in Live())
				if(!mb.started && !mb.destroyed && mb.gameObject.activeInHierarchy) {
					mb.started = true;
					Call(mb, "Start", null);
				}
			Send("FixedUpdate");
			PhysicsStep();
			Send("Update");
			foreach(Coroutine co in coroutines.ToList())
				if(!co.done && co.owner.gameObject.activeInHierarchy && frame >= co.resumeFrame && time >= co.resumeAt - 1e-6) Step(co);
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
			foreach(Timed t in timed.Where(t => time >= t.due - 1e-6).ToList()) {
				timed.Remove(t);
				if(t.owner == null || !t.owner.destroyed) t.action();
			}
			Send("LateUpdate");
			GUI.labels.Clear();
			Send("OnGUI");
			foreach(Object o in pendingDestroy.ToList()) DestroyNow(o);
			pendingDestroy.Clear();
			objects.RemoveAll(o => o.destroyed);
			Input.Clear();
			if(pendingLevel.HasValue) LoadLevel(pendingLevel.Value);
		}

		internal static void Register(GameObject go) {
			go.order = nextOrder++;
			objects.Add(go);
		}

		public static IEnumerable<GameObject> Objects() {
			return objects.Where(o => !o.destroyed).ToList();
		}

		static List<MonoBehaviour> Live() {
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach(GameObject go in objects)
				if(go.activeInHierarchy)
					foreach(Component c in go.components)
						if(c is MonoBehaviour mb && mb.enabled && mb.awoken) live.Add(mb);
			return live;
		}

		static void Send(string message) {
			foreach(MonoBehaviour mb in Live())
				if(mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, message, null);
		}

		internal static void Wake(MonoBehaviour mb) {
			if(building > 0 || mb.destroyed) return;
			if(!mb.awoken) {
				mb.awoken = true;
				Call(mb, "Awake", null);
			}
			if(mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable", null);
		}

		internal static void ActiveChanged(GameObject go, bool nowActive) {
			foreach(MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) {
				if(nowActive) Wake(mb);
				else if(mb.awoken) {
					StopCoroutines(mb, null);
					if(mb.enabled) Call(mb, "OnDisable", null);
				}
			}
			foreach(Transform child in go.transform.children.ToList())
				if(child.gameObject.activeSelf) ActiveChanged(child.gameObject, nowActive);
		}

		/// <summary>
		/// Calls an engine message or SendMessage target by name, public or not, in the class or a
		/// base; a script's exception is printed, as Unity logs it, and the frame goes on.
		/// </summary>
		internal static object Call(MonoBehaviour mb, string name, object[] args) {
			MethodInfo m = Find(mb.GetType(), name, args == null ? 0 : args.Length);
			if(m == null && args != null) {
				m = Find(mb.GetType(), name, 0);
				args = null;
			}
			if(m == null) return null;
			try {
				return m.Invoke(mb, args);
			} catch(TargetInvocationException e) {
				Print("error: " + mb.GetType().Name + "." + name + ": " + e.InnerException);
				return null;
			}
		}

		static MethodInfo Find(Type type, string name, int argCount) {
			if(methods.TryGetValue((type, name, argCount), out MethodInfo found)) return found;
			for(Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argCount);
			methods[(type, name, argCount)] = found;
			return found;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name) {
			Coroutine co = new Coroutine { owner = owner, routine = routine, methodName = name };
			Step(co);
			if(!co.done) coroutines.Add(co);
			return co;
		}

		static void Step(Coroutine co) {
			try {
				if(!co.routine.MoveNext()) {
					co.done = true;
					return;
				}
			} catch(Exception e) {
				co.done = true;
				Print("error: " + co.owner.GetType().Name + " coroutine: " + e);
				return;
			}
			co.resumeFrame = frame + 1;
			// Any yield other than WaitForSeconds resumes the next frame, including a yielded
			// Coroutine, where Unity waits until that coroutine finishes.
			co.resumeAt = co.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name) {
			foreach(Coroutine co in coroutines)
				if(co.owner == owner && (name == null || co.methodName == name)) co.done = true;
		}

		internal static void Schedule(float delay, MonoBehaviour owner, Action action) {
			timed.Add(new Timed { due = time + delay, owner = owner, action = action });
		}

		internal static void ScheduleDestroy(Object obj, float delay) {
			if(delay <= 0) pendingDestroy.Add(obj);
			else Schedule(delay, null, () => pendingDestroy.Add(obj));
		}

		static void DestroyNow(Object obj) {
			if(obj.destroyed) return;
			if(obj is GameObject go) {
				go.transform.SetParentLocal(null);
				MarkDestroyed(go);
			} else if(obj is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		static void MarkDestroyed(GameObject go) {
			go.destroyed = true;
			foreach(Component c in go.components) c.destroyed = true;
			foreach(Transform child in go.transform.children.ToList()) MarkDestroyed(child.gameObject);
		}

		/// <summary>
		/// Bodies move by their velocity; then trigger pairs that start or stop overlapping are told.
		/// </summary>
		static void PhysicsStep() {
			// Bodies only move by their velocity here, with no gravity and no collision response;
			// in Unity a Rigidbody2D falls under gravity by default and solid colliders push
			// apart.
			foreach(GameObject go in objects)
				if(go.activeInHierarchy && go.GetComponent<Rigidbody2D>() is Rigidbody2D body)
					go.transform.position += (Vector3)(body.velocity * FrameTime);
			List<Collider2D> live = Physics2D.LiveColliders();
			HashSet<Collider2D> alive = new HashSet<Collider2D>(live);
			contacts.RemoveWhere(p => !alive.Contains(p.Item1) || !alive.Contains(p.Item2));
			for(int i = 0; i < live.Count; i++) {
				for(int j = i + 1; j < live.Count; j++) {
					Collider2D a = live[i], b = live[j];
					// Any pair that includes a trigger is checked, even with no Rigidbody2D on
					// either side, although Unity sends trigger messages only when one side has a
					// Rigidbody2D.
					if(a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)) continue;
					bool touching = a.Overlaps(b);
					if(touching == contacts.Contains((a, b))) continue;
					string message = touching ? "OnTriggerEnter2D" : "OnTriggerExit2D";
					if(touching) contacts.Add((a, b));
					else contacts.Remove((a, b));
					if(a.gameObject.activeInHierarchy) a.gameObject.SendMessage(message, b);
					if(b.gameObject.activeInHierarchy) b.gameObject.SendMessage(message, a);
				}
			}
		}
	}
}
