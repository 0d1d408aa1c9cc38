/*
 * Checks a cell's own mesh for triangles and normals per shown face and for vertex colours, and
 * checks the world-space quads it hands to an organizer.
 */
using UnityEngine;
using Xunit;

public class VoxCellTests
{
	[Fact]
	public void ShownFacesGiveOutwardTrianglesAndHiddenOnesNone()
	{
		VoxCell cell = Scene.Cell(0, 0, -10, Scene.AllFaces);
		// 6 faces × 6 indices = 36.
		Assert.Equal(36, cell.mesh.triangles.Length);
		Vector3[] normals = cell.mesh.normals;
		Assert.Equal(Vector3.right, normals[0]);
		Assert.Equal(Vector3.left, normals[4]);
		Assert.Equal(Vector3.up, normals[8]);
		Assert.Equal(Vector3.down, normals[12]);
		Assert.Equal(Vector3.forward, normals[16]);
		Assert.Equal(Vector3.back, normals[20]);

		cell.SetSidesVisibile(VoxCell.FlagTop | VoxCell.FlagLeft);
		// Two faces × 6 = 12. All 24 vertices stay, and only the triangles change.
		Assert.Equal(12, cell.mesh.triangles.Length);
		Assert.Equal(Vector3.up, cell.mesh.normals[8]);
		Assert.Equal(Vector3.left, cell.mesh.normals[4]);
		// Index 0 belongs to the hidden right face. The stub's RecalculateNormals gives zero to
		// any vertex that is in no triangle.
		Assert.Equal(Vector3.zero, cell.mesh.normals[0]);
	}

	[Fact]
	public void SetColorColoursEveryVertex()
	{
		VoxCell cell = Scene.Cell(0, 0, -12, VoxCell.FlagTop);
		Color red = new Color(1, 0, 0);
		cell.SetColor(red);
		// 24 colours even though only the top face is shown.
		Assert.Equal(24, cell.mesh.colors.Length);
		Assert.All(cell.mesh.colors, color => Assert.Equal(red, color));
	}

	[Fact]
	public void ConvertToQuadsAddsOneWorldQuadPerShownFace()
	{
		VoxQuadOrganizer organizer = new VoxQuadOrganizer();
		// The right face of a cell at x = 2 lies at 2.5, with y and z at ±0.5. The second cell
		// shows no face and adds nothing.
		Scene.Cell(2, 0, 0, VoxCell.FlagRight).ConvertToQuads(organizer);
		Scene.Cell(0, 0, -14, 0).ConvertToQuads(organizer);
		Mesh mesh = new Mesh();
		organizer.ConvertToMesh(mesh);
		Assert.Equal(new Vector3[]
		{
			new Vector3(2.5f, 0.5f, -0.5f),
			new Vector3(2.5f, 0.5f, 0.5f),
			new Vector3(2.5f, -0.5f, 0.5f),
			new Vector3(2.5f, -0.5f, -0.5f),
		}, mesh.vertices);
		Assert.All(mesh.normals, normal => Assert.Equal(Vector3.right, normal));
	}
}
