// Stand-in for the Unity engine: Component, MonoBehaviour and Transform.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class Transform : Component
	{
		Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;

		/// <summary>
		/// World position here is the sum of local positions and ignores parents' scale and
		/// rotation, unlike Unity.
		/// </summary>
		public Vector3 position
		{
			get { return _parent ? _parent.position + localPosition : localPosition; }
			set { localPosition = _parent ? value - _parent.position : value; }
		}

		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position;
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
				position = p;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }
	}
}
