/// <summary>
/// One step of a chain that an Obj runs in its Update; the next step starts when this one ends.
/// </summary>
public class Tween
{
	public delegate void DeleEvent(object[] a);
	public delegate float Ease(float t);

	// Overshoots past 1 near the end and settles at 1.
	public static Ease spring = t => 1 + 2.70158f * (t - 1) * (t - 1) * (t - 1) + 1.70158f * (t - 1) * (t - 1);

	public Tween next;
	protected float duration;
	protected Ease ease = t => t;
	private float time = -1;
	private DeleEvent endEvent;

	public Tween Next(Tween t)
	{
		next = t;
		return this;
	}

	public Tween EndEvent(DeleEvent e)
	{
		endEvent = e;
		return this;
	}

	/// <summary>
	/// Advances by one frame and returns true when the step has ended.
	/// </summary>
	public bool Run(Obj obj)
	{
		if(time < 0)
		{
			time = 0;
			Begin(obj);
		}
		time += UnityEngine.Time.deltaTime;
		float p = duration > 0 ? UnityEngine.Mathf.Min(time / duration, 1) : 1;
		Apply(obj, ease(p));
		if(p < 1) return false;
		if(endEvent != null) endEvent(new object[] { obj });
		return true;
	}

	protected virtual void Begin(Obj obj) { }
	protected virtual void Apply(Obj obj, float p) { }
}
