using UnityEngine;

/// <summary>
/// Example script showing how to equip a random item.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;
	

	void OnClick ()
	{
		if (equipment == null) return;
		// Items come only from the first database. An empty list does nothing.
		var items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		// New item will have a random quality
		int qualityCount = 12;

		// Integer Random.Range leaves out the maximum, so the index stays inside the list.
		int index = Random.Range(0, items.Count);
		InvBaseItem item = items[index];
		InvGameItem newItem = new InvGameItem(index, item);
		newItem.quality = (InvGameItem.Quality)Random.Range(0, qualityCount);
		newItem.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);
		equipment.Equip(newItem);
	}
}
