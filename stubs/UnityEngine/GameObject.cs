// Stand-in for the Unity engine, which is not rebuilt: only the members that the project calls.
// A GameObject holds its components; AddComponent and a change of active call Awake, OnEnable, Start and OnDisable as the engine does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public Transform transform;
		private readonly List<Component> components = new List<Component>();
		private bool isActive = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public bool active
		{
			get { return isActive; }
			set
			{
				if (isActive == value) return;
				isActive = value;
				foreach (Component c in components.ToArray()) Call(c, value ? "OnEnable" : "OnDisable");
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Call(c, "Awake");
			Call(c, "OnEnable");
			Call(c, "Start");
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		// As a button press does: calls the method on each component that has it.
		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (Component c in components.ToArray()) received |= Call(c, methodName);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		private static bool Call(Component c, string method)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m == null) return false;
			m.Invoke(c, null);
			return true;
		}
	}
}
