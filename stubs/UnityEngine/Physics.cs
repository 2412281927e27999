// Plain stand-in for Unity's 2D physics: boxes at the objects' positions, bodies that move by their
// velocity, trigger enter and exit, OverlapPoint and Linecast. No gravity, friction or collision
// response.
using System.Collections.Generic;

namespace UnityEngine {
	public class Collider2D : Behaviour {
		public bool isTrigger;

		internal virtual Vector2 Size { get { return new Vector2(1, 1); } }
		internal virtual Vector2 Offset { get { return Vector2.zero; } }

		/// <summary>
		/// The box ignores the transform's rotation, while Unity's 2D colliders turn with their
		/// object.
		/// </summary>
		internal void Box(out Vector2 min, out Vector2 max) {
			Vector3 s = transform.localScale;
			Vector2 half = new Vector2(Mathf.Abs(s.x) * Size.x / 2, Mathf.Abs(s.y) * Size.y / 2);
			Vector2 center = (Vector2)transform.position + new Vector2(Offset.x * s.x, Offset.y * s.y);
			min = center - half;
			max = center + half;
		}

		internal bool Overlaps(Collider2D other) {
			Box(out Vector2 a0, out Vector2 a1);
			other.Box(out Vector2 b0, out Vector2 b1);
			return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y;
		}

		internal bool Holds(Vector2 p) {
			Box(out Vector2 min, out Vector2 max);
			return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y;
		}

		internal bool Crosses(Vector2 a, Vector2 b) {
			Box(out Vector2 min, out Vector2 max);
			float t0 = 0, t1 = 1;
			float[] start = { a.x, a.y }, delta = { b.x - a.x, b.y - a.y }, lo = { min.x, min.y }, hi = { max.x, max.y };
			for(int i = 0; i < 2; i++) {
				if(delta[i] == 0) {
					if(start[i] < lo[i] || start[i] > hi[i]) return false;
					continue;
				}
				float u = (lo[i] - start[i]) / delta[i], v = (hi[i] - start[i]) / delta[i];
				if(u > v) (u, v) = (v, u);
				t0 = Mathf.Max(t0, u);
				t1 = Mathf.Min(t1, v);
				if(t0 > t1) return false;
			}
			return true;
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		internal override Vector2 Size { get { return size; } }
		internal override Vector2 Offset { get { return offset; } }
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;

		/// <summary>
		/// Mass 1, one fixed step: the force times 0.02 joins the velocity.
		/// </summary>
		public void AddForce(Vector2 force) {
			velocity += force * Engine.FrameTime;
		}
	}

	public class PhysicsMaterial2D : Object {
		public float friction = 0.4f;

		public PhysicsMaterial2D(string name) {
			this.name = name;
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit) {
			return hit.collider != null;
		}
	}

	public static class LayerMask {
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Ground" };

		public static int NameToLayer(string layerName) {
			return string.IsNullOrEmpty(layerName) ? -1 : System.Array.IndexOf(names, layerName);
		}
	}

	public static class Physics2D {
		internal static List<Collider2D> LiveColliders() {
			List<Collider2D> live = new List<Collider2D>();
			foreach(GameObject go in Engine.Objects())
				if(go.activeInHierarchy)
					foreach(Component c in go.components)
						if(c is Collider2D col && col.enabled) live.Add(col);
			return live;
		}

		/// <summary>
		/// Where several colliders hold the point, the one made last wins.
		/// </summary>
		public static Collider2D OverlapPoint(Vector2 point) {
			Collider2D found = null;
			foreach(Collider2D c in LiveColliders())
				if(c.Holds(point)) found = c;
			return found;
		}

		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask) {
			// Returns the first crossed collider in object order, not the one nearest start as
			// Unity does. The hit also carries only the collider, with no point or distance.
			foreach(Collider2D c in LiveColliders())
				if((layerMask & (1 << c.gameObject.layer)) != 0 && c.Crosses(start, end)) return new RaycastHit2D { collider = c };
			return new RaycastHit2D();
		}
	}
}
