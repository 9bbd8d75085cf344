/*
 * Runs a two-slot crafting panel: it shows and hides a single panel instance, builds two craft
 * slots when it wakes, and wires the craft button to turn the two slotted items into new ones. On
 * release, the button first tries fixed rules, where an item of type 13 with index 5–9 turns a
 * matching weapon or armor in the other slot into a new id. If no rule matches, it scans the
 * "skill-recipe" CSV rows in either slot order. Slots are cleared after every press, but the
 * source items leave the inventory only when something was made.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class CraftBox : Pelvato.Control
{
    /// <summary>
    /// Exactly two slots; IsExistItem and the recipe matching index slot 0 and 1 directly.
    /// </summary>
    CraftSlot[] slot = new CraftSlot[2];
    public CraftBox()
    {
    }
    /// <summary>
    /// Set and cleared only through bShow, so the getter reflects this cache, not whether a panel
    /// exists in the scene.
    /// </summary>
    static CraftBox _instance = null;
    public static bool bShow
    {
        get
        {
            return _instance != null;
        }
        // Showing reuses a panel already in the scene before loading the prefab, so repeated shows
        // never stack panels; hiding destroys the cached panel and forgets it.
        set
        {
            if (value)
            {
                if (_instance == null)
                {
                    _instance = UnityEngine.Object.FindObjectOfType<CraftBox>();
                    if (_instance == null)
                    {
                        _instance = Obj.Load<CraftBox>("Prefabs/UI/Craft");
                    }
                }
            }
            else
            {
                if (_instance != null)
                {
                    UnityEngine.Object.Destroy(_instance.gameObject);
                    _instance = null;
                }
            }
        }
    }
    /// <summary>
    /// The do-while adds at least one item even when count is 0 or negative; count 3 adds three.
    /// </summary>
    public void MakeItem(int type, int index, int count = 1)
    {
        do
        {
            Inventory.a.AddItem(type, index, 0);
        } while (--count > 0);

        Sound.Play("put");
    }
    /// <summary>
    /// Slot 0 is tested before slot 1, and -1 acts as a wildcard, so IsExistItem() returns slot 0's
    /// item whenever it is filled. Callers must ensure both slots hold items, as the craft handler
    /// does first.
    /// </summary>
    Item IsExistItem(int type = -1, int index = -1)
    {
        if (type == -1 || slot[0].item.type == type)
        {
            if (index == -1 || slot[0].item.index == index)
            {
                return slot[0].item;
            }
        }
        if (type == -1 || slot[1].item.type == type)
        {
            if (index == -1 || slot[1].item.index == index)
            {
                return slot[1].item;
            }
        }
        return null;
    }
    public override void OnAwake()
    {
        for (int i = 0; i < slot.Length; ++i)
        {
            slot[i] = CraftSlot.Make(true);
            // With i = 0 and 1 this places the slots at this.x - 16 and this.x + 16.
            slot[i].x = -16 + i * 32 + this.x;
            slot[i].y = 26.0f;
            slot[i].z = 149.0f;
            // Parenting ties the slots to the panel, so destroying the panel via bShow also
            // removes them.
            slot[i].gameObject.transform.parent = gameObject.transform;
        }
        GetChild<CtrlButton>("craftbtn").AddListener("OnRelease", delegate {
            // Both slots must be filled, since every later check reads both items.
            if (slot[0].item == null || slot[1].item == null) { return; }
            bool found = false;
            // 지팡이 만들기
            if (IsExistItem(13,5))
            {
                Weapon weapon = null;
                // Slot 1 is checked for the weapon first; if both slots hold weapons, slot 1's is
                // used.
                if(slot[1].item as Weapon) { weapon = slot[1].item as Weapon; }
                else if (slot[0].item as Weapon) { weapon = slot[0].item as Weapon; }
                // Special items and those at level 1000 or above are rejected; found stays false,
                // so the CSV recipes are still tried.
                if (weapon != null && !weapon.special && weapon.level < 1000)
                {
                    if (weapon.category == "dagger" ||
                        weapon.category == "sword" ||
                        weapon.category == "axe")
                    {
                        // The new id is the weapon's id masked with the constant, plus 16; the
                        // same formula is used for every fixed rule.
                        Inventory.a.AddItem(((weapon.id & 2147483631) + 16));
                        found = true;
                    }
                }
            }
            // 몽둥이 만들기
            else if (IsExistItem(13, 6))
            {
                Weapon weapon = null;
                if (slot[1].item as Weapon) { weapon = slot[1].item as Weapon; }
                else if (slot[0].item as Weapon) { weapon = slot[0].item as Weapon; }
                if (weapon != null && !weapon.special && weapon.level < 1000)
                {
                    if (weapon.category == "club" ||
                        weapon.category == "staff")
                    {
                        Inventory.a.AddItem(((weapon.id & 2147483631) + 16));
                        found = true;
                    }
                }
            }
            // 천옷 만들기
            else if (IsExistItem(13, 7))
            {
                Armor armor = null;
                if (slot[1].item as Armor) { armor = slot[1].item as Armor; }
                else if (slot[0].item as Armor) { armor = slot[0].item as Armor; }
                if (armor != null && !armor.special)
                {
                    if (armor.category == "cloth")
                    {
                        Inventory.a.AddItem(((armor.id & 2147483631) + 16));
                        found = true;
                    }
                }
            }
            // 경갑 만들기
            else if (IsExistItem(13, 8))
            {
                Armor armor = null;
                if (slot[1].item as Armor) { armor = slot[1].item as Armor; }
                else if (slot[0].item as Armor) { armor = slot[0].item as Armor; }
                if (armor != null && !armor.special)
                {
                    if (armor.category == "light")
                    {
                        Inventory.a.AddItem(((armor.id & 2147483631) + 16));
                        found = true;
                    }
                }
            }
            // 중갑 만들기
            else if (IsExistItem(13, 9))
            {
                Armor armor = null;
                if (slot[1].item as Armor) { armor = slot[1].item as Armor; }
                else if (slot[0].item as Armor) { armor = slot[0].item as Armor; }
                if (armor != null && !armor.special)
                {
                    if (armor.category == "heavy")
                    {
                        Inventory.a.AddItem(((armor.id & 2147483631) + 16));
                        found = true;
                    }
                }
            }
            if (!found)
            {
                // Each row holds type and index for two ingredients, then result type, index and
                // count. The loop runs over every row, so several matching rows each produce their
                // result.
                foreach (var row in CSVReader.SplitCsvGrid("skill-recipe"))
                {
                    // The do-while(false) lets break skip the rest of the current row without
                    // leaving the foreach.
                    do
                    {
                        if (int.Parse(row[0]) == slot[0].item.type)
                        {
                            if (int.Parse(row[1]) == slot[0].item.index)
                            {
                                if (int.Parse(row[2]) == slot[1].item.type)
                                {
                                    if (int.Parse(row[3]) == slot[1].item.index)
                                    {
                                        MakeItem(int.Parse(row[4]), int.Parse(row[5]), int.Parse(row[6]));
                                        found = true;
                                    }
                                }
                                // Once row[0..1] match slot 0, the swapped-order check below is
                                // skipped for this row, whether or not slot 1 matched.
                                break;
                            }
                        }
                        // Same test with the ingredient columns swapped, so a recipe matches
                        // regardless of which slot holds which ingredient.
                        if (int.Parse(row[2]) == slot[0].item.type)
                        {
                            if (int.Parse(row[3]) == slot[0].item.index)
                            {
                                if (int.Parse(row[0]) == slot[1].item.type)
                                {
                                    if (int.Parse(row[1]) == slot[1].item.index)
                                    {
                                        MakeItem(int.Parse(row[4]), int.Parse(row[5]), int.Parse(row[6]));
                                        found = true;
                                    }
                                    break;
                                }
                            }
                        }
                    } while (false);
                }
            }
            if (found)
            {
                Sound.Play("put");
            }
            // Slots are emptied even on failure; inventory items are removed only when found is
            // true.
            for (int i = 0; i < slot.Length; ++i)
            {
                if (found)
                {
                    Inventory.a.RemoveItem(slot[i].item);
                }
                slot[i].item = null;
            }
        });
    }
}
