/// <summary>
/// Pops up a bordered speech bubble with text wrapped at 130, springs it open, holds it for len
/// seconds, fades it and destroys its GameObject, so each instance speaks once; e.g. 50 characters
/// hold for 2.4 s when Res.lang is 2, else 1.5 s.
/// </summary>
public class Monologue : Obj
{
	public Pelvato.Text text;
	private BorderImage img;
	private float len;

	public override void OnAwake()
	{
		img = GetComponent<BorderImage>();
	}

	public void Speak(string str)
	{
		bHide = false;

		text.text = str;
		text.SplitString(130);
		
		img.SetMeshScale(UnityEngine.Mathf.Max(text.width+6,15),text.height+9);

		x = 0;
		y = text.height/2+30;

		SetScale(0.001f,1,1);

		if(Res.lang == 2)
		{
			len = str.Length * 0.02f + 1.4f;
		}
		else
		{
			len = str.Length * 0.01f + 1;
		}
		color = Util.Color(0x80ffffff);
		AddTween(new TweenScale(1,1,1,0.27f,	Tween.spring)
			.Next(new TweenDelay(len)
				.Next(new TweenAlpha(0,0.5f)
				        .EndEvent(new Tween.DeleEvent((object []a)=>{
			UnityEngine.Object.Destroy(gameObject);
		}))
				)
			)
		);
		
	}
}
