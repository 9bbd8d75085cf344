/// <summary>
/// Owns a hidden info text loaded from a prefab, which shows an item's name. ChangeItemState runs
/// after each inventory change and refreshes every QuickSlot's count and equip mark.
/// </summary>
public class ItemManager : Obj
{
	public static ItemManager a;
	public Inventory inventory;
	private Pelvato.Text info;

	public override void OnAwake()
	{
		a = this;
		info = Load<Pelvato.Text>("Prefabs/itemnumberfont");
		AddChild(info);
		info.bHide = true;
	}

	public override void OnStart()
	{
		// Read in Start because every Awake, including Inventory's, has run by then.
		inventory = Inventory.a;
	}

	public void ShowInfo(Item item, bool bShow, int mode)
	{
		// A null item still unhides the label, with empty text.
		info.text = item ? item.name : "";
		info.bHide = false;
	}

	public void HideInfo()
	{
		info.bHide = true;
	}

	/// <summary>
	/// Refreshes the number and the E mark of every quick slot.
	/// </summary>
	public void ChangeItemState()
	{
		foreach(QuickSlot slot in FindObjectsOfType<QuickSlot>())
		{
			slot.SetStackNumber();
			slot.CheckEquip();
		}
	}
}
