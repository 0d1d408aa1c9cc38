// A stand-in for the Unity engine API, not the engine: mesh data, and the components that hold a
// mesh, its material and a box collider. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Mesh
	{
		private int[] _triangles = new int[0];
		private Vector3[] _vertices = new Vector3[0];

		/// <summary>
		/// Refuses fewer vertices than the triangles refer to, as the engine does.
		/// </summary>
		public Vector3[] vertices
		{
			get { return _vertices; }
			set
			{
				CheckInRange(_triangles, value.Length);
				_vertices = value;
			}
		}
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Color[] colors { get; set; } = new Color[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public int vertexCount { get { return vertices.Length; } }

		/// <summary>
		/// Refuses an index at or past the vertex count, as the engine does.
		/// </summary>
		public int[] triangles
		{
			get { return _triangles; }
			set
			{
				CheckInRange(value, vertices.Length);
				_triangles = value;
			}
		}

		private static void CheckInRange(int[] triangles, int vertexCount)
		{
			foreach( int index in triangles )
			{
				if( index < 0 || index >= vertexCount )
				{
					throw new ArgumentException("Triangle index " + index + " is out of range of " + vertexCount + " vertices.");
				}
			}
		}

		public void Clear()
		{
			_triangles = new int[0];
			_vertices = new Vector3[0];
			normals = new Vector3[0];
			colors = new Color[0];
			uv = new Vector2[0];
		}

		/// <summary>
		/// Each vertex gets the normalised sum of its triangles' cross(v1 - v0, v2 - v0), so the
		/// winding decides the side a triangle faces; a vertex in no triangle gets zero.
		/// </summary>
		public void RecalculateNormals()
		{
			Vector3[] sums = new Vector3[vertices.Length];
			for( int i = 0; i + 2 < _triangles.Length; i += 3 )
			{
				Vector3 v0 = vertices[_triangles[i]];
				Vector3 a = vertices[_triangles[i + 1]] - v0;
				Vector3 b = vertices[_triangles[i + 2]] - v0;
				Vector3 cross = new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
				for( int k = 0; k < 3; ++k )
				{
					sums[_triangles[i + k]] = sums[_triangles[i + k]] + cross;
				}
			}
			for( int i = 0; i < sums.Length; ++i )
			{
				float length = (float)Math.Sqrt(sums[i].x * sums[i].x + sums[i].y * sums[i].y + sums[i].z * sums[i].z);
				if( length > 0 )
				{
					sums[i] = sums[i] * (1f / length);
				}
			}
			normals = sums;
		}

		/// <summary>
		/// Nothing here reads bounds.
		/// </summary>
		public void RecalculateBounds()
		{
		}
	}

	public class Material
	{
	}

	public class MeshFilter : Component
	{
		private Mesh _mesh;

		/// <summary>
		/// This filter's own mesh, made on first read.
		/// </summary>
		public Mesh mesh
		{
			get
			{
				if( _mesh == null )
				{
					_mesh = new Mesh();
				}
				return _mesh;
			}
		}
	}

	public class MeshRenderer : Component
	{
		public Material material { get; set; }
	}

	/// <summary>
	/// Every box collider made is kept, so a CharacterController can find those of active objects.
	/// </summary>
	public class BoxCollider : Component
	{
		internal static List<BoxCollider> all = new List<BoxCollider>();

		public Vector3 size { get; set; } = new Vector3(1, 1, 1);

		public BoxCollider()
		{
			all.Add(this);
		}
	}
}
