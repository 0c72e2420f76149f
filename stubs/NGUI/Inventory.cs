// Stand-in for NGUI 3.x examples: the inventory types InvBaseItem, InvGameItem, InvDatabase, InvEquipment.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { None, Weapon }

	public int id16;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality
	{
		Poor, Worn, Common, Sturdy, Fine, Polished, Superior, Masterwork, Enchanted, Rare, Epic, Legendary,
	}

	public int id;
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;
	public InvBaseItem baseItem;

	public InvGameItem(int id, InvBaseItem bi)
	{
		this.id = id;
		baseItem = bi;
	}
}

// Item databases register themselves while enabled. An item's 32-bit id is the database id in the
// high 16 bits and the item's id16 in the low 16 bits; every database here has NGUI's default id 0.
public class InvDatabase : MonoBehaviour
{
	static readonly List<InvDatabase> mList = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static InvDatabase[] list { get { return mList.ToArray(); } }

	void OnEnable()
	{
		if (!mList.Contains(this)) mList.Add(this);
	}

	void OnDisable()
	{
		mList.Remove(this);
	}

	public static InvBaseItem FindByID(int id32)
	{
		if (((id32 >> 16) & 0xFFFF) != 0) return null;
		foreach (InvDatabase db in mList)
			foreach (InvBaseItem item in db.items)
				if (item != null && item.id16 == id32) return item;
		return null;
	}
}

// Holds one item per slot.
public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	// Puts the item in its base item's slot and returns the item it replaced; an item without a
	// slot cannot be equipped and is returned unchanged.
	public InvGameItem Equip(InvGameItem item)
	{
		if (item == null || item.baseItem == null || item.baseItem.slot == InvBaseItem.Slot.None) return item;
		InvBaseItem.Slot slot = item.baseItem.slot;
		InvGameItem previous;
		mItems.TryGetValue(slot, out previous);
		mItems[slot] = item;
		return previous;
	}
}
