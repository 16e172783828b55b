/*
 * Builds a standalone inventory scene. Four items go into an InvDatabase. A hero gets EquipItems
 * and three attachment points. A single InvEquipment on the hero is shared by the random-equip
 * object and the three equipment slots, and a bag with three storage slots completes the UI. Item
 * ids match their positions in the list, which is what EquipItems' ids refer to.
 */
using System.Collections.Generic;
using UnityEngine;

namespace KubePlayer
{
    /// <summary>A scene of its own for NGUI's inventory examples: a small item database, a character whose
    /// EquipItems equips two items at start, a random-item button, equipment and storage slots.</summary>
    public static class InventoryScene
    {
        /// <summary>
        /// Registers a factory under Items/ plus the name, then loads that same path at once, so
        /// attachment comes from the entry just registered. The registration repeats on every build
        /// of the scene.
        /// </summary>
        static InvBaseItem Item(int id, string name, InvBaseItem.Slot slot)
        {
            Resources.Register("Items/" + name, () => new GameObject(name));
            return new InvBaseItem { id16 = id, name = name, slot = slot, minItemLevel = 1, maxItemLevel = 10, attachment = Resources.Load<GameObject>("Items/" + name) };
        }

        [Setup]
        static void Register()
        {
            Engine.RegisterScene("Inventory", () =>
            {
                Kit.Camera();
                Kit.Add<InvDatabase>(Kit.Obj("ItemDatabase"), "items", new List<InvBaseItem>
                {
                    Item(0, "Sword", InvBaseItem.Slot.Weapon), Item(1, "Axe", InvBaseItem.Slot.Weapon),
                    Item(2, "Shield", InvBaseItem.Slot.Shield), Item(3, "Boots", InvBaseItem.Slot.Boots)
                });
                GameObject hero = Kit.Obj("Hero");
                // Ids 0 and 2 are Sword and Shield, which match the Weapon and Shield points
                // below.
                Kit.Add<EquipItems>(hero, "itemIDs", new[] { 0, 2 });
                Kit.Add<InvAttachmentPoint>(Kit.Obj("RightHand", hero.transform), "slot", InvBaseItem.Slot.Weapon);
                Kit.Add<InvAttachmentPoint>(Kit.Obj("LeftHand", hero.transform), "slot", InvBaseItem.Slot.Shield);
                Kit.Add<InvAttachmentPoint>(Kit.Obj("Feet", hero.transform), "slot", InvBaseItem.Slot.Boots);
                // The same InvEquipment instance goes to EquipRandomItem and to every equipment
                // slot, so they all act on the hero's one equipment.
                InvEquipment equipment = hero.AddComponent<InvEquipment>();
                Kit.Add<EquipRandomItem>(Kit.Obj("EquipRandomItem"), "equipment", equipment);
                GameObject ui = Kit.Obj("UI");
                foreach (InvBaseItem.Slot slot in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Boots })
                {
                    // The slot names become WeaponSlot, ShieldSlot and BootsSlot.
                    GameObject go = Kit.Obj(slot + "Slot", ui.transform);
                    Kit.Add<UIEquipmentSlot>(go, "equipment", equipment, "slot", slot, "label", go.AddComponent<UILabel>());
                }
                UIItemStorage bag = Kit.Obj("Bag", ui.transform).AddComponent<UIItemStorage>();
                // Bag slots 0 to 2 all point at the same UIItemStorage.
                for (int i = 0; i < 3; i++)
                {
                    GameObject go = Kit.Obj("BagSlot" + i, ui.transform);
                    Kit.Add<UIStorageSlot>(go, "storage", bag, "slot", i, "label", go.AddComponent<UILabel>());
                }
            });
        }
    }
}
