/*
 * On Start, equips each listed item ID on this object's InvEquipment, adding that component if it
 * is missing, then removes itself so it runs only once. Each resolved item gets a random quality
 * from 0 to 11 and a random level within its base item's range. Unknown IDs are only logged.
 */
using UnityEngine;

/// <summary>
/// Attach this script to a GameObject and it will have predetermined items added to its equipment.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			int maxQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id32 = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(id32);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(id32, baseItem);
					item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id32);
			}
		}
		Destroy(this);
	}
}
