/*
 * Steps FixedUpdate by hand over a floor of five cells, giving each test its own z. This keeps
 * every test's floor apart from the colliders of other tests, which stay in the stub's static
 * list. The constructor resets the static input, so no axis or held Jump carries over from an
 * earlier test.
 */
using UnityEngine;
using Xunit;

public class BasicMovementTests
{
	public BasicMovementTests()
	{
		Input.SetAxis("Horizontal", 0);
		// Setting false also clears the pressed flag of the stub's Jump button.
		Input.SetButton("Jump", false);
	}

	/// <summary>
	/// A player at height 3 over a row of cells at x = -2..2; their tops are at 0.5, so it stands
	/// at 1.5.
	/// </summary>
	private static BasicMovement Player(float z)
	{
		for( int x = -2; x <= 2; ++x )
		{
			Scene.Cell(x, 0, z, VoxCell.FlagTop);
		}
		GameObject player = new GameObject();
		player.transform.position = new Vector3(0, 3, z);
		// Attached first, since AddComponent runs Awake immediately.
		player.AddComponent<CharacterController>();
		return player.AddComponent<BasicMovement>();
	}

	private static void Step(BasicMovement movement, int steps)
	{
		for( int i = 0; i < steps; ++i )
		{
			movement.FixedUpdate();
		}
	}

	[Fact]
	public void FallsFasterEachStepAndLandsOnACell()
	{
		BasicMovement movement = Player(100);
		Step(movement, 1);
		// After one step the speed is 0.02 downward, and after two it is 0.04. Both are compared
		// to 5 decimals.
		Assert.Equal(-0.02f, movement.CurrentVelocity.y, 5);
		Step(movement, 1);
		Assert.Equal(-0.04f, movement.CurrentVelocity.y, 5);
		Assert.True(movement.IsInAir);
		Step(movement, 100);
		// Exact because the controller snaps flush against the box: its top is at 0.5, and 0.5 + 1
		// (half-height) = 1.5.
		Assert.Equal(1.5f, movement.transform.position.y);
		Assert.Equal(0f, movement.CurrentVelocity.y);
		Assert.False(movement.IsInAir);
	}

	[Fact]
	public void WalksAtAxisTimesXSpeed()
	{
		BasicMovement movement = Player(110);
		Step(movement, 100);
		movement.xSpeed = 2;
		Input.SetAxis("Horizontal", 0.5f);
		Step(movement, 10);
		Assert.Equal(1f, movement.CurrentVelocity.x);
		// Expects 2 × 0.5 = 1 unit/s, and 1 × 0.02 s × 10 steps = 0.2 along x.
		Assert.Equal(0.2f, movement.transform.position.x, 4);
		Assert.False(movement.IsInAir);
	}

	[Fact]
	public void JumpsOnlyWhenGroundedWithJumpHeld()
	{
		BasicMovement movement = Player(120);
		movement.jumpSpeed = 3;
		Input.SetButton("Jump", true);
		Step(movement, 1);
		// The first step starts in the air, so holding Jump gives no jump and the player still
		// falls.
		Assert.True(movement.CurrentVelocity.y < 0);
		Input.SetButton("Jump", false);
		Step(movement, 100);
		Assert.False(movement.IsInAir);
		Input.SetButton("Jump", true);
		Step(movement, 1);
		// Exactly jumpSpeed on the jumping step.
		Assert.Equal(3f, movement.CurrentVelocity.y);
		Assert.True(movement.transform.position.y > 1.5f);
		Assert.True(movement.IsInAir);
	}

	[Fact]
	public void LosesItsUpwardSpeedUnderACeilingCell()
	{
		BasicMovement movement = Player(130);
		Step(movement, 100);
		// Placed only after landing, because at y = 3 the player's box would overlap a cell
		// spanning 3 to 4.
		Scene.Cell(0, 3.5f, 130, VoxCell.FlagBottom);
		movement.jumpSpeed = 10;
		Input.SetButton("Jump", true);
		Step(movement, 5);
		Assert.True(movement.CurrentVelocity.y <= 0);
		// The ceiling box's bottom is 3.5 − 0.5 = 3. Minus the half-height of 1, the player's
		// centre stops at 2.
		Assert.True(movement.transform.position.y <= 2f);
	}

	[Fact]
	public void FlipsItsXScaleWhenItTurns()
	{
		BasicMovement movement = Player(140);
		Input.SetAxis("Horizontal", -1);
		Step(movement, 2);
		Assert.Equal(-1f, movement.transform.localScale.x);
		Input.SetAxis("Horizontal", 0);
		Step(movement, 1);
		Assert.Equal(-1f, movement.transform.localScale.x);
		Input.SetAxis("Horizontal", 1);
		Step(movement, 1);
		Assert.Equal(1f, movement.transform.localScale.x);
	}
}
