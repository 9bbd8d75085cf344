// Stand-in for the Unity engine: Object, with destruction, instantiation of prefabs and the scene queries.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LitJson;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool dead;

		public static implicit operator bool(Object o) { return !(o is null) && !o.dead; }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || !a && !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object b && this == b; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Destruction here is immediate, children included; Unity instead delays the actual
		/// destruction until after the current Update loop.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (!o) return;
			o.dead = true;
			if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				return;
			}
			if (!(o is GameObject g)) return;
			GameObject.live.Remove(g);
			foreach (Component k in g.components) k.dead = true;
			foreach (Transform t in g.transform.children.ToArray()) Destroy(t.gameObject);
			g.transform.parent = null;
		}

		/// <summary>
		/// Unity names a copy after the original with a "(Clone)" suffix; a Texture2D copy here
		/// keeps the original's name.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			if (original is Texture2D t)
			{
				Texture2D copy = new Texture2D(t.width, t.height) { name = t.name };
				t.pixels.CopyTo(copy.pixels, 0);
				return copy as T;
			}
			List<Component> made = new List<Component>();
			GameObject g = Build((original as GameObject).prefab, null, made);
			foreach (Component c in made) Host.Send(c, "Awake");
			return g as T;
		}

		static GameObject Build(JsonData j, Transform parent, List<Component> made)
		{
			GameObject g = new GameObject((string)j["name"]);
			g.transform.parent = parent;
			if (j.ContainsKey("position")) g.transform.localPosition = new Vector3(F(j["position"][0]), F(j["position"][1]), F(j["position"][2]));
			if (j.ContainsKey("components"))
				foreach (JsonData c in j["components"]) made.Add(g.Add(typeof(Object).Assembly.GetType((string)c)));
			if (j.ContainsKey("children"))
				foreach (JsonData c in j["children"]) Build(c, g.transform, made);
			if (j.ContainsKey("fields"))
				foreach (string key in j["fields"].Keys)
					foreach (Component c in g.components)
					{
						var field = c.GetType().GetField(key);
						JsonData v = j["fields"][key];
						if (field == null) continue;
						field.SetValue(c, v.IsString
							? g.transform.children.First(k => k.gameObject.name == (string)v).gameObject.GetComponent(field.FieldType)
							: Convert.ChangeType(F(v), field.FieldType));
					}
			return g;
		}

		static float F(JsonData d) { return float.Parse(d.ToJson(), CultureInfo.InvariantCulture); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.live.SelectMany(g => g.components).OfType<T>().ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}
	}
}
