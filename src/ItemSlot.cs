/// <summary>
/// A slot whose item can be dragged out: on release it goes to the slot under the point. A quick
/// slot or a craft input takes it as a shortcut; any other slot swaps with this one.
/// </summary>
public class ItemSlot : Pelvato.Control
{
	public Item item;
	public bool _bPressed;
	public UnityEngine.Vector3 basePosition;

	public void SwapItem(ItemSlot other)
	{
		Item t = item;
		item = other.item;
		other.item = t;
	}

	public override void OnPress()
	{
		if(!item) return;
		basePosition = transform.position;
		_bPressed = true;
	}

	public override void OnDrag()
	{
		if(!_bPressed) return;
		x += inputevent.dx;
		y += inputevent.dy;
	}

	public override void OnRelease()
	{
		if(!_bPressed) return;
		_bPressed = false;
		transform.position = basePosition;
		foreach(ItemSlot slot in FindObjectsOfType<ItemSlot>())
		{
			if(slot == this || !slot.IsBound(inputevent.x, inputevent.y)) continue;
			CraftSlot craft = slot as CraftSlot;
			if(slot as QuickSlot || craft && craft.bInput) slot.item = item;
			else SwapItem(slot);
			break;
		}
		ItemManager.a.ChangeItemState();
	}
}
