/// <summary>
/// Game time in whole milliseconds; 1.5 s gives 1500.
/// </summary>
public static class Timer
{
	public static long getTick()
	{
		return (long)(UnityEngine.Time.time * 1000);
	}
}
