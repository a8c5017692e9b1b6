// Stand-in for the NGUI plug-in's inventory example (InvDatabase): a list of item kinds; every enabled database is in `list`.
using System.Collections.Generic;
using UnityEngine;

public class InvDatabase : MonoBehaviour
{
	static public List<InvDatabase> list = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable ()
	{
		// Databases destroyed without OnDisable (by a scene change or an engine reset) leave the list here.
		list.RemoveAll(db => db == null);
		list.Add(this);
	}

	void OnDisable ()
	{
		list.Remove(this);
	}

	/// <summary>
	/// The item kind with this id, from any database, or null.
	/// </summary>

	static public InvBaseItem FindByID (int id)
	{
		foreach (InvDatabase db in list)
		{
			foreach (InvBaseItem item in db.items)
			{
				if (item.id == id) return item;
			}
		}
		return null;
	}
}
