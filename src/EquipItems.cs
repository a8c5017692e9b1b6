/*
 * On start, equips each item ID in itemIDs onto this object's InvEquipment, adding that component
 * if absent, with a random quality and level; unknown IDs only log a warning, and the script then
 * removes itself.
 */
using UnityEngine;

/// <summary>
/// Example script showing how you can equip items on start.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{

	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment ent = GetComponent<InvEquipment>();
			if (ent == null) ent = gameObject.AddComponent<InvEquipment>();

			int qualityCount = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem item = InvDatabase.FindByID(id);

				if (item != null)
				{
					InvGameItem gi = new InvGameItem(id, item);
					// Random.Range with int arguments excludes the upper bound, so the quality is
					// a value from 0 to 11.
					gi.quality = (InvGameItem.Quality)Random.Range(0, qualityCount);
					gi.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);
					ent.Equip(gi);
				}
				else
				{
					Debug.LogWarning("Can't resolve the item ID of " + id);
				}
			}
		}

		// This script is now useless
		Destroy(this);
	}
}
