/*
 * Exercise the inventory, quickbar, equipment and crafting in the scene Game builds, with input
 * simulated through Control: press, drag and release at slot coordinates is a drag and drop, press
 * and release in place a tap. Results are read from slot items, the text a slot shows, the
 * player's state and speech bubbles.
 */
using System;
using System.IO;
using System.Linq;
using Pelvato;
using Xunit;
using Object = UnityEngine.Object;

public class ItemTests : Scene
{
	readonly ItemSlot[] inventory;
	readonly QuickSlot[] quick;

	public ItemTests()
	{
		Game();
		inventory = Inventory.a.slot;
		quick = Object.FindObjectOfType<Quickbar>().quickSlot;
	}

	static void Move(Obj from, float x, float y)
	{
		Control.Press(from.x, from.y);
		Control.Drag(x, y);
		Control.Release(x, y);
	}

	static void Tap(Obj o)
	{
		Control.Press(o.x, o.y);
		Control.Release(o.x, o.y);
	}

	static string Shown(Obj o)
	{
		return o.GetChild<Text>() ? o.GetChild<Text>().text : null;
	}

	static string Spoken()
	{
		// Several bubbles may exist by now, so the latest is read.
		return Object.FindObjectsOfType<Monologue>().Last().text.text;
	}

	int[] Ids()
	{
		return inventory.Where(s => s.item).Select(s => s.item.id).ToArray();
	}

	[Fact]
	public void QuickBarHasTwelveSlots()
	{
		Assert.Equal(Enumerable.Range(0, 12).Select(i => (-94f + 17 * i, -g.hh + 9, "quick")), quick.Select(s => (s.x, s.y, s.tag)));
	}

	[Fact]
	public void DraggingAnItemFillsShortcutsOrSwaps()
	{
		Inventory.a.AddItem(4, 1, 0);
		Inventory.a.AddItem(0, 1, 0);
		Item potion = inventory[0].item, dagger = inventory[1].item;
		Move(inventory[0], quick[0].x, quick[0].y);
		Assert.Equal(potion, quick[0].item);
		Assert.Equal("1", Shown(quick[0]));
		CraftBox.bShow = true;
		// With the craft box shown, (-16, 26) drops into its first slot and (16, 26) into its
		// second; the craft slot gets the potion while the inventory keeps it.
		Move(inventory[0], -16, 26);
		Assert.Equal(potion, Object.FindObjectsOfType<CraftSlot>()[0].item);
		Assert.Equal(potion, inventory[0].item);

		Move(inventory[1], inventory[2].x, inventory[2].y);
		Assert.Equal(dagger, inventory[2].item);
		Move(inventory[2], Equipment.a.slot[0].x, Equipment.a.slot[0].y);
		Assert.Equal(dagger, Equipment.a.slot[0].item);
		Assert.False(inventory[2].item);
	}

	[Fact]
	public void TappingAQuickSlotUsesEquipsOrSelects()
	{
		Inventory.a.AddItem(4, 1, 0);
		Inventory.a.AddItem(0, 1, 0);
		quick[0].SetItem(4, 1, 0, false);
		Player.a.hp = 50;
		Tap(quick[0]);
		Assert.Equal(60, Player.a.hp);
		// The potion heals 10 and its count drops to 0; a second tap heals nothing and speaks
		// string 36, which FrameworkTests checks as the Japanese for none left.
		Assert.Equal("0", Shown(quick[0]));
		Tap(quick[0]);
		Assert.Equal(60, Player.a.hp);
		Assert.Equal(Res.GetString(36), Spoken());

		Move(inventory[1], quick[1].x, quick[1].y);
		Tap(quick[1]);
		Assert.Equal(quick[1].item, Equipment.a.slot[0].item);
		// E marks the equipped item in the quick slot.
		Assert.Equal("E", Shown(quick[1]));

		quick[2].SetSpell(1);
		Tap(quick[2]);
		Assert.Equal(quick[2].item, Player.a.currentSpell);
		Assert.True(quick[2].GetChild<Image>());
		// Selecting a spell highlights the slot with an Image child; tapping another slot then
		// clears the spell, the selection and the highlight.
		Assert.Equal(quick[2], PlayerController.a.selectSlot);
		Tap(quick[0]);
		Assert.Null(Player.a.currentSpell);
		Assert.Null(PlayerController.a.selectSlot);
		Assert.False(quick[2].GetChild<Image>());

		quick[3].SetItem(5, 1, 0, false);
		// Item 5 becomes the current spell only once it is in the inventory and the inventory is
		// closed.
		Tap(quick[3]);
		Assert.Null(Player.a.currentSpell);
		Inventory.a.AddItem(5, 1, 0);
		ItemManager.a.inventory.bShowInventory = true;
		Tap(quick[3]);
		Assert.Null(Player.a.currentSpell);
		ItemManager.a.inventory.bShowInventory = false;
		Tap(quick[3]);
		Assert.Equal(quick[3].item, Player.a.currentSpell);
		Assert.Equal("E", Shown(quick[1]));
	}

	[Fact]
	public void DraggingAQuickSlotSwapsKeepsOrClears()
	{
		quick[0].SetSpell(1);
		quick[1].SetItem(4, 1, 0, false);
		Item spell = quick[0].item, potion = quick[1].item;
		Move(quick[0], quick[1].x, quick[1].y);
		Assert.Equal((potion, spell), (quick[0].item, quick[1].item));

		// A press held for 0.3 s and released in place neither swaps nor selects the spell.
		Control.Press(quick[1].x, quick[1].y);
		Run(0.3f);
		Control.Release(quick[1].x, quick[1].y);
		Assert.Equal(spell, quick[1].item);
		Assert.Null(Player.a.currentSpell);

		Move(quick[1], 0, 0);
		Assert.Null(quick[1].item);
	}

	[Fact]
	public void SettingASlotPutsTheItemOrSpellIn()
	{
		Inventory.a.AddItem(3, 1, 0);
		Inventory.a.AddItem(3, 1, 0);
		quick[0].SetItem(3, 1, 0, false);
		// The shown count is 2, matching the two arrows added to the inventory rather than the 1
		// passed to SetItem.
		Assert.Equal(("Arrow", "2"), (quick[0].item.name, Shown(quick[0])));
		quick[1].SetSpell(1);
		Assert.IsType<Spell>(quick[1].item);
		Assert.Equal(quick[1].transform, quick[1].item.transform.parent);
	}

	[Fact]
	public void CraftingUpgradesOrFollowsTheRecipes()
	{
		CraftBox.bShow = true;
		CraftBox.bShow = true;
		CtrlButton button = Object.FindObjectOfType<CtrlButton>();
		Assert.Single(Object.FindObjectsOfType<CraftBox>());
		// Console output is captured to check for the "play put" line and restored at the end.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);

		Inventory.a.AddItem(0, 1, 0);
		Inventory.a.AddItem(13, 5, 0);
		Move(inventory[0], -16, 26);
		Move(inventory[1], 16, 26);
		Tap(button);
		// A dagger and five herbs become one item with id 0x110, and both craft slots are emptied.
		Assert.Equal(new[] { 0x110 }, Ids());
		Assert.Contains("play put", output.ToString());
		Assert.All(Object.FindObjectsOfType<CraftSlot>(), s => Assert.Null(s.item));

		Inventory.a.AddItem(13, 1, 0);
		Inventory.a.AddItem(13, 2, 0);
		Move(inventory[1], -16, 26);
		Move(inventory[0], 16, 26);
		Tap(button);
		Assert.Equal(new[] { 0x110, 0x40100, 0x40100 }, Ids());

		Inventory.a.AddItem(0, 3, 0);
		Inventory.a.AddItem(13, 5, 0);
		Move(inventory[0], -16, 26);
		Tap(button);
		// With only the first craft slot filled, tapping crafts nothing and the item stays in it.
		Assert.NotNull(Object.FindObjectsOfType<CraftSlot>()[0].item);
		Move(inventory[1], 16, 26);
		Tap(button);
		Assert.Equal(new[] { 0x300, 0xd0500, 0x110, 0x40100, 0x40100 }, Ids());
		Assert.All(Object.FindObjectsOfType<CraftSlot>(), s => Assert.Null(s.item));
		Console.SetOut(console);

		CraftBox.bShow = false;
		Assert.Empty(Object.FindObjectsOfType<CraftBox>());
	}
}
