/// <summary>
/// Screen width and height, with halves 120 and 80 for placing from the centre.
/// </summary>
public static class g
{
	public const float w = 240, h = 160, hw = w / 2, hh = h / 2;
}
