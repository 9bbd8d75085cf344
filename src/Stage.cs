/*
 * Loads the floor from the CSV resource stage plus stageNum in Awake, storing each cell's hex
 * value by column, then row. Start puts the player on the stairs-up tile, with tile column as x
 * and tile row as z. Each Update in which the player's rounded tile changes marks the 3x3 block
 * around it as seen. Newly seen neighbours are sent to the Minimap, except the first time, when
 * MapInit runs once after the marking.
 */
using UnityEngine;

/// <summary>
/// The floor's tiles, one hex word each; the low four bits give the kind: 0 nothing, 1 ground,
/// 5 stairs down, 6 stairs up.
/// </summary>
public class Stage : Obj
{
	public struct Bound
	{
		public int x, y, w, h;
	}

	public static Stage a;
	public int stageNum = 1;
	public int XSIZE;
	public int YSIZE;
	public uint[,] tileset;
	public Bound mapBound;
	private bool[,] seen;
	private int pcX = -1;
	private int pcY = -1;

	public override void OnAwake()
	{
		a = this;
		// Every row must be at least as long as the first, or the parse below throws.
		string[][] rows = CSVReader.SplitCsvGrid("stage" + stageNum);
		YSIZE = rows.Length;
		XSIZE = rows[0].Length;
		tileset = new uint[XSIZE, YSIZE];
		seen = new bool[XSIZE, YSIZE];
		mapBound = new Bound { w = XSIZE - 1, h = YSIZE - 1 };
		// A cell "15" is read as 0x15, so GetTile gives 5, stairs down.
		for(int j = 0; j < YSIZE; j++)
			for(int i = 0; i < XSIZE; i++)
				tileset[i, j] = System.Convert.ToUInt32(rows[j][i], 16);
	}

	public override void OnStart()
	{
		// With several stairs up, the last in scan order wins: highest row, then highest column.
		for(int j = 0; j < YSIZE; j++)
			for(int i = 0; i < XSIZE; i++)
				if(GetTile(i, j) == 6) Player.a.transform.position = new Vector3(i, 0, j);
	}

	public int GetTile(int x, int y)
	{
		return (int)(tileset[x, y] & 0xf);
	}

	public bool GetSeenTile(Vector3 pos)
	{
		return seen[Mathf.RoundToInt(pos.x), Mathf.RoundToInt(pos.z)];
	}

	private void Update()
	{
		int px = Mathf.RoundToInt(Player.a.position.x);
		int py = Mathf.RoundToInt(Player.a.position.z);
		if(px == pcX && py == pcY) return;
		// pcX starts at -1, so only the first Update counts as first.
		bool bFirst = pcX < 0;
		pcX = px;
		pcY = py;
		Minimap minimap = FindObjectOfType<Minimap>();
		// Clamped to the map: a player at (0, 0) marks columns 0 to 1 and rows 0 to 1.
		for(int i = Mathf.Max(px - 1, 0); i <= Mathf.Min(px + 1, XSIZE - 1); i++)
		{
			for(int j = Mathf.Max(py - 1, 0); j <= Mathf.Min(py + 1, YSIZE - 1); j++)
			{
				if(seen[i, j]) continue;
				seen[i, j] = true;
				// The player's own tile is never sent, and nothing is sent the first time.
				if(!bFirst && (i != px || j != py)) minimap.SetSeenTile(i, j);
			}
		}
		if(bFirst) minimap.MapInit();
	}
}
