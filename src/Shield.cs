/// <summary>
/// An Item kind that Equipment puts in its third slot.
/// </summary>
public class Shield : Item
{
}
