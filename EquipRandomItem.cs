using UnityEngine;

/// <summary>
/// Example script showing how to equip a random item when a button is clicked.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		// Only items in the main (first) database are eligible
		var list = InvDatabase.list[0].items;
		if (list.Count == 0) return;

		int qualityMax = 12;

		// The upper bound is exclusive, so the index is always valid.
		int i = Random.Range(0, list.Count);
		var template = list[i];
		// The item's ID here is its index in the first database.
		var item = new InvGameItem(i, template);
		item.quality = (InvGameItem.Quality) Random.Range(0, qualityMax);
		item.itemLevel = NGUITools.RandomRange(template.minItemLevel, template.maxItemLevel);
		equipment.Equip(item);
	}
}
