/// <summary>
/// Keeps a size and a pivot; with the default centre pivot, width 10 at x 0 gives left -5.
/// </summary>
public class BorderImage : Obj
{
	public float width;
	public float height;
	public float pivotX = 0.5f;
	public float pivotY = 0.5f;

	public float left { get { return x - width * pivotX; } }
	public float bottom { get { return y - height * pivotY; } }

	public void SetMeshScale(float w, float h)
	{
		width = w;
		height = h;
	}
}
