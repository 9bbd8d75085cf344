// Stand-in for the Unity engine: GameObject, a named holder of components in the live scene.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal static List<GameObject> live = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal JsonData prefab;
		public Transform transform;
		public string tag;

		public GameObject(string name)
		{
			this.name = name;
			live.Add(this);
			transform = (Transform)Add(typeof(Transform));
		}

		internal Component Add(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent(Type type)
		{
			Component c = Add(type);
			Host.Send(c, "Awake");
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		/// <summary>
		/// Any tag is matched by plain comparison here, unlike Unity, which throws for an undefined
		/// tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return live.Where(g => g.tag == tag).ToArray(); }
	}
}
