/*
 * Builds a unit cube mesh at runtime with four vertices per face. It shows a chosen set of faces
 * by rebuilding the triangle list from a bit mask, tints every vertex one color, and can send its
 * visible faces as world-space quads to a VoxQuadOrganizer for merging. Awake must run before the
 * other methods, because it adds the MeshFilter, MeshRenderer and BoxCollider they use. VoxQuad
 * shares the face flags and maps them to normals and plane axes.
 */
using UnityEngine;
using System.Collections.Generic;

public class VoxCell : MonoBehaviour
{
	/// <summary>
	/// Face bits are combined with OR into a mask; for example, FlagTop|FlagFront is 17.
	/// </summary>
	public const int FlagTop    = 1 << 0;
	public const int FlagBottom = 1 << 1;
	public const int FlagLeft   = 1 << 2;
	public const int FlagRight  = 1 << 3;
	public const int FlagFront   = 1 << 4;
	public const int FlagBack   = 1 << 5;
	
	private Mesh				_mesh;
	private BoxCollider			_collider;
	private MeshRenderer		_meshRenderer = null;

	/// <summary>
	/// Holds the last mask applied; because it starts at 0, a first call with mask 0 returns early
	/// and leaves the mesh with no triangles.
	/// </summary>
	private int					_activeFaces = 0;
	/// <summary>
	/// A reused buffer for triangle indices, cleared on each rebuild.
	/// </summary>
	private List<int>			_tris = new List<int>();

	public Color vertexColor { get; private set; }

public Mesh mesh
{
	get{ return _mesh; }
}
	
	public void SetMaterial(Material mat)
	{
		_meshRenderer.material = mat;
	}

	public Material GetMaterial()
	{
		return _meshRenderer.material;
	}
	
	public void SetColor(Color color)
	{
		vertexColor = color;
		// Makes one color per existing vertex, which is 24 once Awake has run.
		int vertexCount = _mesh.vertexCount;
		Color[] colors = new Color[vertexCount];
		for( int i = 0; i < vertexCount; ++i )
		{
			colors[i] = vertexColor;
		}
		_mesh.colors = colors;
	}
	
	public void SetSidesVisibile(int flagsSides)
	{
		// An unchanged mask skips the rebuild, so triangles are not reassigned and normals are not
		// recomputed.
		if( flagsSides!=_activeFaces )
		{
			_activeFaces = flagsSides;

			int startIndex = 0;
			_tris.Clear();
			if((flagsSides&FlagRight) != 0)
			{
				// Each face owns four consecutive vertices from Awake's array, so its start index
				// is 4 times its position there; its two triangles are 0-1-2 and 0-2-3, or the
				// reversed winding, and the winding decides which side is drawn.
				startIndex = 0;
				_tris.Add (startIndex+0);
				_tris.Add (startIndex+1);
				_tris.Add (startIndex+2);
				_tris.Add (startIndex+0);
				_tris.Add (startIndex+2);
				_tris.Add (startIndex+3);
			}
			if((flagsSides&FlagLeft) != 0)
			{
				startIndex = 4;
				_tris.Add (startIndex+0);
				_tris.Add (startIndex+2);
				_tris.Add (startIndex+1);
				_tris.Add (startIndex+0);
				_tris.Add (startIndex+3);
				_tris.Add (startIndex+2);
			}
			if((flagsSides&FlagTop) != 0)
			{
				startIndex = 8;
				_tris.Add (startIndex+0);
				_tris.Add (startIndex+1);
				_tris.Add (startIndex+2);
				_tris.Add (startIndex+0);
				_tris.Add (startIndex+2);
				_tris.Add (startIndex+3);
			}
			if((flagsSides&FlagBottom) != 0)
			{
				startIndex = 12;
				_tris.Add (startIndex+0);
				_tris.Add (startIndex+2);
				_tris.Add (startIndex+1);
				_tris.Add (startIndex+0);
				_tris.Add (startIndex+3);
				_tris.Add (startIndex+2);
			}
			if((flagsSides&FlagFront) != 0)
			{
				startIndex = 16;
				_tris.Add (startIndex+0);
				_tris.Add (startIndex+1);
				_tris.Add (startIndex+2);
				_tris.Add (startIndex+0);
				_tris.Add (startIndex+2);
				_tris.Add (startIndex+3);
			}
			if((flagsSides&FlagBack) != 0)
			{
				startIndex = 20;
				_tris.Add (startIndex+0);
				_tris.Add (startIndex+2);
				_tris.Add (startIndex+1);
				_tris.Add (startIndex+0);
				_tris.Add (startIndex+3);
				_tris.Add (startIndex+2);
			}
			_mesh.triangles = _tris.ToArray();
			// Faces share no vertices, so the recomputed normals give each face flat shading.
			_mesh.RecalculateNormals();
		}
	}

	public void ConvertToQuads(VoxQuadOrganizer quadsOrg)
	{
		// A cell with no visible faces adds nothing.
		if( _activeFaces!=0 )
		{
			Vector3 center = transform.position;
			// The corners come from the position alone, so rotation and scale are not applied; for
			// example, center (2,0,5) gives corner0 (1.5,-0.5,4.5) and corner1 (2.5,0.5,5.5).
			Vector3 corner0 = center - Vector3.up*0.5f - Vector3.right*0.5f - Vector3.forward*0.5f;
			Vector3 corner1 = center + Vector3.up*0.5f + Vector3.right*0.5f + Vector3.forward*0.5f;

			if( (_activeFaces & FlagRight) != 0)
			{
				// Each face is reduced to the two axes it spans, and the remaining axis goes in
				// normalPosition; for the right face that means y,z bounds with x = corner1.x,
				// which matches Convert2DTo3D's (normalPosition, x, y) layout.
				quadsOrg.Add(new VoxQuad(FlagRight,vertexColor,new Vector2(corner0.y,corner0.z),new Vector2(corner1.y,corner1.z), corner1.x ));
			}
			if( (_activeFaces & FlagLeft) != 0)
			{
				quadsOrg.Add(new VoxQuad(FlagLeft,vertexColor,new Vector2(corner0.y,corner0.z),new Vector2(corner1.y,corner1.z), corner0.x ));
			}
			if( (_activeFaces & FlagTop) != 0)
			{
				quadsOrg.Add(new VoxQuad(FlagTop,vertexColor,new Vector2(corner0.x,corner0.z),new Vector2(corner1.x,corner1.z), corner1.y ));
			}
			if( (_activeFaces & FlagBottom) != 0)
			{
				quadsOrg.Add(new VoxQuad(FlagBottom,vertexColor,new Vector2(corner0.x,corner0.z),new Vector2(corner1.x,corner1.z), corner0.y ));
			}
			if( (_activeFaces & FlagFront) != 0)
			{
				quadsOrg.Add(new VoxQuad(FlagFront,vertexColor,new Vector2(corner0.x,corner0.y),new Vector2(corner1.x,corner1.y), corner1.z ));
			}
			if( (_activeFaces & FlagBack) != 0)
			{
				quadsOrg.Add(new VoxQuad(FlagBack,vertexColor,new Vector2(corner0.x,corner0.y),new Vector2(corner1.x,corner1.y), corner0.z ));
			}
		}
	}
	
	public void Awake()
	{
		// Create the mesh
		MeshFilter mf = gameObject.AddComponent<MeshFilter>();
		_meshRenderer = gameObject.AddComponent<MeshRenderer>();
		_collider = gameObject.AddComponent<BoxCollider>();
		_collider.size = new Vector3(1,1,1);
		// Reading mf.mesh gives a mesh owned by this filter, which is emptied before the cube data
		// is set.
		_mesh = mf.mesh;
		_mesh.Clear();
		// Lists 24 vertices, four per face, in the order right, left, top, bottom, front, back;
		// this order fixes the start indices used in SetSidesVisibile.
		Vector3[] verts = new Vector3[]
		{
			new Vector3(0.5f, 0.5f, 0.5f), // right
			new Vector3(0.5f, -0.5f, 0.5f),
			new Vector3(0.5f, -0.5f, -0.5f),
			new Vector3(0.5f, 0.5f, -0.5f),
			new Vector3(-0.5f, 0.5f, 0.5f), // left
			new Vector3(-0.5f, -0.5f, 0.5f),
			new Vector3(-0.5f, -0.5f, -0.5f),
			new Vector3(-0.5f, 0.5f, -0.5f),
			new Vector3(0.5f, 0.5f, 0.5f), // top
			new Vector3(0.5f, 0.5f, -0.5f),
			new Vector3(-0.5f, 0.5f, -0.5f),
			new Vector3(-0.5f, 0.5f, 0.5f),
			new Vector3(0.5f, -0.5f, 0.5f), // bottom
			new Vector3(0.5f, -0.5f, -0.5f),
			new Vector3(-0.5f, -0.5f, -0.5f),
			new Vector3(-0.5f, -0.5f, 0.5f),
			new Vector3(0.5f, 0.5f, 0.5f), // front
			new Vector3(-0.5f, 0.5f, 0.5f),
			new Vector3(-0.5f, -0.5f, 0.5f),
			new Vector3(0.5f, -0.5f, 0.5f),
			new Vector3(0.5f, 0.5f, -0.5f), // back
			new Vector3(-0.5f, 0.5f, -0.5f),
			new Vector3(-0.5f, -0.5f, -0.5f),
			new Vector3(0.5f, -0.5f, -0.5f),
		};
		
		_mesh.vertices = verts;
		Vector2 uv00 = new Vector2(0f, 0f);
		Vector2 uv01 = new Vector2(0f, 1f);
		Vector2 uv11 = new Vector2(1f, 1f);
		Vector2 uv10 = new Vector2(1f, 0f);
		// Every face maps the full 0..1 texture square in the same corner order.
		Vector2[] uvs = new Vector2[]
		{
			uv00,
			uv01,
			uv11,
			uv10,
			uv00,
			uv01,
			uv11,
			uv10,
			uv00,
			uv01,
			uv11,
			uv10,
			uv00,
			uv01,
			uv11,
			uv10,
			uv00,
			uv01,
			uv11,
			uv10,
			uv00,
			uv01,
			uv11,
			uv10,
		};
		_mesh.uv = uvs;
		// Bounds come from the vertices alone, since there are no triangles until SetSidesVisibile
		// runs.
		_mesh.RecalculateBounds();
	}
}
