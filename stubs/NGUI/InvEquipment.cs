// Stand-in for the NGUI plug-in's inventory example (InvEquipment): the items a character wears, one per slot,
// shown on the InvAttachmentPoint of each slot under it.
using System.Collections.Generic;
using UnityEngine;

public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	/// <summary>
	/// Puts the item on in its own slot; returns the item taken off, or null.
	/// </summary>

	public InvGameItem Equip (InvGameItem item)
	{
		return Replace(item.baseItem.slot, item);
	}

	/// <summary>
	/// Puts the item (null empties the slot) in the slot; returns the item taken off, or null. An item of
	/// another slot's kind is returned as it is, and the slot keeps what it had.
	/// </summary>

	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem prev = GetItem(slot);
		mItems[slot] = item;
		Attach(transform, slot, (item != null) ? item.baseItem.attachment : null);
		return prev;
	}

	public InvGameItem GetItem (InvBaseItem.Slot slot)
	{
		InvGameItem item;
		mItems.TryGetValue(slot, out item);
		return item;
	}

	// Every InvAttachmentPoint of the slot under t (t included) shows the prefab.
	void Attach (Transform t, InvBaseItem.Slot slot, GameObject prefab)
	{
		InvAttachmentPoint ap = t.GetComponent<InvAttachmentPoint>();
		if (ap != null && ap.slot == slot) ap.Attach(prefab);

		for (int i = 0; i < t.childCount; ++i)
		{
			Attach(t.GetChild(i), slot, prefab);
		}
	}
}
