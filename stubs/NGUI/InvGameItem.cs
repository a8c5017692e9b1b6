// Stand-in for the NGUI plug-in's inventory example (InvGameItem): one item made from an InvBaseItem, with a level and a quality.
[System.Serializable]
public class InvGameItem
{
	public enum Quality
	{
		Broken,
		Poor,
		Worn,
		Common,
		Sturdy,
		Fine,
		Superior,
		Rare,
		Masterwork,
		Epic,
		Legendary,
		Mythic,
	}

	public int id;
	public InvBaseItem baseItem;
	public int itemLevel = 1;
	public Quality quality = Quality.Common;

	public InvGameItem (int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}

	public string name { get { return baseItem.name; } }
}
