/// <summary>
/// Creates twelve quick slots on awake in a row 17 units apart, starting 94 left of the bar (slot
/// 11 lands at x+93), near the screen bottom.
/// </summary>
public class Quickbar : Obj 
{
	public QuickSlot[] quickSlot = new QuickSlot[12];
	
	public override void OnAwake()  //创建时的调用
	{
		y = -g.hh;
		for (int i = 0; i < quickSlot.Length; i++) 
		{
			quickSlot[i] = QuickSlot.Make();
			AddChild(quickSlot[i]);
			quickSlot[i].x = x - 94 + i * 17;
			quickSlot[i].y = -g.hh + 9;
			quickSlot[i].z = z - 1;

		}
	}
	private void Update()
	{

	}
}
