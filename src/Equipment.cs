/// <summary>
/// One slot each for the Weapon, the Armor, the Shield and the Arrow.
/// </summary>
public class Equipment : Obj
{
	public static Equipment a;
	public ItemSlot[] slot = new ItemSlot[4];

	public override void OnAwake()
	{
		a = this;
		for(int i = 0; i < slot.Length; i++)
		{
			slot[i] = new UnityEngine.GameObject("EquipSlot").AddComponent<ItemSlot>();
			AddChild(slot[i]);
			slot[i].transform.position = new UnityEngine.Vector3(-g.hw + 12 + 18 * i, -10, z);
		}
	}

	public ItemSlot GetEquipSlot(Item item)
	{
		int i = item is Weapon ? 0 : item is Armor ? 1 : item is Shield ? 2 : item is Arrow ? 3 : -1;
		return i < 0 ? null : slot[i];
	}
}
