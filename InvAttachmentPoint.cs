using UnityEngine;

/// <summary>
/// This script allows you to attach other objects to this game object.
/// Use it to create the visual look of your equipment: whenever you equip something with the same slot, it will attach the specified prefab.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	/// <summary>
	/// Slot that will be checked when something is equipped.
	/// </summary>

	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attach the specified prefab to this attachment point.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Attaching the same prefab again keeps the existing child. A null prefab only removes the
		// current one.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				mChild = Instantiate(mPrefab, transform.position, transform.rotation) as GameObject;
				Transform t = mChild.transform;
				// Resetting after parenting places the model exactly at this point, whatever the
				// parent's scale and rotation.
				t.parent = transform;
				t.localPosition = Vector3.zero;
				t.localRotation = Quaternion.identity;
				t.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
