/// <summary>
/// Fades Obj.color's alpha linearly to the target, starting from the alpha it has when the step
/// begins.
/// </summary>
public class TweenAlpha : Tween
{
	private float from;
	private float to;

	public TweenAlpha(float alpha, float seconds)
	{
		to = alpha;
		duration = seconds;
	}

	protected override void Begin(Obj obj)
	{
		from = obj.color.a;
	}

	protected override void Apply(Obj obj, float p)
	{
		obj.color.a = from + (to - from) * p;
	}
}
