/// <summary>
/// The player's Character, reached through the static a. Game setup values are PlayerPrefs ints,
/// and a missing key reads 0. Speak loads a new Monologue on each call.
/// </summary>
public class Player : Character
{
	public static Player a;
	public Spell currentSpell;

	public class GameSetup
	{
		public int AsInt;
	}

	public override void OnAwake()
	{
		a = this;
	}

	public static GameSetup GetGameSetup(string key)
	{
		return new GameSetup { AsInt = UnityEngine.PlayerPrefs.GetInt(key) };
	}

	public static void SetGameSetup(string key, int value)
	{
		UnityEngine.PlayerPrefs.SetInt(key, value);
	}

	public void Speak(string text)
	{
		Load<Monologue>("Prefabs/Monologue").Speak(text);
	}

	public void StopAction()
	{
		target = null;
		PlayerController.a.selectSlot = null;
	}
}
