using UnityEngine;
using Xunit;

// Input and the colliders are static in the stand-in, so tests run one at a time, each with its
// objects placed apart from the others'.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Makes objects as the example does, as a scene would hold them.
/// </summary>
public static class Scene
{
	public const int AllFaces = VoxCell.FlagTop | VoxCell.FlagBottom | VoxCell.FlagLeft | VoxCell.FlagRight | VoxCell.FlagFront | VoxCell.FlagBack;
	public static readonly Color Grey = new Color(0.5f, 0.5f, 0.5f);

	public static VoxCell Cell(float x, float y, float z, int faces)
	{
		GameObject cellObject = new GameObject();
		cellObject.transform.position = new Vector3(x, y, z);
		VoxCell cell = cellObject.AddComponent<VoxCell>();
		cell.SetColor(Grey);
		cell.SetSidesVisibile(faces);
		return cell;
	}
}
