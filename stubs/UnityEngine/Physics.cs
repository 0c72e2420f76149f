// Stand-in for UnityEngine physics (Unity 5.x): box Collider/Collider2D, Bounds, Ray, RaycastHit(2D), Physics.RaycastAll, Physics2D.Linecast/RaycastAll.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center;
		public Vector3 extents;

		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.extents = size * 0.5f; }

		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}

	public struct Ray
	{
		private Vector3 m_Origin;
		private Vector3 m_Direction;

		public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }

		public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
		public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }

		public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
	}

	public struct RaycastHit2D
	{
		// null when nothing was hit.
		public Collider2D collider { get; set; }
		public Vector2 point { get; set; }
		public Vector2 normal { get; set; }
		public float distance { get; set; }
		// Position of the hit along the query, 0 (start) to 1 (end) for Linecast.
		public float fraction { get; set; }
	}

	// A 3D box collider: world box = transform.position + center*lossyScale, size*|lossyScale|; rotation ignored.
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector3 abs = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
				return new Bounds(transform.position + Vector3.Scale(center, s), Vector3.Scale(size, abs));
			}
		}
	}

	// A 2D box collider (like BoxCollider2D): an oriented box, offset*lossyScale and extents size*|lossyScale|/2,
	// turned with the transform's world z rotation about transform.position.
	public class Collider2D : Behaviour
	{
		public Vector2 offset;
		public Vector2 size = Vector2.one;
		public bool isTrigger;

		// cos/sin of the world z rotation.
		internal void Turn(out float c, out float s)
		{
			double a = transform.eulerAngles.z * Math.PI / 180.0;
			c = (float)Math.Cos(a); s = (float)Math.Sin(a);
		}

		// The box in its own frame (world turned back by the z rotation about the world origin): centre, half size.
		internal void LocalBox(float c, float s, out Vector2 p, out Vector2 h)
		{
			Vector3 sc = transform.lossyScale;
			Vector2 o = new Vector2(offset.x * sc.x, offset.y * sc.y);
			p = Back(transform.position, c, s) + o;
			h = new Vector2(size.x * Math.Abs(sc.x) * 0.5f, size.y * Math.Abs(sc.y) * 0.5f);
		}

		internal static Vector2 Back(Vector2 v, float c, float s) { return new Vector2(c * v.x + s * v.y, c * v.y - s * v.x); }
		internal static Vector2 Forth(Vector2 v, float c, float s) { return new Vector2(c * v.x - s * v.y, s * v.x + c * v.y); }

		// The axis-aligned box around the turned box.
		public Bounds bounds
		{
			get
			{
				float c, s; Vector2 p, h;
				Turn(out c, out s);
				LocalBox(c, s, out p, out h);
				Vector2 m = Forth(p, c, s);
				float ac = Math.Abs(c), as_ = Math.Abs(s);
				Vector3 e = new Vector3(ac * h.x + as_ * h.y, as_ * h.x + ac * h.y, 0f);
				return new Bounds(new Vector3(m.x, m.y, transform.position.z), e * 2f);
			}
		}

		public bool OverlapPoint(Vector2 point)
		{
			float c, s; Vector2 p, h;
			Turn(out c, out s);
			LocalBox(c, s, out p, out h);
			Vector2 q = Back(point, c, s), mn = p - h, mx = p + h;
			return q.x >= mn.x && q.x <= mx.x && q.y >= mn.y && q.y <= mx.y;
		}
	}

	internal static class PhysicsWorld
	{
		internal static bool InMask(GameObject go, int layerMask)
		{
			int layer = go.layer;
			return layer >= 0 && layer < 32 && (layerMask & (1 << layer)) != 0;
		}

		internal static List<Collider2D> Colliders2D(int layerMask)
		{
			List<Collider2D> list = new List<Collider2D>();
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider2D)))
			{
				Collider2D c = o as Collider2D;
				if (c != null && c.enabled && InMask(c.gameObject, layerMask)) list.Add(c);
			}
			return list;
		}

		internal static List<Collider> Colliders3D(int layerMask)
		{
			List<Collider> list = new List<Collider>();
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
			{
				Collider c = o as Collider;
				if (c != null && c.enabled && InMask(c.gameObject, layerMask)) list.Add(c);
			}
			return list;
		}

		// Slab test of the ray o + d*t (t in [0, maxT]) against the box [mn, mx] over the first n axes.
		// Returns false on a miss; tEnter 0 with axis -1 when o is inside the box.
		internal static bool Slab(float[] o, float[] d, float[] mn, float[] mx, int n, double maxT,
			out double tEnter, out int axis)
		{
			tEnter = 0; axis = -1;
			double tExit = maxT;
			for (int i = 0; i < n; i++)
			{
				if (d[i] == 0f)
				{
					if (o[i] < mn[i] || o[i] > mx[i]) return false;
					continue;
				}
				double t1 = (mn[i] - (double)o[i]) / d[i];
				double t2 = (mx[i] - (double)o[i]) / d[i];
				if (t1 > t2) { double tmp = t1; t1 = t2; t2 = tmp; }
				if (t1 > tEnter) { tEnter = t1; axis = i; }
				if (t2 < tExit) tExit = t2;
				if (tEnter > tExit) return false;
			}
			return true;
		}
	}

	public static class Physics
	{
		// Every enabled 3D box on an active object in the mask that the ray enters, nearest first.
		// Like Unity, a ray starting inside a collider does not hit it.
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
		{
			Vector3 dir = direction.normalized;
			List<RaycastHit> hits = new List<RaycastHit>();
			if (dir.sqrMagnitude == 0f) return hits.ToArray();
			float[] o = { origin.x, origin.y, origin.z };
			float[] d = { dir.x, dir.y, dir.z };
			foreach (Collider c in PhysicsWorld.Colliders3D(layerMask))
			{
				Bounds b = c.bounds;
				Vector3 mn = b.min, mx = b.max;
				double t; int axis;
				if (!PhysicsWorld.Slab(o, d, new[] { mn.x, mn.y, mn.z }, new[] { mx.x, mx.y, mx.z }, 3, maxDistance, out t, out axis)) continue;
				if (axis < 0) continue;
				RaycastHit h = new RaycastHit();
				h.collider = c;
				h.distance = (float)t;
				h.point = origin + dir * (float)t;
				Vector3 n = Vector3.zero;
				if (axis == 0) n.x = d[0] > 0 ? -1f : 1f;
				else if (axis == 1) n.y = d[1] > 0 ? -1f : 1f;
				else n.z = d[2] > 0 ? -1f : 1f;
				h.normal = n;
				hits.Add(h);
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}
	}

	public static class Physics2D
	{
		// Hits of the segment/ray against every enabled 2D box on an active object in the mask, nearest first
		// (ties: smaller z, nearer the camera, first). A start inside a box hits it at the start with distance 0.
		private static List<RaycastHit2D> Cast(Vector2 origin, Vector2 dir, double maxT, float length, int layerMask)
		{
			List<RaycastHit2D> hits = new List<RaycastHit2D>();
			List<float> zs = new List<float>();
			foreach (Collider2D c in PhysicsWorld.Colliders2D(layerMask))
			{
				// Slab test in the box's own frame; point and normal are turned back to the world.
				float cs, sn; Vector2 bp, bh;
				c.Turn(out cs, out sn);
				c.LocalBox(cs, sn, out bp, out bh);
				Vector2 mn = bp - bh, mx = bp + bh;
				Vector2 lo = Collider2D.Back(origin, cs, sn), ld = Collider2D.Back(dir, cs, sn);
				float[] o = { lo.x, lo.y };
				float[] d = { ld.x, ld.y };
				float z = c.transform.position.z;
				double t; int axis;
				if (!PhysicsWorld.Slab(o, d, new[] { mn.x, mn.y }, new[] { mx.x, mx.y }, 2, maxT, out t, out axis)) continue;
				RaycastHit2D h = new RaycastHit2D();
				h.collider = c;
				if (axis < 0)
				{
					h.point = origin;
					h.normal = -dir;
					h.distance = 0f;
					h.fraction = 0f;
				}
				else
				{
					Vector2 p = new Vector2((float)(lo.x + ld.x * t), (float)(lo.y + ld.y * t));
					// Put the point exactly on the face that was entered.
					if (axis == 0) p.x = d[0] > 0 ? mn.x : mx.x; else p.y = d[1] > 0 ? mn.y : mx.y;
					h.point = Collider2D.Forth(p, cs, sn);
					Vector2 n = Vector2.zero;
					if (axis == 0) n.x = d[0] > 0 ? -1f : 1f; else n.y = d[1] > 0 ? -1f : 1f;
					h.normal = Collider2D.Forth(n, cs, sn);
					h.distance = (float)t;
					h.fraction = length > 0f ? (float)(t / length) : 0f;
				}
				int i = 0;
				while (i < hits.Count && (hits[i].distance < h.distance || (hits[i].distance == h.distance && zs[i] <= z))) i++;
				hits.Insert(i, h);
				zs.Insert(i, z);
			}
			return hits;
		}

		// First hit along the segment start -> end (collider null when nothing is hit).
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			Vector2 delta = end - start;
			float len = delta.magnitude;
			Vector2 dir = len > 0f ? new Vector2(delta.x / len, delta.y / len) : Vector2.zero;
			List<RaycastHit2D> hits = Cast(start, dir, len, len, layerMask);
			return hits.Count > 0 ? hits[0] : new RaycastHit2D();
		}

		// All hits along the ray, nearest first. A zero (2D) direction, as from an orthographic camera's
		// ScreenPointToRay, gives the boxes containing the origin.
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			Vector2 dir = direction.normalized;
			return Cast(origin, dir, distance, float.IsInfinity(distance) ? 0f : distance, layerMask).ToArray();
		}
	}
}
