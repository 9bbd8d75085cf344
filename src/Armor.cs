/// <summary>
/// An Item kind that Equipment puts in its second slot.
/// </summary>
public class Armor : Item
{
}
