// Stand-in for Unity physics: box colliders in world space, triggers, raycasts and a plain Rigidbody.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Gives an axis-aligned box. Only the center is rotated; the size is scaled but not rotated.
	/// Unity's BoxCollider turns with its transform.
	/// </summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual Vector3 Center { get { return Vector3.zero; } }
		internal virtual Vector3 Size { get { return Vector3.one; } }
		internal void Box(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(Center), s = Vector3.Scale(Size, transform.lossyScale) * 0.5f;
			s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			min = c - s;
			max = c + s;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return size; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
		public float mass = 1f;
		internal Vector3 force;
		public void AddForce(Vector3 f) { force = force + f; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		internal void Step(float dt)
		{
			if (!isKinematic)
			{
				velocity = velocity + force / mass * dt;
				if (useGravity) velocity = velocity + Physics.gravity * dt;
				transform.position = transform.position + velocity * dt;
			}
			force = Vector3.zero;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float d) { return origin + direction * d; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(new Ray(origin, direction), out hit, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }
		/// <summary>
		/// Each collider from Engine.ActiveColliders is tested whatever its layer, and a ray
		/// starting inside a box hits it at distance zero. Unity skips colliders that contain the
		/// origin.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			float best = distance;
			foreach (Collider c in Engine.ActiveColliders())
			{
				Vector3 min, max;
				c.Box(out min, out max);
				float d;
				if (Slab(ray, min, max, out d) && d <= best) { best = d; hit.collider = c; }
			}
			if (hit.collider == null) return false;
			hit.distance = best;
			hit.point = ray.GetPoint(best);
			return true;
		}

		static bool Slab(Ray r, Vector3 min, Vector3 max, out float dist)
		{
			float t0 = 0f, t1 = float.PositiveInfinity;
			float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			dist = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
				float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
				if (a > b) { float t = a; a = b; b = t; }
				t0 = Math.Max(t0, a);
				t1 = Math.Min(t1, b);
				if (t0 > t1) return false;
			}
			dist = t0;
			return true;
		}

		internal static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin, amax, bmin, bmax;
			a.Box(out amin, out amax);
			b.Box(out bmin, out bmax);
			return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
		}
	}
}
