/*
 * Checks that Optimize merges touching quads of the same colour and plane, leaves others apart,
 * and that the mesh built from the result is wound outward. It also checks PlaneCombine corner by
 * corner; a successful call widens the receiving quad in place.
 */
using UnityEngine;
using Xunit;

public class VoxQuadOrganizerTests
{
	private static VoxQuad Quad(Color color, float normalPosition, float x0, float y0, float x1, float y1)
	{
		// The corners lie in the face's plane, and normalPosition places that plane.
		return new VoxQuad(VoxCell.FlagTop, color, new Vector2(x0, y0), new Vector2(x1, y1), normalPosition);
	}

	private static VoxQuad Quad(float x0, float y0, float x1, float y1)
	{
		return Quad(Scene.Grey, 0, x0, y0, x1, y1);
	}

	private static void AssertCorners(VoxQuad quad, float x0, float y0, float x1, float y1)
	{
		Assert.Equal(new Vector2(x0, y0), quad.minCorner);
		Assert.Equal(new Vector2(x1, y1), quad.maxCorner);
	}

	[Fact]
	public void RowOfTopFacesMergesIntoOneQuadSpanningTheRow()
	{
		VoxQuadOrganizer organizer = new VoxQuadOrganizer();
		for( int x = 0; x < 3; ++x )
		{
			Scene.Cell(x, 0, -20, VoxCell.FlagTop).ConvertToQuads(organizer);
		}
		Mesh mesh = new Mesh();
		organizer.ConvertToMesh(mesh);
		// Before Optimize there are 3 faces × 4 vertices.
		Assert.Equal(12, mesh.vertexCount);
		organizer.Optimize();
		organizer.ConvertToMesh(mesh);
		// After Optimize there is one quad: 4 vertices and 6 indices. It replaces the earlier
		// result in the same mesh.
		Assert.Equal(4, mesh.vertexCount);
		Assert.Equal(6, mesh.triangles.Length);
		// x runs from 0 − 0.5 to 2 + 0.5, the top face sits at y = 0.5, and z = −20 ± 0.5.
		Assert.Contains(new Vector3(-0.5f, 0.5f, -20.5f), mesh.vertices);
		Assert.Contains(new Vector3(2.5f, 0.5f, -19.5f), mesh.vertices);
	}

	[Fact]
	public void EveryFaceOfTheMeshIsWoundOutward()
	{
		VoxQuadOrganizer organizer = new VoxQuadOrganizer();
		Scene.Cell(0, 0, -22, Scene.AllFaces).ConvertToQuads(organizer);
		Mesh mesh = new Mesh();
		organizer.ConvertToMesh(mesh);
		Vector3[] given = mesh.normals;
		mesh.RecalculateNormals();
		Assert.Equal(24, given.Length);
		// Normals recomputed from the winding must equal the given ones, so every triangle's cross
		// product points outward.
		Assert.Equal(given, mesh.normals);
	}

	[Fact]
	public void QuadsOfAnotherColourOrPlaneStayApart()
	{
		Color red = new Color(1, 0, 0);
		VoxQuadOrganizer organizer = new VoxQuadOrganizer();
		organizer.Add(Quad(red, 0.5f, 0, 0, 1, 1));
		organizer.Add(Quad(new Color(0, 0, 1), 0.5f, 1, 0, 2, 1));
		organizer.Add(Quad(red, 1.5f, 1, 0, 2, 1));
		// This one touches the first red quad along y and merges into (0,0)–(1,2). The blue quad
		// and the quad in plane 1.5 stay apart, so 3 quads × 4 = 12 vertices.
		organizer.Add(Quad(red, 0.5f, 0, 1, 1, 2));
		organizer.Optimize();
		Mesh mesh = new Mesh();
		organizer.ConvertToMesh(mesh);
		Assert.Equal(12, mesh.vertexCount);
	}

	[Fact]
	public void PlaneCombineMergesNeighboursTouchingAlongEitherAxis()
	{
		VoxQuad quad = Quad(0, 0, 1, 1);
		Assert.True(quad.PlaneCombine(Quad(0, 1, 1, 2)));
		AssertCorners(quad, 0, 0, 1, 2);
		Assert.True(quad.PlaneCombine(Quad(0, -1, 1, 0)));
		AssertCorners(quad, 0, -1, 1, 2);
		// The span −1..2 now matches on y, so x grows from 0..1 to 0..2.
		Assert.True(quad.PlaneCombine(Quad(1, -1, 2, 2)));
		AssertCorners(quad, 0, -1, 2, 2);
		Assert.True(quad.PlaneCombine(Quad(-1, -1, 0, 2)));
		AssertCorners(quad, -1, -1, 2, 2);
	}

	[Fact]
	public void PlaneCombineRefusesAGapOrADifferentSpan()
	{
		VoxQuad quad = Quad(0, 0, 1, 1);
		Assert.False(quad.PlaneCombine(Quad(0, 2, 1, 3)));
		// Touches along y but spans 0..2 instead of 0..1 in x.
		Assert.False(quad.PlaneCombine(Quad(0, 1, 2, 2)));
		Assert.False(quad.PlaneCombine(Quad(1, 0, 2, 2)));
		// The refused calls left the corners unchanged.
		AssertCorners(quad, 0, 0, 1, 1);
	}
}
