// Stand-in for Unity's UnityEngine: plain physics (gravity, velocity, box overlaps as trigger events,
// raycasts) and the camera's projection. No collision response, no spin.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;

		/// <summary>One fixed step (0.02 s) of a 1 kg body.</summary>
		public void AddForce(Vector3 force) { velocity += force * 0.02f; }
		/// <summary>
		/// The force stays in world axes here; Unity's AddRelativeForce turns it by the body's
		/// rotation first.
		/// </summary>
		public void AddRelativeForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		/// <summary>
		/// This stub's body is empty, so nothing spins; in Unity it changes angular velocity.
		/// </summary>
		public void AddTorque(float x, float y, float z) { }
	}

	public class Collider : Component {
		public bool isTrigger;

		internal virtual Vector3 Min { get { return transform.position - new Vector3(0.5f, 0.5f, 0.5f); } }
		internal virtual Vector3 Max { get { return transform.position + new Vector3(0.5f, 0.5f, 0.5f); } }
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);
		public Vector3 center;

		internal override Vector3 Min { get { return transform.position + center - size * 0.5f; } }
		internal override Vector3 Max { get { return transform.position + center + size * 0.5f; } }
	}

	/// <summary>A unit box.</summary>
	public class MeshCollider : Collider { }

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics {
		static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders() {
			return Engine.Live().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
		}

		/// <summary>Moves the bodies, then sends OnTriggerEnter to both objects of each pair that starts to
		/// overlap where one is a trigger.</summary>
		internal static void Step() {
			foreach (Rigidbody body in Engine.Live().SelectMany(o => o.components.OfType<Rigidbody>()).Where(b => !b.isKinematic)) {
				body.velocity += gravity * Time.deltaTime;
				body.transform.position += body.velocity * Time.deltaTime;
			}
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++) {
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					// Unlike Unity, this stub needs no Rigidbody on either object to raise a
					// trigger, and it sends only OnTriggerEnter, never Stay or Exit.
					if ((a.isTrigger || b.isTrigger) && Enumerable.Range(0, 3).All(k => a.Min[k] <= b.Max[k] && b.Min[k] <= a.Max[k])) {
						now.Add((a, b));
						if (!touching.Contains((a, b))) {
							Trigger(a, b);
							Trigger(b, a);
						}
					}
				}
			}
			touching = now;
		}

		static void Trigger(Collider self, Collider other) {
			foreach (MonoBehaviour mb in self.gameObject.components.OfType<MonoBehaviour>().ToList()) {
				Engine.Call(mb, "OnTriggerEnter", other);
			}
		}

		/// <summary>Each live collider that the ray meets within the distance, at the point where it enters.</summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) {
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Colliders()) {
				// Because near starts at 0, a ray starting inside a collider hits it at its
				// origin; Unity skips colliders a ray starts inside.
				float near = 0, far = maxDistance;
				for (int k = 0; k < 3; k++) {
					if (Math.Abs(direction[k]) < 1e-9f) {
						if (origin[k] < c.Min[k] || origin[k] > c.Max[k]) {
							far = -1;
						}
						continue;
					}
					float t1 = (c.Min[k] - origin[k]) / direction[k], t2 = (c.Max[k] - origin[k]) / direction[k];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far) {
					hits.Add(new RaycastHit { point = origin + direction * near, collider = c });
				}
			}
			return hits.ToArray();
		}
	}

	/// <summary>A perspective camera looking along +z, with a vertical field of view of 60 degrees.</summary>
	public class Camera : Behaviour {
		const float tan = 0.57735f;

		public static Camera main {
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		static float aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 pixel) {
			Vector3 dir = new Vector3((pixel.x / Screen.width * 2 - 1) * tan * aspect, (pixel.y / Screen.height * 2 - 1) * tan, 1);
			return new Ray(transform.position, dir.normalized);
		}

		public Vector3 WorldToScreenPoint(Vector3 point) {
			Vector3 d = point - transform.position;
			return new Vector3((d.x / d.z / (tan * aspect) + 1) / 2 * Screen.width, (d.y / d.z / tan + 1) / 2 * Screen.height, d.z);
		}
	}
}
