public static class Util
{
	/// <summary>
	/// 0xAARRGGBB; a value with no alpha byte is opaque.
	/// </summary>
	public static UnityEngine.Color Color(uint c)
	{
		if(c <= 0xffffff) c |= 0xff000000;
		return new UnityEngine.Color((c >> 16 & 0xff) / 255f, (c >> 8 & 0xff) / 255f, (c & 0xff) / 255f, (c >> 24) / 255f);
	}

	public static bool Rate(float p)
	{
		return UnityEngine.Random.value < p;
	}
}
