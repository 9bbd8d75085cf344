/// <summary>
/// "Poison" {seconds, damage} takes damage hp each second, seconds times; "Stun" lasts one second.
/// </summary>
public class StatusEffect : Obj
{
	public string effect;
	public float[] data;
	private Character target;
	private float time;
	private int count;

	public static void On(string name, Character target, float[] data)
	{
		StatusEffect e = target.gameObject.AddComponent<StatusEffect>();
		e.effect = name;
		e.target = target;
		e.data = data;
	}

	private void Update()
	{
		time += UnityEngine.Time.deltaTime;
		if(time < 1) return;
		time -= 1;
		count++;
		if(effect == "Poison") target.hp -= data[1];
		if(effect != "Poison" || count >= data[0]) Destroy(this);
	}
}
