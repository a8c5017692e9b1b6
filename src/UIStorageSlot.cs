using UnityEngine;

/// <summary>
/// This example shows how items can be stored in an item storage. When you click on an item,
/// it will become added into the storage, or picked up if already stored. Click on the stored
/// item with something on the cursor to combine the two.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	/// <summary>
	/// Index of this slot within the storage.
	/// </summary>
	public int slot = 0;

	/// <summary>
	/// Item currently stored in the slot.
	/// </summary>

	override protected InvGameItem observedItem
	{
		get
		{
			// With no storage assigned, the slot reads as empty.
			return (storage != null) ? storage.GetItem(slot) : null;
		}
	}

	/// <summary>
	/// Retrieve an item from the slot.
	/// </summary>

	override protected InvGameItem Replace (InvGameItem item)
	{
		// With no storage, the offered item is handed back unchanged, so nothing is dropped.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
