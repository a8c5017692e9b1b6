// Stand-in for the NGUI plug-in's inventory example (InvBaseItem): an item kind kept in an InvDatabase.
using UnityEngine;

[System.Serializable]
public class InvBaseItem
{
	public enum Slot
	{
		None,
		Weapon,
		Shield,
		Body,
		Shoulders,
		Bracers,
		Boots,
		Trinket,
	}

	public int id;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 1;

	// Model shown on the InvAttachmentPoint of the item's slot when it is equipped.
	public GameObject attachment;
}
