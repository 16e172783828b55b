// Stand-in for NGUI (a Unity UI library) and its example inventory classes: a label's text, item
// databases, items, a character's equipment (shown at its attachment points), a storage, and the
// slots that show an item and swap it with the one being carried when clicked.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public static class NGUITools
{
	public static int RandomRange(int min, int max) { return Random.Range(min, max + 1); }
}

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Boots }
	public int id16;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	public GameObject attachment;
}

public class InvGameItem
{
	public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary, _LastDoNotUse }
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;
	public InvBaseItem baseItem;
	public InvGameItem(int id, InvBaseItem bi) { baseItem = bi; }
	public string name { get { return quality + " " + baseItem.name + " (level " + itemLevel + ")"; } }
}

/// <summary>The item databases of the scene, in hierarchy order.</summary>
public class InvDatabase : MonoBehaviour
{
	public static InvDatabase[] list { get { return FindObjectsOfType<InvDatabase>(); } }
	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id16 == id) return item;
		return null;
	}
}

/// <summary>A character's worn items, one a slot, shown at the attachment points of its slot.</summary>
public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	/// <summary>Puts the item in the slot and returns the one it held; an item of another slot is handed back.</summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem old = GetItem(slot);
		items[slot] = item;
		foreach (InvAttachmentPoint point in GetComponentsInChildren<InvAttachmentPoint>())
			if (point.slot == slot) point.Attach(item != null ? item.baseItem.attachment : null);
		return old;
	}

	public void Equip(InvGameItem item) { Replace(item.baseItem.slot, item); }

	public InvGameItem GetItem(InvBaseItem.Slot slot) { return items.TryGetValue(slot, out InvGameItem item) ? item : null; }
}

public class UIItemStorage : MonoBehaviour
{
	readonly Dictionary<int, InvGameItem> items = new Dictionary<int, InvGameItem>();
	public InvGameItem GetItem(int slot) { return items.TryGetValue(slot, out InvGameItem item) ? item : null; }
	public InvGameItem Replace(int slot, InvGameItem item) { InvGameItem old = GetItem(slot); items[slot] = item; return old; }
}

/// <summary>Shows its item on its label; a click swaps it with the item being carried.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
	public UILabel label;
	static InvGameItem carried;
	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick() { carried = Replace(carried); }

	void Update()
	{
		InvGameItem item = observedItem;
		if (label != null) label.text = item != null ? item.name : "";
	}
}
