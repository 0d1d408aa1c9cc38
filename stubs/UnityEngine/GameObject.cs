// A stand-in for the Unity engine API, not the engine: objects, their components and transforms.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		private List<Component> _components = new List<Component>();

		public Transform transform { get; } = new Transform();
		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		/// <summary>
		/// Attaches a new component and, as the engine does, calls its Awake if it has one.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			_components.Add(component);
			MethodInfo awake = typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if( awake != null )
			{
				awake.Invoke(component, null);
			}
			return component;
		}

		public T GetComponent<T>()
		{
			foreach( Component component in _components )
			{
				if( component is T found )
				{
					return found;
				}
			}
			return default(T);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform
	{
		public Vector3 position { get; set; } = Vector3.zero;
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
	}

	/// <summary>
	/// An attribute only: the host adds the components a scene would hold.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
		}
	}
}
