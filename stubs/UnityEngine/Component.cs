// Stand-in for the Unity engine, which is not rebuilt: components, the transform tree, cameras and sound.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		// Runs the coroutine to its end; no real wait is needed here.
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext()) { }
		}
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		private readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
	}

	public class Camera : Behaviour { }

	public class AudioSource : Behaviour
	{
		public void Play() { Debug.Log("(sound: " + gameObject.name + ")"); }
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}
}
