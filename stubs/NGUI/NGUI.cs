// Stand-in for NGUI (a Unity UI library) and its example inventory classes: only what the build
// needs until the inventory issue fills it.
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
	public enum Slot { None, Weapon, Shield, Body, Shoulders, Bracers, Boots, Trinket, _LastDoNotUse }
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
}

public class InvDatabase : MonoBehaviour
{
	public static InvDatabase[] list = new InvDatabase[0];
	public List<InvBaseItem> items = new List<InvBaseItem>();
	public static InvBaseItem FindByID(int id) { return null; }
}

public class InvEquipment : MonoBehaviour
{
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item) { return item; }
	public bool Equip(InvGameItem item) { return false; }
	public InvGameItem GetItem(InvBaseItem.Slot slot) { return null; }
}

public class UIItemStorage : MonoBehaviour
{
	public InvGameItem GetItem(int slot) { return null; }
	public InvGameItem Replace(int slot, InvGameItem item) { return item; }
}

public abstract class UIItemSlot : MonoBehaviour
{
	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);
}
