namespace Pelvato
{
	/// <summary>
	/// A control that takes pointer input: a press goes to the front-most control under the point,
	/// and the drag and release that follow go to the same control.
	/// </summary>
	public class Control : Obj
	{
		public class InputEvent
		{
			public float x, y, dx, dy;
		}

		public static InputEvent inputevent = new InputEvent();
		private static Control pressed;

		public virtual void OnPress() { }
		public virtual void OnDrag() { }
		public virtual void OnRelease() { }
		public virtual void OnClick() { }

		public virtual bool IsBound(float _x, float _y)
		{
			return UnityEngine.Mathf.Abs(_x - x) <= 8 && UnityEngine.Mathf.Abs(_y - y) <= 8;
		}

		public static void Press(float x, float y)
		{
			SetPoint(x, y);
			pressed = null;
			foreach(Control c in FindObjectsOfType<Control>())
			{
				if(!c.bHide && c.IsBound(x, y) && (pressed == null || c.z < pressed.z)) pressed = c;
			}
			if(pressed) pressed.OnPress();
		}

		public static void Drag(float x, float y)
		{
			inputevent.dx = x - inputevent.x;
			inputevent.dy = y - inputevent.y;
			SetPoint(x, y);
			if(pressed) pressed.OnDrag();
		}

		public static void Release(float x, float y)
		{
			SetPoint(x, y);
			Control c = pressed;
			pressed = null;
			if(!c) return;
			c.OnRelease();
			if(c && c.IsBound(x, y)) c.OnClick();
		}

		private static void SetPoint(float x, float y)
		{
			inputevent.x = x;
			inputevent.y = y;
		}
	}
}
