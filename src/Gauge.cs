/// <summary>
/// Sets its x scale to the value clamped between 0 and 1.
/// </summary>
public class Gauge : Obj
{
	public void SetValue(float v)
	{
		transform.localScale.x = UnityEngine.Mathf.Clamp01(v);
	}
}
