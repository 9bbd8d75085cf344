/// <summary>
/// Holds the selected item slot, reached through the static a.
/// </summary>
public class PlayerController : Obj
{
	public static PlayerController a;
	public ItemSlot selectSlot;

	public override void OnAwake()
	{
		a = this;
	}
}
