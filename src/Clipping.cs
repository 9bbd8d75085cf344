using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A rectangular mask; only the parts of its items inside the mask quad are drawn.
/// </summary>
public class Clipping : Obj
{
	public static List<Obj> items = new List<Obj>();
	public float _px, _py, _pw, _ph;
	public Mesh mask = new Mesh();

	public void SetMesh()
	{
		mask.vertices = new[] { new Vector3(_px, _py, 0), new Vector3(_px + _pw, _py, 0), new Vector3(_px, _py + _ph, 0), new Vector3(_px + _pw, _py + _ph, 0) };
	}

	public static void AddItem(Obj obj)
	{
		items.Add(obj);
	}
}
