/*
 * Scales from the local scale held when the step begins to the given scale over the seconds, with
 * the easing given; spring overshoots before settling.
 */
using UnityEngine;

public class TweenScale : Tween
{
	private Vector3 from;
	private Vector3 to;

	public TweenScale(float x, float y, float z, float seconds, Ease ease)
	{
		to = new Vector3(x, y, z);
		duration = seconds;
		this.ease = ease;
	}

	protected override void Begin(Obj obj)
	{
		from = obj.transform.localScale;
	}

	protected override void Apply(Obj obj, float p)
	{
		obj.transform.localScale = from + (to - from) * p;
	}
}
