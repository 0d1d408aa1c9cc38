/*
 * Checks that invoking with a float hands the listener its text, under the invariant culture so
 * the decimal point is a dot.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class ValueToStringEventTests
{
	[Fact]
	public void TheListenerReceivesTheValuesText()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		try
		{
			ValueToStringEvent valueEvent = new GameObject().AddComponent<ValueToStringEvent>();
			valueEvent.stringEvent = new StringEvent();
			string received = null;
			valueEvent.stringEvent.AddListener(text => received = text);
			valueEvent.Invoke(-2.5f);
			Assert.Equal("-2.5", received);
		}
		finally
		{
			// Restored in finally, so a failing assert does not leave later tests in the invariant
			// culture.
			CultureInfo.CurrentCulture = culture;
		}
	}
}
