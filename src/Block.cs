/// <summary>
/// block/wall0 is a strip of five cells: the floor, then the wall drawn with neither edge, the left
/// edge, the right edge and both.
/// </summary>
public class Block : Character
{
	public static void SetFloorUV(UnityEngine.Mesh mesh)
	{
		SetUV(mesh, 0);
	}

	public static void SetWallUV(UnityEngine.Mesh mesh, bool left, bool right)
	{
		SetUV(mesh, 1 + (left ? 1 : 0) + (right ? 2 : 0));
	}

	private static void SetUV(UnityEngine.Mesh mesh, int cell)
	{
		float u0 = cell / 5f, u1 = (cell + 1) / 5f;
		mesh.uv = new[] { new UnityEngine.Vector2(u0, 0), new UnityEngine.Vector2(u1, 0), new UnityEngine.Vector2(u0, 1), new UnityEngine.Vector2(u1, 1) };
	}
}
