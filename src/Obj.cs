/*
 * Base component of the game: x, y and z read and write one axis of the world position. Awake and
 * Start are passed on to the virtual OnAwake and OnStart. Update runs the tween chains, and it
 * also finds children and loads prefabs. The host sends each message to the most derived type that
 * declares it, so a subclass with its own Update runs that instead, and its tweens never run.
 */
using System.Collections.Generic;
using UnityEngine;

public class Obj : MonoBehaviour
{
	public bool bHide;
	public Color color;
	private List<Tween> tweens = new List<Tween>();

	public float x { get { return transform.position.x; } set { SetAxis(0, value); } }
	public float y { get { return transform.position.y; } set { SetAxis(1, value); } }
	public float z { get { return transform.position.z; } set { SetAxis(2, value); } }

	private void SetAxis(int i, float value)
	{
		// position is a copy, so one axis is set on the copy and the whole vector is written back.
		Vector3 p = transform.position;
		p[i] = value;
		transform.position = p;
	}

	public virtual void OnAwake() { }
	public virtual void OnStart() { }

	void Awake() { OnAwake(); }
	void Start() { OnStart(); }

	void Update()
	{
		// Walks backwards so RemoveAt skips nothing, and stops once an end event has destroyed
		// this object.
		for (int i = tweens.Count - 1; i >= 0 && this; i--)
		{
			if (tweens[i].Run(this))
			{
				// The next step takes the same place and begins on the next Update.
				if (tweens[i].next != null) tweens[i] = tweens[i].next;
				else tweens.RemoveAt(i);
			}
		}
	}

	public void SetColor(Color c)
	{
		color = c;
	}

	/// <summary>
	/// The child keeps its world position.
	/// </summary>
	public void AddChild(Obj obj)
	{
		obj.transform.parent = transform;
	}

	/// <summary>
	/// The first T among the children, searching deep, whose object has the name when one is given.
	/// </summary>
	public T GetChild<T>(string name = null) where T : Component
	{
		return Find<T>(transform, name);
	}

	/// <summary>
	/// Depth first: each child is checked before its own children, then the next child. The
	/// starting transform itself is never checked.
	/// </summary>
	private static T Find<T>(Transform t, string name) where T : Component
	{
		for (int i = 0; i < t.childCount; i++)
		{
			T found = t.GetChild(i).GetComponent<T>();
			if (found != null && (name == null || found.gameObject.name == name)) return found;
			found = Find<T>(t.GetChild(i), name);
			if (found != null) return found;
		}
		return null;
	}

	public GameObject[] GetChildAll()
	{
		GameObject[] all = new GameObject[transform.childCount];
		for (int i = 0; i < all.Length; i++) all[i] = transform.GetChild(i).gameObject;
		return all;
	}

	/// <summary>
	/// Gives null when the new copy has no T, though the copy still exists.
	/// </summary>
	public static T Load<T>(string path)
	{
		return Instantiate(Resources.Load<GameObject>(path)).GetComponent<T>();
	}

	public void SetScale(float x, float y, float z)
	{
		transform.localScale = new Vector3(x, y, z);
	}

	public void SetScale(float s)
	{
		SetScale(s, s, s);
	}

	public void AddTween(Tween t)
	{
		tweens.Add(t);
	}
}
