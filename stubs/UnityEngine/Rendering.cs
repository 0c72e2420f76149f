// Stand-in for UnityEngine renderers and assets (Unity 5.x) as plain data: Renderer, SpriteRenderer, LineRenderer, MeshFilter, Mesh, Material, Texture(2D), Sprite, AudioClip, Animator.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Sprite() { }
	}

	public class AudioClip : Object
	{
		public AudioClip() { }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
		public Vector3[] normals = new Vector3[0];

		public Mesh() { }

		// Per-vertex normals: the normalised sum of the normals of the triangles using each vertex.
		public void RecalculateNormals()
		{
			Vector3[] n = new Vector3[vertices.Length];
			for (int i = 0; i + 2 < triangles.Length; i += 3)
			{
				int a = triangles[i], b = triangles[i + 1], c = triangles[i + 2];
				Vector3 f = Vector3.Cross(vertices[b] - vertices[a], vertices[c] - vertices[a]);
				n[a] = n[a] + f; n[b] = n[b] + f; n[c] = n[c] + f;
			}
			for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
			normals = n;
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Renderer : Component
	{
		public Material material;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		public float startWidth = 1f;
		public float endWidth = 1f;
		public Color startColor = Color.white;
		public Color endColor = Color.white;
		public Vector3[] positions = new Vector3[2];

		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }

		public void SetPosition(int index, Vector3 position)
		{
			// A fresh array each time, so copies made by Instantiate never share it.
			Vector3[] p = (Vector3[])positions.Clone();
			p[index] = position;
			positions = p;
		}
	}

	// Keeps bool parameters; there are no controllers or states to drive.
	public class Animator : Behaviour
	{
		private Dictionary<string, bool> bools;

		public void SetBool(string name, bool value)
		{
			// Copy on write, so copies made by Instantiate never share the table.
			Dictionary<string, bool> d = bools == null ? new Dictionary<string, bool>() : new Dictionary<string, bool>(bools);
			d[name] = value;
			bools = d;
		}
	}
}
