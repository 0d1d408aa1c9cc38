// A stand-in for the Unity engine API, not the engine: an event with one argument.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEvent<T0>
	{
		private List<UnityAction<T0>> _listeners = new List<UnityAction<T0>>();

		/// <summary>
		/// Host side: the engine adds the listeners set in its inspector.
		/// </summary>
		public void AddListener(UnityAction<T0> call)
		{
			_listeners.Add(call);
		}

		public void Invoke(T0 arg0)
		{
			foreach( UnityAction<T0> listener in _listeners )
			{
				listener(arg0);
			}
		}
	}
}
