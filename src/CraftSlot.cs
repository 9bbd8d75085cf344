/// <summary>
/// An ItemSlot marked as a craft input or not; an input takes a dropped item as a shortcut instead
/// of swapping.
/// </summary>
public class CraftSlot : ItemSlot
{
	public bool bInput;

	public static CraftSlot Make(bool bInput)
	{
		CraftSlot ret = new UnityEngine.GameObject("CraftSlot").AddComponent<CraftSlot>();
		ret.bInput = bInput;
		return ret;
	}
}
