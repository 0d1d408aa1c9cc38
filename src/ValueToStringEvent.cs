/*
 * Converts a float with ToString and passes the text to the listeners of a serializable string
 * event.
 */
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class StringEvent : UnityEvent <string> {}

public class ValueToStringEvent : MonoBehaviour
{
	public StringEvent stringEvent;

	public void Invoke(float value)
	{
		stringEvent.Invoke(value.ToString());
	}
}
