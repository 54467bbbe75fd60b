// Stand-in of the Unity engine (not the engine): rigidbodies, sphere and box triggers, raycasts and the camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1, drag, angularDrag;
		/// <summary>
		/// Both flags start false here, while a new Unity Rigidbody has useGravity on; Physics.Step
		/// below never applies gravity or angularDrag, whatever these hold.
		/// </summary>
		public bool useGravity, isKinematic;
		public void AddForce(Vector3 f) => AddForce(f, ForceMode.Force);
		/// <summary>
		/// Velocity changes at once here; Unity stores the force and changes velocity only during
		/// the next physics step.
		/// </summary>
		public void AddForce(Vector3 f, ForceMode mode)
		{
			float dt = Time.fixedDeltaTime;
			switch (mode)
			{
				case ForceMode.Force: velocity += f / mass * dt; break;
				case ForceMode.Acceleration: velocity += f * dt; break;
				case ForceMode.Impulse: velocity += f / mass; break;
				default: velocity += f; break;
			}
		}
		public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
		public void AddRelativeForce(Vector3 f) => AddForce(transform.rotation * f);
		/// <summary>
		/// Divides by mass rather than by the inertia tensor Unity uses, so the shape of the body
		/// plays no part.
		/// </summary>
		public void AddTorque(Vector3 t) => angularVelocity += t / mass * Time.fixedDeltaTime;
		public Vector3 position { get => transform.position; set => transform.position = value; }
		public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
		internal override void CopyTo(Component c)
		{
			var r = (Rigidbody)c;
			r.mass = mass; r.drag = drag; r.angularDrag = angularDrag; r.useGravity = useGravity; r.isKinematic = isKinematic;
			r.velocity = velocity; r.angularVelocity = angularVelocity;
		}
	}

	/// <summary>Pushes its object's rigidbody by relativeForce (in the object's own axes) every physics step.</summary>
	public class ConstantForce : Behaviour
	{
		public Vector3 relativeForce;
		internal override void CopyTo(Component c) { base.CopyTo(c); ((ConstantForce)c).relativeForce = relativeForce; }
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		public Vector3 center;
		public Rigidbody attachedRigidbody
		{
			get { for (var t = transform; t != null; t = t.parent) { var r = t.gameObject.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
		}
		internal Vector3 WorldCenter => transform.position + transform.rotation * center;
		/// <summary>Radius of the sphere that bounds the collider.</summary>
		internal virtual float Reach => 0;
		internal virtual bool Contains(Vector3 p) => false;
		internal virtual float? Ray(Vector3 o, Vector3 d) => null;
		internal override void CopyTo(Component c) { var k = (Collider)c; k.isTrigger = isTrigger; k.enabled = enabled; k.center = center; }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override float Reach => radius;
		internal override bool Contains(Vector3 p) => (p - WorldCenter).sqrMagnitude < radius * radius;
		internal override float? Ray(Vector3 o, Vector3 d)
		{
			Vector3 m = o - WorldCenter;
			float b = Vector3.Dot(m, d), c = m.sqrMagnitude - radius * radius;
			if (c > 0 && b > 0) return null;
			float disc = b * b - c;
			if (disc < 0) return null;
			return Math.Max(0, -b - (float)Math.Sqrt(disc));
		}
		internal override void CopyTo(Component c) { base.CopyTo(c); ((SphereCollider)c).radius = radius; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override float Reach => size.magnitude / 2;
		internal override bool Contains(Vector3 p)
		{
			var l = Quaternion.Inverse(transform.rotation) * (p - WorldCenter);
			return Math.Abs(l.x) < size.x / 2 && Math.Abs(l.y) < size.y / 2 && Math.Abs(l.z) < size.z / 2;
		}
		internal override float? Ray(Vector3 o, Vector3 d)
		{
			var inv = Quaternion.Inverse(transform.rotation);
			Vector3 lo = inv * (o - WorldCenter), ld = inv * d;
			float tmin = 0, tmax = float.MaxValue;
			float[] po = { lo.x, lo.y, lo.z }, pd = { ld.x, ld.y, ld.z }, h = { size.x / 2, size.y / 2, size.z / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(pd[i]) < 1e-9f) { if (Math.Abs(po[i]) > h[i]) return null; continue; }
				float t1 = (-h[i] - po[i]) / pd[i], t2 = (h[i] - po[i]) / pd[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2)); tmax = Math.Min(tmax, Math.Max(t1, t2));
				if (tmin > tmax) return null;
			}
			return tmin;
		}
		internal override void CopyTo(Component c) { base.CopyTo(c); ((BoxCollider)c).size = size; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform => collider?.transform;
		public Rigidbody rigidbody => collider?.attachedRigidbody;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float d) => origin + direction * d;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Live() => Engine.FindAll<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToList();
		// An object made during a frame's Update joins the simulation after its Start (in Unity its first physics step comes in the next frame, after Start).
		static bool Started(GameObject go) => go.GetComponents<MonoBehaviour>().All(m => m.started || !m.enabled);

		/// <summary>One physics step: rigidbodies move, then triggers that begin to overlap (swept over the step) are told.</summary>
		internal static void Step(float dt)
		{
			// The sweep starts where each collider is when the step begins, so it covers the step's own
			// motion only and not a script's move between steps (a z pinned back, a spent shot parked off
			// the plane), which is a teleport and not a path.
			var from = Live().ToDictionary(c => c, c => c.WorldCenter);
			foreach (var f in Engine.FindAll<ConstantForce>())
				if (f.isActiveAndEnabled && Started(f.gameObject)) f.GetComponent<Rigidbody>()?.AddRelativeForce(f.relativeForce);
			foreach (var r in Engine.FindAll<Rigidbody>())
			{
				if (r.isKinematic || !r.gameObject.activeInHierarchy || !Started(r.gameObject)) continue;
				if (r.drag > 0) r.velocity *= Math.Max(0, 1 - r.drag * dt);
				r.transform.position += r.velocity * dt;
				if (r.angularVelocity.sqrMagnitude > 0)
					r.transform.rotation = Quaternion.AngleAxis(r.angularVelocity.magnitude * Mathf.Rad2Deg * dt, r.angularVelocity) * r.transform.rotation;
			}
			var cols = Live().Where(c => Started(c.gameObject)).ToList();
			var now = new HashSet<(Collider, Collider)>();
			var pos = cols.ToDictionary(c => c, c => c.WorldCenter);
			var moved = cols.Where(c => c.attachedRigidbody != null).ToList();
			var enter = new List<(Collider, Collider)>();
			foreach (var a in moved)
				foreach (var b in cols)
				{
					// Pairs where neither collider is a trigger are skipped, so solid colliders
					// pass through each other with no OnCollisionEnter, and only the start of an
					// overlap is reported: no OnTriggerStay or OnTriggerExit, both of which Unity
					// also sends.
					if (a == b || (!a.isTrigger && !b.isTrigger)) continue;
					if (b.attachedRigidbody != null && moved.IndexOf(b) < moved.IndexOf(a)) continue;
					if (a.transform.root == b.transform.root) continue;
					var key = Key(a, b);
					if (now.Contains(key)) continue;
					Vector3 pa = pos[a], pb = pos[b];
					Vector3 qa = from.TryGetValue(a, out var fa) ? fa : pa, qb = from.TryGetValue(b, out var fb) ? fb : pb;
					if (!Overlap(qa - qb, pa - pb, a, b)) continue;
					now.Add(key);
					if (!touching.Contains(key)) enter.Add((a, b));
				}
			touching = now;
			foreach (var (a, b) in enter)
			{
				// Unity leaves the order open; here an object without a rigidbody (a planet, a mine) hears
				// of the unit that flew into it before the unit does.
				if (b.attachedRigidbody == null) { Tell(b, a); Tell(a, b); }
				else { Tell(a, b); Tell(b, a); }
			}
		}
		static (Collider, Collider) Key(Collider a, Collider b) => a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a);
		static void Tell(Collider self, Collider other)
		{
			if (self.destroyed || other.destroyed) return;
			Engine.SendToObject(self.gameObject, "OnTriggerEnter", other);
			var r = self.attachedRigidbody;
			if (r != null && r.gameObject != self.gameObject) Engine.SendToObject(r.gameObject, "OnTriggerEnter", other);
		}
		// Closest approach of the two centres over the step, against the sum of their reaches.
		static bool Overlap(Vector3 relFrom, Vector3 relTo, Collider a, Collider b)
		{
			float reach = a.Reach + b.Reach;
			Vector3 d = relTo - relFrom;
			float t = d.sqrMagnitude < 1e-12f ? 1 : Mathf.Clamp01(-Vector3.Dot(relFrom, d) / d.sqrMagnitude);
			Vector3 closest = relFrom + d * t;
			if (closest.sqrMagnitude > reach * reach) return false;
			if (a is SphereCollider && b is SphereCollider) return true;
			// A box: test the sphere's centre (or the box's centre) against the other shape.
			Vector3 pa = a.WorldCenter, pb = b.WorldCenter;
			// Boxes are tested only through their bounding spheres and a few points, so two boxes
			// that overlap with neither centre inside the other count as apart; Unity tests the
			// true shapes.
			return a.Contains(pb) || b.Contains(pa) || (a is SphereCollider sa && b.Contains(pa + (pb - pa).normalized * sa.radius)) || (b is SphereCollider sb && a.Contains(pb + (pa - pb).normalized * sb.radius));
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			direction = direction.normalized;
			if (direction.sqrMagnitude == 0) return false;
			float best = maxDistance;
			bool found = false;
			foreach (var c in Live())
			{
				if (c.Contains(origin)) continue;
				var t = c.Ray(origin, direction);
				if (t.HasValue && t.Value <= best) { best = t.Value; found = true; hit = new RaycastHit { collider = c, distance = t.Value, point = origin + direction * t.Value }; }
			}
			return found;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) => Raycast(origin, direction, out hit, float.MaxValue);
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) => Raycast(origin, direction, out _, maxDistance);
		public static bool Raycast(Vector3 origin, Vector3 direction) => Raycast(origin, direction, out _, float.MaxValue);
		public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit, float.MaxValue);
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) => Raycast(ray.origin, ray.direction, out hit, maxDistance);
	}

	/// <summary>A perspective camera: Camera.main is the enabled camera on the object tagged MainCamera.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;
		public bool orthographic;
		public float orthographicSize = 5;
		public static Camera main
		{
			get
			{
				foreach (var c in Engine.FindAll<Camera>()) if (c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera") return c;
				return null;
			}
		}
		float Focal => Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
		/// <summary>
		/// Always a perspective projection: orthographic and orthographicSize are ignored here,
		/// unlike Unity.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			if (Math.Abs(l.z) < 1e-6f) l.z = 1e-6f;
			float f = Focal;
			return new Vector3(Screen.width / 2f + l.x / l.z * f, Screen.height / 2f + l.y / l.z * f, l.z);
		}
		public Ray ScreenPointToRay(Vector3 s)
		{
			float f = Focal;
			var dir = new Vector3((s.x - Screen.width / 2f) / f, (s.y - Screen.height / 2f) / f, 1);
			return new Ray(transform.position, transform.rotation * dir);
		}
		/// <summary>
		/// Moves s.z along the ray, so off-centre points land nearer the camera than depth s.z;
		/// Unity places the point at depth s.z, the inverse of the z that WorldToScreenPoint
		/// returns.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 s) => ScreenPointToRay(s).GetPoint(s.z);
		internal override void CopyTo(Component c) { base.CopyTo(c); var k = (Camera)c; k.fieldOfView = fieldOfView; k.orthographic = orthographic; }
	}
}
