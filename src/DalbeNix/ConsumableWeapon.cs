/*
 * Serializable definition of a buyable consumable weapon: name, unique ID, a cap on how many exist
 * in the game, and a starting price with a factor applied per purchase. InventoryConsumableWeapons
 * extends it with per-player quantity and price.
 */
using UnityEngine;

namespace DalbeNix
{
    [System.Serializable]
    public class ConsumableWeapon
    {
        public string weaponName;
        [TooltipAttribute("Assign Unique ID's to each Weapon")]
        public int ID;
        [TooltipAttribute("Max Quantity of Weapons Availabe in Game")]
        public int maxQuantity;
        [TooltipAttribute("Starting Price of Weapon to Buy from Store.")]
        public int basePrice;
        [TooltipAttribute("Price Increment Factor on per Buy")]
        public float priceUpgradeFactor;
    }
}
