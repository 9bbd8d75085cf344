/// <summary>
/// An Item kind that Equipment puts in its first slot.
/// </summary>
public class Weapon : Item
{
}
