// Stand-in for the NGUI plug-in's inventory example (UIItemStorage): items kept by index, for UIStorageSlot.
using System.Collections.Generic;
using UnityEngine;

public class UIItemStorage : MonoBehaviour
{
	public List<InvGameItem> items = new List<InvGameItem>();

	public InvGameItem GetItem (int slot)
	{
		return (slot < items.Count) ? items[slot] : null;
	}

	/// <summary>
	/// Puts the item (or null) at the index; returns the item that was there, or null.
	/// </summary>

	public InvGameItem Replace (int slot, InvGameItem item)
	{
		while (items.Count <= slot) items.Add(null);
		InvGameItem prev = items[slot];
		items[slot] = item;
		return prev;
	}
}
