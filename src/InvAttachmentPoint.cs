using UnityEngine;

/// <summary>
/// Any game object can have a component of this script attached in order to give it the equipment slot functionality.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Update the visible attachment.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Passing the same prefab again keeps the current child instead of spawning a new one.
		// Passing null removes it.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null)
			{
				Destroy(mChild);
			}

			if (mPrefab != null)
			{
				Transform myTrans = transform;

				// Instantiate the model
				mChild = Instantiate(mPrefab, myTrans.position, myTrans.rotation) as GameObject;

				// Set the model's properties
				Transform t = mChild.transform;
				// Reset local values so the model sits exactly on the point, whatever its prefab
				// placement.
				t.parent = myTrans;
				t.localPosition = Vector3.zero;
				t.localRotation = Quaternion.identity;
				t.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
