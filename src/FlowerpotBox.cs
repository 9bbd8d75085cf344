/// <summary>
/// A Stock with its own static a; its Awake doesn't set Stock.a.
/// </summary>
public class FlowerpotBox : Stock
{
	public static new FlowerpotBox a;

	public override void OnAwake()
	{
		a = this;
	}
}
