/*
 * Check the minimap in the game scene: the tile colours drawn into its texture, how it follows the
 * player and how pointer drags move or resize it.
 */
using System.Linq;
using Pelvato;
using UnityEngine;
using Xunit;

public class MinimapTests : Scene
{
	static readonly UnityEngine.Color yellow = new UnityEngine.Color(1, 1, 0);
	readonly Minimap minimap;
	readonly Image map;

	public MinimapTests()
	{
		Game();
		minimap = Object.FindObjectOfType<Minimap>();
		map = minimap.GetChild<Image>();
	}

	UnityEngine.Color Pixel(int x, int y)
	{
		// Integer division puts tile (x, y) at texture pixel (x + 60, y + 61), near the centre of
		// the 128-pixel texture.
		return ((Texture2D)map.GetComponent<Renderer>().material.mainTexture).GetPixel(x + (128 - 7) / 2, y + (128 - 6) / 2);
	}

	[Fact]
	public void MapInitDrawsTheSeenTiles()
	{
		Assert.Equal("1F", minimap.GetChild<Text>("Level").text);
		uint[] colours = { 0x802a2323, 0x802a2323, 0x80c4b083, 0xa0d11919, 0xa0427dab, 0xf02ce4ff, 0x80c4b083 };
		(int, int)[] tiles = { (1, 1), (2, 1), (3, 1), (1, 2), (3, 2), (1, 3), (2, 3) };
		Assert.Equal(colours.Select(Util.Color), tiles.Select(t => Pixel(t.Item1, t.Item2)));
		Assert.Equal(yellow, Pixel(2, 2));
		// Tiles not yet seen stay at the default Color.
		Assert.Equal(new UnityEngine.Color(), Pixel(4, 4));
	}

	[Fact]
	public void MapFollowsThePlayer()
	{
		Vector3 at = map.transform.position;
		Player.a.transform.position = new Vector3(3, 0, 3);
		Host.Frame(frame);
		// After the move the old tile takes a new colour, yellow marks the player at (3, 3) and
		// (4, 4) is now drawn.
		Assert.Equal(Util.Color(0xf033ff84), Pixel(2, 2));
		Assert.Equal(yellow, Pixel(3, 3));
		Assert.Equal(Util.Color(0x80c4b083), Pixel(4, 4));
		Assert.Equal(at.x, map.x, 3);
		Assert.Equal(at.y - 1.37f * 1.41421f, map.y, 3);

		// While the pointer is held down on the map, it stops following the player.
		Control.Press(110, 70);
		at = map.transform.position;
		Player.a.transform.position = new Vector3(4, 0, 3);
		Host.Frame(frame);
		Assert.Equal(yellow, Pixel(4, 3));
		Assert.Equal(at, map.transform.position);
	}

	[Fact]
	public void DraggingMovesOrResizesTheMap()
	{
		BorderImage frame = minimap.GetChild<BorderImage>();
		Vector3 at = map.transform.position;
		Control.Press(0, 0);
		Control.Drag(10, 10);
		Control.Release(10, 10);
		// With the stage hidden, dragging the map does nothing.
		Stage.a.bHide = true;
		Control.Press(110, 70);
		Control.Drag(100, 65);
		Control.Release(100, 65);
		Assert.Equal(at, map.transform.position);

		Stage.a.bHide = false;
		Control.Press(110, 70);
		Control.Drag(100, 65);
		Control.Release(100, 65);
		Assert.Equal(at + new Vector3(-10, -5, 0), map.transform.position);
		Assert.Equal(50, frame.width);

		// Dragging from (72, 32) resizes the frame, keeping its width between 13 and g.h - 30.
		Control.Press(72, 32);
		Control.Drag(50, 20);
		Assert.Equal(75, frame.width);
		Assert.Equal(1.62f, map.transform.localScale.x, 3);
		Control.Drag(-100, -100);
		Assert.Equal(g.h - 30, frame.width);
		Control.Drag(118, 78);
		Assert.Equal(13, frame.width);
		Control.Release(118, 78);
	}
}
