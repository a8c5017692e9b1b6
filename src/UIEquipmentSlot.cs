using UnityEngine;

/// <summary>
/// This example shows how items can be equipped using InvEquipment. When you click on an item,
/// it will become equipped. Click on an equipped item to remove it.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Item currently stored in the slot.
	/// </summary>

	override protected InvGameItem observedItem
	{
		get
		{
			// With no equipment assigned, the slot reads as empty.
			return (equipment != null) ? equipment.GetItem(slot) : null;
		}
	}

	/// <summary>
	/// Retrieve an item from the slot.
	/// </summary>

	override protected InvGameItem Replace (InvGameItem item)
	{
		// With no equipment, the offered item is handed back unchanged, so it is not lost.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
