// Stand-in for the Unity engine (UnityEngine): plain physics. Rigidbodies fall and drag, colliders
// are boxes around their objects, and touches are sent as OnTriggerEnter or OnCollisionEnter.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component {
		public float mass = 1, drag;
		public bool useGravity = true;
		public Vector3 velocity;
		Vector3 force;

		public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force) {
			if (mode == ForceMode.Impulse) velocity += force / mass;
			else this.force += force;
		}

		public void AddForceAtPosition (Vector3 force, Vector3 position) {
			AddForce(force);
		}

		// Falls off from the full force at the centre to nothing at the radius.
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode) {
			var away = transform.position - explosionPosition;
			if (away.magnitude < explosionRadius)
				AddForce(away.normalized * explosionForce * (1 - away.magnitude / explosionRadius), mode);
		}

		internal void Move (float dt) {
			if (useGravity) velocity += new Vector3(0, -9.81f, 0) * dt;
			velocity += force / mass * dt;
			force = Vector3.zero;
			velocity *= Math.Max(0, 1 - drag * dt);
			transform.position += velocity * dt;
		}
	}

	// A box of size around its object's position.
	public class Collider : Component {
		public Vector3 size = Vector3.one;
		public bool isTrigger;

		internal Vector3 min { get { return transform.position - size / 2; } }
		internal Vector3 max { get { return transform.position + size / 2; } }

		internal bool Touches (Collider other) {
			for (int k = 0; k < 3; k++)
				if (min[k] >= other.max[k] || other.min[k] >= max[k]) return false;
			return true;
		}
	}

	public class Collision {
		public Collider collider;
	}

	public struct RaycastHit {
		public float distance;
		public Vector3 point, normal;
		public Transform transform;
	}

	public static class Physics {
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// The nearest box the ray enters; a box the ray starts inside is passed over, as in Unity.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			var dir = direction.normalized;
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (var c in Host.Live<Collider>()) {
				float near = 0, far = distance;
				int axis = -1;
				for (int k = 0; k < 3; k++) {
					float t1 = (c.min[k] - origin[k]) / dir[k], t2 = (c.max[k] - origin[k]) / dir[k];
					if (t1 > t2) { var swap = t1; t1 = t2; t2 = swap; }
					if (t1 > near) { near = t1; axis = k; }
					far = Math.Min(far, t2);
				}
				if (axis < 0 || near > far || near >= hitInfo.distance) continue;
				var normal = Vector3.zero;
				normal[axis] = -Math.Sign(dir[axis]);
				hitInfo = new RaycastHit { distance = near, point = origin + dir * near, normal = normal, transform = c.transform };
			}
			return hitInfo.transform != null;
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius) {
			return Host.Live<Collider>().Where(c => Vector3.Distance(position, new Vector3(Math.Clamp(position.x, c.min.x, c.max.x),
				Math.Clamp(position.y, c.min.y, c.max.y), Math.Clamp(position.z, c.min.z, c.max.z))) <= radius).ToArray();
		}

		internal static void Reset () {
			touching.Clear();
		}

		// One fixed step: move the bodies, then report the pairs that start to touch.
		internal static void Step () {
			foreach (var body in Host.Live<Rigidbody>().ToList()) body.Move(Time.fixedDeltaTime);
			var cols = Host.Live<Collider>().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++) {
					Collider a = cols[i], b = cols[j];
					if ((!a.rigidbody && !b.rigidbody) || !a.Touches(b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					if (a.isTrigger || b.isTrigger) {
						Host.Send(a.gameObject, "OnTriggerEnter", b);
						Host.Send(b.gameObject, "OnTriggerEnter", a);
					} else {
						Host.Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
						Host.Send(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
					}
				}
			touching = now;
		}
	}
}
