/*
 * On an NGUI click, equips a random item from the first item database, with a random quality from
 * 0 to 11 and a level within the item's range. The item's index in that list is used as its ID.
 */
using UnityEngine;

/// <summary>
/// Attach this to a button that you want to equip a random item when clicked.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		var items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int maxQuality = 12;
		int index32 = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[index32];
		InvGameItem item = new InvGameItem(index32, baseItem);
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
