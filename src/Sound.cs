/// <summary>
/// Plays the clip from Resources path Sound/name at the origin.
/// </summary>
public static class Sound
{
	public static void Play(string name)
	{
		UnityEngine.AudioSource.PlayClipAtPoint(UnityEngine.Resources.Load<UnityEngine.AudioClip>("Sound/" + name), new UnityEngine.Vector3());
	}
}
