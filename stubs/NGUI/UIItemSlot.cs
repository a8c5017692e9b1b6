// Stand-in for the NGUI plug-in's inventory example (UIItemSlot): a clicked slot swaps its item with the one on the cursor.
// UIEquipmentSlot and UIStorageSlot say where the item lives.
using UnityEngine;

abstract public class UIItemSlot : MonoBehaviour
{
	// Shows the name of the slot's item, or nothing.
	public UILabel label;

	static InvGameItem mDraggedItem;

	/// <summary>
	/// The item held on the cursor, or null.
	/// </summary>

	static public InvGameItem draggedItem { get { return mDraggedItem; } }

	abstract protected InvGameItem observedItem { get; }

	abstract protected InvGameItem Replace (InvGameItem item);

	void OnClick ()
	{
		mDraggedItem = Replace(mDraggedItem);
	}

	void Update ()
	{
		if (label != null)
		{
			InvGameItem item = observedItem;
			label.text = (item != null) ? item.name : "";
		}
	}
}
