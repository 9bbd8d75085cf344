using UnityEngine;

/// <summary>
/// Twenty slots on the left of the screen, five to a row.
/// </summary>
public class Inventory : Obj
{
	public static Inventory a;
	public bool bShowInventory;
	public ItemSlot[] slot = new ItemSlot[20];

	public override void OnAwake()
	{
		a = this;
		for(int i = 0; i < slot.Length; i++)
		{
			slot[i] = new GameObject("ItemSlot").AddComponent<ItemSlot>();
			AddChild(slot[i]);
			slot[i].transform.position = new Vector3(-g.hw + 12 + 18 * (i % 5), g.hh - 12 - 18 * (i / 5), z);
		}
	}

	public void AddItem(int type, int index, int prefix)
	{
		AddItem(type << 16 | index << 8 | prefix);
	}

	public void AddItem(int id)
	{
		ItemSlot empty = System.Array.Find(slot, s => !s.item);
		if(empty) empty.item = Item.Make(id);
		ItemManager.a.ChangeItemState();
	}

	public void RemoveItem(Item item)
	{
		ItemSlot s = GetSlot(item);
		if(s) s.item = null;
		ItemManager.a.ChangeItemState();
	}

	/// <summary>
	/// Counts the items of its id here and in Equipment.
	/// </summary>
	public int GetItemNumber(Item item)
	{
		int n = 0;
		foreach(ItemSlot s in slot) if(s.item && s.item.id == item.id) n++;
		foreach(ItemSlot s in Equipment.a.slot) if(s.item && s.item.id == item.id) n++;
		return n;
	}

	/// <summary>
	/// The slot that holds this item, or else one that holds its id, or else null.
	/// </summary>
	public ItemSlot GetSlot(Item item)
	{
		return System.Array.Find(slot, s => s.item == item) ?? System.Array.Find(slot, s => s.item && s.item.id == item.id);
	}
}
