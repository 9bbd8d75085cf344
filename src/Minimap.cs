/// <summary>
/// Paints a per-floor minimap into a copy of a texture and shows it on a rotated Image child,
/// clipped to a bordered frame. OnStart must run before MapInit and SetSize, because both read the
/// frame image. MapInit paints every seen tile and the player's pixel. Update then repaints the old
/// player pixel from its tile and marks the new one. Pressing near the frame's left-bottom corner
/// resizes it, and pressing elsewhere drags the map.
/// </summary>
public class Minimap : Pelvato.Control
{
	private BorderImage image;
	private Image map;
	private Clipping clip;
	private Clipping clip2;

	private UnityEngine.Texture2D oritex;
	private Pelvato.Text level;

	private UnityEngine.Color pccolor = Util.Color(0xffffff00);
	private UnityEngine.Color tempcolor;

	private int offsetX;
	private int offsetY;

	private bool bPress;
	private bool bSizable;

	public float size = 50;
	private int prePCX;
	private int prePCY;
	
	public override void OnStart()
	{
		level = GetChild<Pelvato.Text>("Level");
		image = GetChild<BorderImage>();
		clip = GetChild<Clipping>("Clipping");
		clip2 = GetChild<Clipping>("Clipping2");
		
		image.SetColor(Util.Color(0x80ffffff));

		level.x = g.hw - 2;
		level.y = g.hh+1;
		SetSize(size);
	}

	public void SetSeenTile(int px, int py, bool bApply = true)
	{
		switch(Stage.a.GetTile(px,py))
		{
		case 5:
			tempcolor = Util.Color(0xf02ce4ff);
			break;
		case 6:
			tempcolor = Util.Color(0xf033ff84);
			break;
		case 0:
			tempcolor = Util.Color(0x802a2323);
			break;
		default:
			uint tile = Stage.a.tileset[px,py];
			// Second-lowest hex digit of the tileset entry, e.g. 0x345 >> 4 = 0x34, & 0xf = 4; the
			// third digit (here 3) is tested below.
			int tile5th = ((int)tile>>4)&0xf;
			if(tile5th==4)
			{
				tempcolor = Util.Color(0xa0d11919);
			}
			else if(tile5th==5)
			{
				tempcolor = Util.Color(0xa0427dab);
			}
			else if(tile5th==2 || tile5th==3)
			{
				if((((int)tile>>8)&0xf) == 3)//is group
				{
					tempcolor = Util.Color(0x802a2323);
				}
				else
				{
					tempcolor = Util.Color(0x80c4b083);
				}
			}
			else
			{
				tempcolor = Util.Color(0x80c4b083);
			}
			break;
		}
		oritex.SetPixel(px + offsetX, py + offsetY, tempcolor);
		// Callers painting many pixels pass false and call Apply once, since Apply uploads the
		// whole texture.
		if(bApply)
		{
			oritex.Apply();
		}
	}

	public void MapInit()
	{
		level.text = Stage.a.stageNum + "F";
		level.SetColor(Util.Color(0x1a1612));

		// Each call replaces the previous copy, and painting a copy leaves the loaded asset
		// unchanged.
		if(oritex) Destroy(oritex);
		oritex = Instantiate(UnityEngine.Resources.Load<UnityEngine.Texture2D>("Sprites/map"));

		UnityEngine.Vector3 vec = new UnityEngine.Vector3();

		// Centres the stage in a 128-pixel span, e.g. XSIZE 60 gives (128-60)/2 = 34, so tile
		// column 0 is pixel 34.
		offsetX = (128-Stage.a.XSIZE)/2;
		offsetY = (128-Stage.a.YSIZE)/2;

		if(map == null)
		{
			map = Image.Make();
			AddChild(map);
			map.SetRotate(-45);
			map.z = z-8;
			map.x = g.hw - image.width/2;
			map.y = g.hh - image.height/2;
			map.SetScale((size-13) / 100 + 1);
			Clipping.AddItem(map);
		}

		// Bounds are inclusive. The player's tile gets the player colour instead of its tile
		// colour and is recorded in prePCX/prePCY for Update and SetMapPos.
		for(int i=Stage.a.mapBound.x;i<=Stage.a.mapBound.w;i++)
		{
			for(int j=Stage.a.mapBound.y;j<=Stage.a.mapBound.h;j++)
			{
				vec.x = i;
				vec.z = j;
				if(UnityEngine.Mathf.RoundToInt(Player.a.position.x) == i && UnityEngine.Mathf.RoundToInt(Player.a.position.z) == j)
				{
					prePCX = i;
					prePCY = j;
					oritex.SetPixel(i+offsetX, j+offsetY, new UnityEngine.Color(1, 1, 0));
					continue;
				}
				if(Stage.a.GetSeenTile(vec) == true)
				{
					SetSeenTile(i,j,false);
				}
			}
		}
		oritex.Apply();

		map.SetTexture(oritex);
		SetMapPos();
	}

	public override bool IsBound(float _x, float _y)
	{
		// While pressed, every point counts as inside, so a drag keeps working after the pointer
		// leaves the frame. Otherwise input is taken only past the frame's left and bottom edges,
		// and not while the stage is hidden.
		if(bPress)
		{
			return true;
		}
		if(_x > image.left && _y > image.bottom && Stage.a.bHide == false)
		{
			return true;
		}
		return false;
	}
	public override void OnPress()
	{
		if(inputevent.x < image.left+10 && inputevent.y < image.bottom + 10)
		{
			bSizable = true;
		}
		else
		{
			bSizable = false;
		}
		bPress = true;
	}
	public override void OnRelease()
	{
		bPress = false;
		bSizable = false;
	}

	public void SetSize(float px)
	{
		image.SetMeshScale(px ,px);
		image.x = g.hw ;
		image.y = g.hh ;


		clip._px = image.left + 3;
		clip._py = image.bottom + 3;
		clip._pw = image.width;
		clip._ph = image.height;

		clip2.x = image.left;
		clip2.y = image.bottom;

		size = px;
		if(map != null)
		{
			map.x = g.hw - image.width/2;
			map.y = g.hh - image.height/2;


			map.SetScale((px-13) / 100 + 1);

			SetMapPos();


		}
		clip.SetMesh();
	}
	public override void OnDrag()
	{
		if(bPress == false) return;
		
		// The size is the larger horizontal or vertical distance of the pointer from screen
		// centre, plus 5, clamped to 13 through h-30; e.g. hw 160 and x 100 give 65.
		float px = UnityEngine.Mathf.Max(g.hw - inputevent.x + 5, g.hh - inputevent.y + 5);

		if(px < 13)
		{
			px = 13;
		}
		else if(g.h-30 < px )
		{
			px = g.h- 30;
		}

		if(bSizable)
		{
			SetSize(px);
		}
		else
		{
			map.x += inputevent.dx;
			map.y += inputevent.dy;
		}
	}
	private void SetMapPos()
	{
		// Takes the player's pixel offset from texture centre 64, scales it, rotates it by 45
		// degrees and subtracts it from the frame centre plus 2; e.g. pixel 74 at scale 1.37 gives
		// px 13.7.
		float px =(prePCX+offsetX-64)*map.transform.localScale.x;
		float py =(prePCY+offsetY-64)*map.transform.localScale.y;

		float pxx =UnityEngine.Mathf.Cos(UnityEngine.Mathf.PI/4)*px - UnityEngine.Mathf.Sin(UnityEngine.Mathf.PI/4)*py;
		float pyy =UnityEngine.Mathf.Sin(UnityEngine.Mathf.PI/4)*px + UnityEngine.Mathf.Cos(UnityEngine.Mathf.PI/4)*py;

		map.x = image.left + image.width/2 + 2 - pxx;
		map.y = image.bottom + image.height/2 + 2 - pyy ;
		
	}

	private void Update()
	{
		
		if( map == null)
			return;
		
		// Acts only when the player's rounded tile changes, and one Apply covers both the
		// repainted old pixel and the new one.
		if( prePCX != UnityEngine.Mathf.RoundToInt(Player.a.position.x) || prePCY != UnityEngine.Mathf.RoundToInt(Player.a.position.z))
		{
			SetSeenTile(prePCX, prePCY, false);

		
			prePCX = UnityEngine.Mathf.RoundToInt(Player.a.position.x);
			prePCY = UnityEngine.Mathf.RoundToInt(Player.a.position.z);

			oritex.SetPixel(prePCX+offsetX, prePCY+offsetY, pccolor);
			
			if( bPress == false )
			{
				SetMapPos();
			}
			
			oritex.Apply();
		}
	}
}
