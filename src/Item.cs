/*
 * Builds an item object from its type, index, prefix and special flag, choosing the component
 * class by type and filling name, category, level, damage and values from item-data, which is read
 * once and cached. Make(int) unpacks an id the same way id packs it.
 */
using UnityEngine;

/// <summary>
/// An item of item-data (type, index, name, category, level, damage min, damage max, values such
/// as "Poison=6;Heal=10"). Its id is type &lt;&lt; 16 | index &lt;&lt; 8 | prefix, with bit 31 set when special.
/// </summary>
public class Item : Obj
{
	private static readonly System.Type[] kinds = { typeof(Weapon), typeof(Armor), typeof(Shield), typeof(Arrow), typeof(Potion), typeof(Scroll), typeof(Spell) };
	private static string[][] table;

	public int type;
	public int index;
	public int prefix;
	public bool special;
	public string category;
	public int level;
	public float[] damage = new float[2];
	private string values = "";

	/// <summary>
	/// Type 1, index 2, prefix 3 give 0x10203; special sets the sign bit, making the id negative.
	/// </summary>
	public int id { get { return type << 16 | index << 8 | prefix | (special ? int.MinValue : 0); } }

	public int getValueID(string name)
	{
		foreach(string v in values.Split(';'))
		{
			string[] kv = v.Split('=');
			// With "Poison=6;Heal=10", getValueID("Heal") returns 10; an absent name gives 0.
			if(kv[0] == name) return int.Parse(kv[1]);
		}
		return 0;
	}

	public virtual bool Use()
	{
		return false;
	}

	public static Item Make(int type, int index, int prefix, bool special)
	{
		Item ret = (Item)new GameObject("Item").AddComponent(type < kinds.Length ? kinds[type] : typeof(Item));
		ret.type = type;
		ret.index = index;
		ret.prefix = prefix;
		ret.special = special;
		if(table == null) table = CSVReader.SplitCsvGrid("item-data");
		// Each matching row overwrites the fields, so the last match wins; with none, the defaults
		// stay.
		foreach(string[] row in table)
		{
			if(int.Parse(row[0]) != type || int.Parse(row[1]) != index) continue;
			ret.name = ret.gameObject.name = row[2];
			ret.category = row[3];
			ret.level = int.Parse(row[4]);
			ret.damage = new float[] { float.Parse(row[5]), float.Parse(row[6]) };
			ret.values = row[7];
		}
		return ret;
	}

	public static Item Make(int id)
	{
		// The 0x7fff mask drops the sign bit, which id < 0 reads as special.
		return Make(id >> 16 & 0x7fff, id >> 8 & 0xff, id & 0xff, id < 0);
	}
}
