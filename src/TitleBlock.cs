/// <summary>
/// At start, gives each object from GetChildAll the block/wall0 texture, with wall UVs for objects
/// named Wall and floor UVs for all others.
/// </summary>
public class TitleBlock : Obj {

	void SetTexture(UnityEngine.GameObject go, bool bWall) {
		UnityEngine.MeshFilter mf = go.GetComponent<UnityEngine.MeshFilter>();
		UnityEngine.Mesh m = mf.mesh;
		if (bWall) {
			Block.SetWallUV(m, true, true);
		} else {
			Block.SetFloorUV(m);
		}
		mf.GetComponent<UnityEngine.Renderer>().material.mainTexture = UnityEngine.Resources.Load("block/wall0") as UnityEngine.Texture2D;
	}

	// Use this for initialization
	void Start () {
		foreach (UnityEngine.GameObject go in GetChildAll()) {
			// The match is exact and case-sensitive, so an object named wall or Wall1 gets floor
			// UVs.
			SetTexture(go, go.name.Equals("Wall"));
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
