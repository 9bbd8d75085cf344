/// <summary>
/// Use makes this the player's current spell; Make builds type-6 items by index.
/// </summary>
public class Spell : Item
{
	public override bool Use()
	{
		Player.a.currentSpell = this;
		return true;
	}

	public static new Spell Make(int idx)
	{
		return (Spell)Make(6, idx, 0, false);
	}
}
