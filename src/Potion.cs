/// <summary>
/// Use heals the player by its Heal value and takes itself out of the Inventory.
/// </summary>
public class Potion : Item
{
	public override bool Use()
	{
		Player.a.hp += getValueID("Heal");
		Inventory.a.RemoveItem(this);
		return true;
	}
}
