/// <summary>
/// An Item kind that Equipment puts in its fourth slot.
/// </summary>
public class Arrow : Item
{
}
