/// <summary>
/// A Character that destroys its object on the first Update after hp falls to zero or below.
/// </summary>
public class Monster : Character
{
	public int racetype;
	public int index;

	private void Update()
	{
		if(hp <= 0) Destroy(gameObject);
	}
}
