/*
 * Checks that one press flips every listed object's active state and that a button still held
 * flips nothing.
 */
using UnityEngine;
using Xunit;

public class ToggleKeyTests
{
	[Fact]
	public void OnePressFlipsEachObjectAndAHeldButtonDoesNotFlipThemAgain()
	{
		GameObject shown = new GameObject();
		GameObject hidden = new GameObject();
		hidden.SetActive(false);
		ToggleKey toggle = new GameObject().AddComponent<ToggleKey>();
		toggle.toggleList = new GameObject[] { shown, hidden };
		toggle.buttonID = "ToggleTest";

		Input.SetButton("ToggleTest", true);
		toggle.Update();
		Assert.False(shown.activeSelf);
		Assert.True(hidden.activeSelf);

		Input.SetButton("ToggleTest", true);
		toggle.Update();
		Assert.False(shown.activeSelf);
		Assert.True(hidden.activeSelf);
	}
}
