/// <summary>
/// A step that changes nothing and only waits its seconds before the chain goes on.
/// </summary>
public class TweenDelay : Tween
{
	public TweenDelay(float seconds)
	{
		duration = seconds;
	}
}
