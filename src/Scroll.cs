/// <summary>
/// A Spell; using it makes it the player's current spell.
/// </summary>
public class Scroll : Spell
{
}
