using UnityEngine;

/// <summary>
/// Example script showing a way to replace an item when an equipment slot is dropped onto another.
/// It's possible to create different combinations of equipment slots and storage slots with very little effort.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// With no equipment assigned, the slot shows nothing. Replace then returns the offered item
	/// unchanged, so it is not lost.
	/// </summary>
	protected override InvGameItem observedItem { get { return equipment != null ? equipment.GetItem(slot) : null; } }

	// Taking something out
	protected override InvGameItem Replace (InvGameItem item) { return equipment != null ? equipment.Replace(slot, item) : item; }
}
