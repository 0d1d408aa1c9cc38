/*
 * Represents an axis-aligned rectangle facing one cube direction. It stores 2D min and max corners
 * on the plane's two axes, plus the coordinate along its normal. Quads with an equal VoxQuadKey
 * lie in the same plane with the same color, so PlaneCombine can grow one quad to take in an
 * adjacent one. AddToMesh then writes four vertices, two triangles, normals, colors and UVs into
 * lists that many quads share.
 */
using UnityEngine;
using System.Collections.Generic;

public class VoxQuad
{	
	public Vector2 minCorner = Vector2.zero;
	public Vector2 maxCorner = Vector2.zero;
	public int face{ get; private set; }
	public float normalPosition;
	public Color color{ get; private set; }
	public Vector3 Normal
	{
		get	{
			switch(face)
			{
			case VoxCell.FlagTop: return Vector3.up;
			case VoxCell.FlagBottom: return Vector3.down;
			case VoxCell.FlagLeft: return Vector3.left;
			case VoxCell.FlagRight: return Vector3.right;
			case VoxCell.FlagFront: return Vector3.forward;
			case VoxCell.FlagBack: return Vector3.back;
			}
			// A face value that matches no flag gives a zero normal.
			return Vector3.zero;
		}
	}
	/// <summary>
	/// VoxQuadOrganizer groups quads by this key; default struct equality makes quads match only
	/// when face, color and normalPosition are all equal.
	/// </summary>
	public VoxQuadKey Key{
		get{
			return new VoxQuadKey(face,color,normalPosition);
		}
	}


	public VoxQuad(int enumFace, Color cVertColor, Vector2 min, Vector2 max, float normalPos)
	{
		face = enumFace;
		normalPosition = normalPos;
		color = cVertColor;
		minCorner = min;
		maxCorner = max;
	}

	/// <summary>
	/// Merges quad into this one when they share a full edge, meaning the same x span with touching
	/// y ends or the same y span with touching x ends; for example, (0,0)-(1,1) and (0,1)-(1,2)
	/// give maxCorner.y = 2. Plane and color are not checked here, and on a true result the caller
	/// must drop quad.
	/// </summary>
	public bool PlaneCombine(VoxQuad quad)
	{
		if(minCorner.x==quad.minCorner.x && maxCorner.x==quad.maxCorner.x)
		{
			// Spans must match exactly, while touching ends only need to be within Mathf.Epsilon.
			if(Mathf.Abs(minCorner.y-quad.maxCorner.y)<Mathf.Epsilon)
			{
				minCorner.y = quad.minCorner.y;
				return true;
			}
			else if(Mathf.Abs(maxCorner.y-quad.minCorner.y)<Mathf.Epsilon)
			{
				maxCorner.y = quad.maxCorner.y;
				return true;
			}
		}
		else if(minCorner.y==quad.minCorner.y && maxCorner.y==quad.maxCorner.y)
		{
			if(Mathf.Abs(minCorner.x-quad.maxCorner.x)<Mathf.Epsilon)
			{
				minCorner.x = quad.minCorner.x;
				return true;
			}
			else if(Mathf.Abs(maxCorner.x-quad.minCorner.x)<Mathf.Epsilon)
			{
				maxCorner.x = quad.maxCorner.x;
				return true;
			}
		}
		return false;
	}
	
	public void AddToMesh(List<Vector3> listVerts, List<int> listTri, List<Vector3> listNormals, List<Color> listColors, List<Vector2> listUV)
	{
		// New indices are offset by the number of vertices already in the list, so quads can
		// append to the same lists one after another.
		int curVertCount = listVerts.Count;
		listVerts.Add(Convert2DTo3D(maxCorner.x,minCorner.y));
		listVerts.Add(Convert2DTo3D(maxCorner.x,maxCorner.y));
		listVerts.Add(Convert2DTo3D(minCorner.x,maxCorner.y));
		listVerts.Add(Convert2DTo3D(minCorner.x,minCorner.y));
		// UVs reuse the plane coordinates, so they cover the quad's world extent rather than 0..1.
		listUV.Add(new Vector2(maxCorner.x,minCorner.y));
		listUV.Add(new Vector2(maxCorner.x,maxCorner.y));
		listUV.Add(new Vector2(minCorner.x,maxCorner.y));
		listUV.Add(new Vector2(minCorner.x,minCorner.y));
		listColors.Add(color); listColors.Add(color); listColors.Add(color); listColors.Add(color);
		listNormals.Add(Normal); listNormals.Add(Normal); listNormals.Add(Normal); listNormals.Add(Normal);
		// Winding is set per face because the corner order is fixed in 2D, but each face maps
		// those axes into 3D differently; an unknown face adds vertices but no triangles.
		switch(face)
		{
		case VoxCell.FlagTop:
			listTri.Add(curVertCount+0);
			listTri.Add(curVertCount+2);
			listTri.Add(curVertCount+1);
			listTri.Add(curVertCount+0);
			listTri.Add(curVertCount+3);
			listTri.Add(curVertCount+2);
			break;
		case VoxCell.FlagBottom:
			listTri.Add(curVertCount+0);
			listTri.Add(curVertCount+1);
			listTri.Add(curVertCount+2);
			listTri.Add(curVertCount+0);
			listTri.Add(curVertCount+2);
			listTri.Add(curVertCount+3);
			break;
		case VoxCell.FlagLeft:
			listTri.Add(curVertCount+0);
			listTri.Add(curVertCount+2);
			listTri.Add(curVertCount+1);
			listTri.Add(curVertCount+0);
			listTri.Add(curVertCount+3);
			listTri.Add(curVertCount+2);
			break;
		case VoxCell.FlagRight:
			listTri.Add(curVertCount+0);
			listTri.Add(curVertCount+1);
			listTri.Add(curVertCount+2);
			listTri.Add(curVertCount+0);
			listTri.Add(curVertCount+2);
			listTri.Add(curVertCount+3);
			break;
		case VoxCell.FlagFront:
			listTri.Add(curVertCount+0);
			listTri.Add(curVertCount+1);
			listTri.Add(curVertCount+2);
			listTri.Add(curVertCount+0);
			listTri.Add(curVertCount+2);
			listTri.Add(curVertCount+3);
			break;
		case VoxCell.FlagBack:
			listTri.Add(curVertCount+0);
			listTri.Add(curVertCount+2);
			listTri.Add(curVertCount+1);
			listTri.Add(curVertCount+0);
			listTri.Add(curVertCount+3);
			listTri.Add(curVertCount+2);
			break;
		}
	}
	
	/// <summary>
	/// Puts a plane point back into 3D: front and back use (x,y), left and right use (y,z), and top
	/// and bottom use (x,z), with normalPosition filling the missing axis; any other face returns
	/// the origin.
	/// </summary>
	public Vector3 Convert2DTo3D(float pointx, float pointy)
	{
		if( face==VoxCell.FlagFront || face==VoxCell.FlagBack)
		{
			return new Vector3(pointx, pointy, normalPosition);
		}
		else if( face==VoxCell.FlagLeft || face==VoxCell.FlagRight)
		{
			return new Vector3(normalPosition, pointx, pointy);
		}
		else if( face==VoxCell.FlagTop || face==VoxCell.FlagBottom)
		{
			return new Vector3(pointx, normalPosition, pointy);
		}
		return Vector3.zero;
	}
}

/// <summary>
/// Floats and colors are compared exactly, so quads at slightly different positions end up in
/// separate groups.
/// </summary>
public struct VoxQuadKey
{
	public int face;
	public Color color;
	public float normalPosition;

	public VoxQuadKey(int iFace, Color cColor, float fNormalPosition)
	{
		face = iFace;
		color = cColor;
		normalPosition = fNormalPosition;
	}
}
