/*
 * Groups quads by VoxQuadKey, merges adjacent quads within each group, and writes all remaining
 * quads into one mesh. The calls run in this order: Add for every quad, then Optimize if wanted,
 * then ConvertToMesh.
 */
using UnityEngine;
using System.Collections.Generic;


public class VoxQuadOrganizer
{
	Dictionary<VoxQuadKey, List<VoxQuad> > _dicPartion = new Dictionary<VoxQuadKey, List<VoxQuad> >();
	/// <summary>
	/// Holds the same lists as the dictionary values in first-seen order, so mesh output follows
	/// the order in which quads were added.
	/// </summary>
	List<List<VoxQuad>> _listParitions = new List<List<VoxQuad>>();
	
	public void Add(VoxQuad quad)
	{
		VoxQuadKey key = quad.Key;
		List<VoxQuad> list;
		if( _dicPartion.ContainsKey(key) )
		{
			list = _dicPartion[key];
		}
		else
		{
			list = new List<VoxQuad>();
			_dicPartion[key] = list;
			_listParitions.Add(list);
		}
		list.Add(quad);
	}

public void  Optimize()
{
	for(int li = 0; li < _listParitions.Count; ++li)
	{
		List<VoxQuad> quadlist = _listParitions[li];
		for( int i = 0; i < quadlist.Count; ++i )
		{
			VoxQuad quad = quadlist[i];
			for( int j = 0; j < quadlist.Count; ++j )
			{
				// After a merge, the absorbed quad is removed, i is moved back if that quad came
				// before it, and j restarts at -1 so the grown quad is checked against every quad
				// again; for example, three unit quads in a row end up as one.
				if( i!=j && quad.PlaneCombine(quadlist[j]) )
				{
					quadlist.RemoveAt(j);
					if( j<i) --i;
					j = -1;
				}
			}
		}
	}

}


	public void ConvertToMesh(Mesh mesh)
	{
		List<Vector3> listVerts = new List<Vector3>();
		List<int> listTri = new List<int>();
		List<Vector3> listNormals = new List<Vector3>();
		List<Color> listColors = new List<Color>();
		List<Vector2> listUV = new List<Vector2>();
		for( int i = 0; i < _listParitions.Count; ++i )
		{
			List<VoxQuad> quadlist = _listParitions[i];
			for(int j = 0; j < quadlist.Count; ++j)
			{
				quadlist[j].AddToMesh(listVerts, listTri, listNormals,listColors,listUV); 
			}
		}
		// Clearing drops the old triangles, so a smaller vertex set is accepted.
		mesh.Clear();
		mesh.vertices = listVerts.ToArray();
		mesh.triangles = listTri.ToArray();
		mesh.normals = listNormals.ToArray();
		mesh.colors = listColors.ToArray();
		mesh.uv = listUV.ToArray();
	}
}
