using System.Collections.Generic;

public class Stock : Obj
{
	public static Stock a;
	private List<ItemSlot> slots = new List<ItemSlot>();

	public override void OnAwake()
	{
		a = this;
	}

	/// <summary>
	/// Shows one slot for each id, in place of whatever the box showed before.
	/// </summary>
	public void Enter(List<int> ids)
	{
		foreach(ItemSlot s in slots) Destroy(s.gameObject);
		slots.Clear();
		foreach(int id in ids)
		{
			ItemSlot s = new UnityEngine.GameObject("ItemSlot").AddComponent<ItemSlot>();
			s.item = Item.Make(id);
			AddChild(s);
			s.transform.position = new UnityEngine.Vector3(x + 18 * slots.Count, y - 40, z);
			slots.Add(s);
		}
	}
}
