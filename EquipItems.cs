using UnityEngine;

/// <summary>
/// Example script showing how to equip multiple items at once.
/// Attach to NGUI buttons.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// IDs of items to equip.
	/// </summary>

	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			var equipment = GetComponent<InvEquipment>();
			// Adds the equipment component if the object has none.
			if (equipment == null) equipment = gameObject.AddComponent<InvEquipment>();

			int qualityMax = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				var template = InvDatabase.FindByID(id);

				if (template != null)
				{
					var item = new InvGameItem(id, template);
					// The int overload excludes the upper bound, so quality is 0 to 11.
					item.quality = (InvGameItem.Quality) Random.Range(0, qualityMax);
					item.itemLevel = NGUITools.RandomRange(template.minItemLevel, template.maxItemLevel);
					equipment.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		// Runs once; the component removes itself even when no IDs are set.
		Destroy(this);
	}
}
