/// <summary>
/// One slot of the quick bar, tagged "quick" so that a release can find every slot. Pressing shows
/// item info and records the time. Releasing swaps items with the slot under the pointer, or
/// empties this slot when dropped outside all slots. A click within 250 ticks of the press uses the
/// item, equips it or arms a spell. The static select marker is shared by all slots, so while a
/// spell is armed no slot starts a new press.
/// </summary>
public class QuickSlot : ItemSlot
{
	private static Image select;
	private Pelvato.Text stackText;
	private Pelvato.Text equipText;
	private long pressTime;

	public static QuickSlot Make()
	{
		QuickSlot ret = new UnityEngine.GameObject("QuickSlot").AddComponent<QuickSlot>();
		ret.tag = "quick";
		return ret;
	}

	public void CheckEquip()
	{
		// The E marker shows only while the equipment slot for this item holds this same item.
		ItemSlot t = Equipment.a.GetEquipSlot(item);
		if(t && t.item == item)
		{
			if(equipText == null)
			{
				equipText = Obj.Load<Pelvato.Text>("Prefabs/itemnumberfont");
				equipText.text = "E";
				AddChild(equipText);
				equipText.x = x - 2;
				equipText.y = y - 9;
				equipText.z = z - 1;
			}
		}
		else
		{
			if(equipText != null)
			{
				UnityEngine.Object.Destroy(equipText.gameObject);
				equipText = null;
			}
		}
	}

	public void SetStackNumber()
	{
		if(item == null)
		{
			if(stackText != null)
			{
				UnityEngine.Object.Destroy(stackText.gameObject);
				stackText = null;
			}
		}
		else if(item as Potion || item as Arrow || item as Scroll)
		{
			if(stackText == null)
			{
				stackText = Obj.Load<Pelvato.Text>("Prefabs/itemnumberfont");
				AddChild(stackText);
				stackText.x = x + 8;
				stackText.y = y - 9;
				stackText.z = z - 1;
			}
			stackText.text = ""+Inventory.a.GetItemNumber(item);
		}
		else
		{
			// Items that aren't spells leave the slot once none remain in the inventory.
			if((item as Spell)==null && Inventory.a.GetItemNumber(item) == 0)
			{
				item = null;
			}
			if(stackText != null)
			{
				UnityEngine.Object.Destroy(stackText.gameObject);
				stackText = null;
			}
		}
	}

	public void SetSpell(int idx)
	{
		if(item)
		{
			UnityEngine.Object.Destroy(item.gameObject);
		}
		Spell newSpell = Spell.Make(idx);
		item = newSpell;
			newSpell.transform.position = transform.position;
		AddChild(newSpell);
	}
	public void SetItem(int type, int index, int prefix, bool special)
	{
		item = Item.Make(type,index,prefix,special);

		SetStackNumber();
		CheckEquip();
	}

	public override void OnPress()
	{
		if(select != null || _bPressed == true){return;}

		basePosition = transform.position;
		z = 30;
		_bPressed = true;
		pressTime = Timer.getTick();

		ItemManager.a.ShowInfo(item, true,0);
	}

	public override void OnRelease()
	{
		// A release while a spell is armed cancels it instead of moving items.
		if(select != null)
		{
			Player.a.StopAction();
			Deselect();
			return;
		}

		_bPressed = false;

		ItemManager.a.HideInfo();

		transform.position = basePosition;
		
		UnityEngine.GameObject [] quickSlots = UnityEngine.GameObject.FindGameObjectsWithTag("quick");

		for (int i = 0; i < quickSlots.Length; i++) 
		{
			QuickSlot slot = quickSlots[i].GetComponent<QuickSlot>();
			if(slot.IsBound(inputevent.x,inputevent.y))
			{
				// Dropping on itself keeps the item; a drop outside every slot falls through and
				// clears it.
				if(slot != this)
				{
					SwapItem(slot);
					ItemManager.a.ChangeItemState();
				}
				return;
			}
		}

		item = null;
	}
	
	public void Deselect()
	{
		Player.a.currentSpell = null;
		if(select == null)
		{
			return;
		}
		UnityEngine.Object.Destroy(select.gameObject);
		select = null;
	}
	public override void OnClick()
	{
		// Longer presses count as drags, not clicks.
		if(Timer.getTick() - pressTime > 250)
		{
			return;
		}

		if(!item)
		{
			return;
		}
		if(!ItemManager.a.inventory.bShowInventory)
		{
			// A Spell that isn't a Scroll needs no stock; a successful Use arms it and marks this
			// slot as selected.
			if(item as Spell != null && item as Scroll == null)
			{
				if(item.Use())
				{
					if(select == null)
					{
						select = Image.Make("Sprites/select");
						select.SetPos(x,y,z-1);
						AddChild(select);
					}
					PlayerController.a.selectSlot = this;
				}
			}
			else
			{
				if(Inventory.a.GetItemNumber(item) > 0)
				{
					if(item as Spell != null)
					{

						if(item.Use())
						{
							if(select == null)
							{
								select = Image.Make("Sprites/select");
								select.SetPos(x,y,z-1);
								AddChild(select);
							}
							PlayerController.a.selectSlot = this;
						}
					}
					else if(item as Weapon != null || item as Shield != null || item as Arrow != null)
					{
						// Swapping the inventory slot with its equipment slot equips or unequips
						// the item, and the E marker is then refreshed.
						ItemSlot inv = Inventory.a.GetSlot(item);
						if(inv)
						{
							inv.SwapItem(Equipment.a.GetEquipSlot(item));
						}
						CheckEquip();
					}
					else
					{
						item.Use();
					}
				}
				else
				{
					Player.a.Speak(Res.GetString(36));
				}
			}
		}
	}
}
