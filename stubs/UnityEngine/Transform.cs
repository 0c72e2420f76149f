// Stand-in for UnityEngine.Transform (Unity 5.x): hierarchy with local/world position, rotation and scale.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentRef;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 lp;
		Quaternion lr = Quaternion.identity;
		Vector3 ls = Vector3.one;
		// The local Euler angles last set, kept so they read back exactly (like Unity's inspector hint).
		Vector3? eulerHint;

		internal Transform() { }

		// Setting keeps the world position, rotation and scale; null detaches at once.
		public Transform parent
		{
			get { return parentRef; }
			set { SetParent(value); }
		}

		internal void SetParent(Transform p, bool worldPositionStays = true)
		{
			if ((object)p != null && p.destroyed) p = null;
			if (ReferenceEquals(p, parentRef)) return;
			for (Transform t = p; t != null; t = t.parentRef)
				if (ReferenceEquals(t, this)) { Debug.LogError("SetParent: can't parent " + name + " under its own child"); return; }
			Vector3 wp = position, wsc = lossyScale;
			Quaternion wr = rotation;
			Vector3? hint = parentRef == null || IsIdentity(parentRef.rotation) ? eulerHint : null;
			if (parentRef != null) parentRef.children.Remove(this);
			parentRef = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				if (p == null || IsIdentity(p.rotation)) eulerHint = hint;
				localScale = p == null ? wsc : Div(wsc, p.lossyScale);
			}
			Engine.RefreshTree(go);
		}

		internal void Attach(Transform p) { parentRef = p; p.children.Add(this); }

		internal void CopyLocal(Transform t) { lp = t.lp; lr = t.lr; ls = t.ls; eulerHint = t.eulerHint; }

		internal void SetWorld(Transform t)
		{
			lp = t.position; lr = t.rotation; ls = t.ls;
			eulerHint = t.parentRef == null ? t.eulerHint : null;
		}

		public int childCount { get { return children.Count; } }

		/// <summary>
		/// An index out of range throws List's ArgumentOutOfRangeException here, where Unity throws
		/// its own exception.
		/// </summary>
		public Transform GetChild(int index) { return children[index]; }

		// The direct child with that name, or null.
		public Transform FindChild(string name)
		{
			// Unity's Find and FindChild also take a slash-separated path to deeper children; this
			// matches only a direct child's exact name.
			foreach (Transform c in children) if (c.name == name) return c;
			return null;
		}

		public Vector3 localPosition { get { return lp; } set { lp = value; } }

		public Vector3 position
		{
			get { return parentRef == null ? lp : parentRef.LocalToWorld(lp); }
			set { lp = parentRef == null ? value : parentRef.WorldToLocal(value); }
		}

		public Quaternion localRotation { get { return lr; } set { lr = value; eulerHint = null; } }

		public Quaternion rotation
		{
			get { return parentRef == null ? lr : parentRef.rotation * lr; }
			set { localRotation = parentRef == null ? value : Quaternion.Inverse(parentRef.rotation) * value; }
		}

		// Unity-normalised angles in [0, 360).
		public Vector3 localEulerAngles
		{
			get { return eulerHint ?? Snap(lr.eulerAngles); }
			set
			{
				Vector3 n = new Vector3(Norm(value.x), Norm(value.y), Norm(value.z));
				lr = Quaternion.Euler(n);
				eulerHint = n;
			}
		}

		public Vector3 eulerAngles
		{
			get
			{
				if (parentRef == null || IsIdentity(parentRef.rotation)) return localEulerAngles;
				return Snap(rotation.eulerAngles);
			}
			set
			{
				if (parentRef == null || IsIdentity(parentRef.rotation)) localEulerAngles = value;
				else rotation = Quaternion.Euler(value);
			}
		}

		public Vector3 localScale { get { return ls; } set { ls = value; } }

		public Vector3 lossyScale { get { return parentRef == null ? ls : Vector3.Scale(parentRef.lossyScale, ls); } }

		internal Vector3 LocalToWorld(Vector3 p)
		{
			Vector3 v = lp + lr * Vector3.Scale(ls, p);
			return parentRef == null ? v : parentRef.LocalToWorld(v);
		}

		internal Vector3 WorldToLocal(Vector3 w)
		{
			Vector3 v = parentRef == null ? w : parentRef.WorldToLocal(w);
			return Div(Quaternion.Inverse(lr) * (v - lp), ls);
		}

		static Vector3 Div(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
		}

		static bool IsIdentity(Quaternion q) { return q.x == 0f && q.y == 0f && q.z == 0f; }

		static float Norm(float a)
		{
			a %= 360f;
			if (a < 0f) a += 360f;
			return a >= 360f ? 0f : a + 0f;
		}

		static float SnapOne(float a)
		{
			float r = (float)Math.Round(a);
			if (Math.Abs(a - r) < 1e-3f) a = r;
			return Norm(a);
		}

		static Vector3 Snap(Vector3 e) { return new Vector3(SnapOne(e.x), SnapOne(e.y), SnapOne(e.z)); }
	}
}
