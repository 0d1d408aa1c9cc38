/*
 * Acts as the engine for the scripts. It builds three cells in a row and prints their meshes, then
 * merges their faces through an organizer. It then steps a player by calling FixedUpdate by hand,
 * presses a toggle button twice and sends two numbers through a string event. Input is static, so
 * each SetAxis or SetButton holds for every later step until it is set again.
 */
using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part: makes the objects a scene would hold, feeds input, calls the scripts'
/// Update and FixedUpdate, and prints what they compute.
/// </summary>
public class Program
{
	public static void Main()
	{
		Console.WriteLine("VoxCell");
		Material material = new Material();
		VoxCell[] cells = new VoxCell[3];
		for( int i = 0; i < cells.Length; ++i )
		{
			GameObject cellObject = new GameObject();
			cellObject.transform.position = new Vector3(i, 0, 0);
			cells[i] = cellObject.AddComponent<VoxCell>();
			cells[i].SetColor(new Color(0.2f, 0.6f, 0.2f));
			cells[i].SetMaterial(material);
			cells[i].SetSidesVisibile(VoxCell.FlagTop | VoxCell.FlagFront);
			// Index 8 is where the cell tests find the top face's first vertex: faces come in
			// four-vertex blocks in the order right, left, top, bottom, front, back.
			Console.WriteLine("  cell " + i + ": material read back " + (cells[i].GetMaterial() == material)
				+ ", " + cells[i].mesh.triangles.Length + " triangle indices, top normal " + Text(cells[i].mesh.normals[8]));
		}

		Console.WriteLine("VoxQuadOrganizer");
		VoxQuadOrganizer organizer = new VoxQuadOrganizer();
		foreach( VoxCell cell in cells )
		{
			cell.ConvertToQuads(organizer);
		}
		// Optimize runs before ConvertToMesh; the organizer tests show that a mesh made before
		// Optimize keeps four vertices per face.
		organizer.Optimize();
		Mesh merged = new Mesh();
		organizer.ConvertToMesh(merged);
		Console.WriteLine("  " + merged.vertexCount + " vertices, " + merged.triangles.Length + " triangle indices");
		foreach( Vector3 vertex in merged.vertices )
		{
			Console.WriteLine("  " + Text(vertex));
		}

		Console.WriteLine("BasicMovement");
		GameObject player = new GameObject();
		// Above the middle cell, x = 1. The controller's box is 2 high, so it lands on a cell top
		// at 0.5 and rests at 1.5.
		player.transform.position = new Vector3(1, 3, 0);
		// Attached before BasicMovement because AddComponent runs Awake at once, so anything Awake
		// looks up must already be attached.
		player.AddComponent<CharacterController>();
		BasicMovement movement = player.AddComponent<BasicMovement>();
		Step(movement, 100, "fell and landed");
		Input.SetAxis("Horizontal", 1);
		Step(movement, 25, "walked right");
		Input.SetButton("Jump", true);
		Step(movement, 1, "jumped");
		// Released after one step, so the steps that follow see Jump up.
		Input.SetButton("Jump", false);
		Step(movement, 10, "rising");
		Input.SetAxis("Horizontal", -1);
		Step(movement, 1, "turned left");

		Console.WriteLine("ToggleKey");
		GameObject first = new GameObject();
		GameObject second = new GameObject();
		second.SetActive(false);
		ToggleKey toggle = new GameObject().AddComponent<ToggleKey>();
		toggle.toggleList = new GameObject[] { first, second };
		toggle.buttonID = "Toggle";
		Input.SetButton("Toggle", true);
		toggle.Update();
		Console.WriteLine("  pressed: " + first.activeSelf + ", " + second.activeSelf);
		// A second SetButton(true) finds the button already held, so the stub clears its pressed
		// flag and GetButtonDown reads false in this Update.
		Input.SetButton("Toggle", true);
		toggle.Update();
		Console.WriteLine("  still held: " + first.activeSelf + ", " + second.activeSelf);

		Console.WriteLine("ValueToStringEvent");
		ValueToStringEvent valueEvent = new GameObject().AddComponent<ValueToStringEvent>();
		valueEvent.stringEvent = new StringEvent();
		valueEvent.stringEvent.AddListener(text => Console.WriteLine("  listener got \"" + text + "\""));
		valueEvent.Invoke(3.5f);
		valueEvent.Invoke(-0.25f);
	}

	private static void Step(BasicMovement movement, int steps, string label)
	{
		for( int i = 0; i < steps; ++i )
		{
			movement.FixedUpdate();
		}
		Console.WriteLine("  " + label + ": position " + Text(movement.transform.position) + ", velocity " + Text(movement.CurrentVelocity)
			+ ", in air " + movement.IsInAir + ", scale x " + movement.transform.localScale.x);
	}

	private static string Text(Vector3 v)
	{
		return "(" + v.x + ", " + v.y + ", " + v.z + ")";
	}
}
