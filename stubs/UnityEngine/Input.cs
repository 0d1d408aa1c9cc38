// A stand-in for the Unity engine API, not the engine: input and time as the host feeds them.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// The engine's fixed step unless the host sets another.
		/// </summary>
		public static float deltaTime { get; set; } = 0.02f;
	}

	public static class Input
	{
		private static Dictionary<string, float> _axes = new Dictionary<string, float>();
		private static HashSet<string> _held = new HashSet<string>();
		private static HashSet<string> _pressed = new HashSet<string>();

		public static float GetAxis(string axisName)
		{
			float value;
			return _axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		public static bool GetButton(string buttonName)
		{
			return _held.Contains(buttonName);
		}

		/// <summary>
		/// True from a SetButton(name, true) that found the button up until the next SetButton of
		/// that name.
		/// </summary>
		public static bool GetButtonDown(string buttonName)
		{
			return _pressed.Contains(buttonName);
		}

		/// <summary>
		/// Host side: what the input device reports for an axis.
		/// </summary>
		public static void SetAxis(string axisName, float value)
		{
			_axes[axisName] = value;
		}

		/// <summary>
		/// Host side: whether a button is held in this frame.
		/// </summary>
		public static void SetButton(string buttonName, bool held)
		{
			bool wasHeld = _held.Contains(buttonName);
			if( held )
			{
				_held.Add(buttonName);
			}
			else
			{
				_held.Remove(buttonName);
			}
			if( held && !wasHeld )
			{
				_pressed.Add(buttonName);
			}
			else
			{
				_pressed.Remove(buttonName);
			}
		}
	}
}
