/// <summary>
/// Shows a value as a row of Gauge children, one per unit of maxValue rounded up (2.5 gives 3),
/// spaced 9 apart. Update eases drawValue halfway toward getValue() each frame and snaps once
/// within 0.1; gauge i shows drawValue - i.
/// </summary>
public class MultiGauge : Obj
{
	public delegate float DelegateGetValue();
	
	private Gauge[] gauge;
	private float drawValue;

	public DelegateGetValue getValue;

	public static MultiGauge Make(string gaugeName, float maxValue, DelegateGetValue dele)
	{
		MultiGauge ret = new UnityEngine.GameObject(gaugeName).AddComponent<MultiGauge>();
		ret.SetGaugeBar(gaugeName, maxValue);
		// Without a getter the target stays maxValue, so the row never changes.
		if(dele == null)
		{
			ret.getValue = delegate() {return maxValue; };
		}
		else
		{
			ret.getValue = dele;
		}

		return ret;
	}
	
	public void SetGaugeBar(string gaugeName, float maxValue)
	{
		// Old gauges are destroyed first, so the bar can be rebuilt with a new maximum.
		if(gauge != null)
		{
			for (int i = 0; i < gauge.Length; i++) 
			{
				UnityEngine.Object.Destroy(gauge[i].gameObject);	
			}
		}
		
		gauge = new Gauge[UnityEngine.Mathf.CeilToInt(maxValue)];
		for (int i = 0; i < gauge.Length; i++) 
		{
			gauge[i] = Load<Gauge>(gaugeName);
			gauge[i].x = x + 9 * i;
			gauge[i].y = y;
			AddChild(gauge[i]);
		}
		
		drawValue = maxValue;
	}
	private void Start()
	{
		
	}
	
	private void Update()
	{
		if(drawValue != getValue())
		{
			for (int i = 0; i < gauge.Length; i++) 
			{
				gauge[i].SetValue(drawValue-i);
			}
			
			if(UnityEngine.Mathf.Abs(drawValue - getValue()) < 0.1f)
			{
				drawValue = getValue();
			}
			else
			{
				drawValue = UnityEngine.Mathf.Lerp(drawValue,getValue(),0.5f);
			}
		}		
	}
	
}
