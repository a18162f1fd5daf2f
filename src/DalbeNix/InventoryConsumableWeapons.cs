/*
 * Adds the player's held quantity and current purchase price to a consumable weapon's definition.
 */
using UnityEngine;

namespace DalbeNix
{
    [System.Serializable]
    public class InventoryConsumableWeapons : ConsumableWeapon
    {
        [TooltipAttribute("Available Quantity in Inventory")]
        public int availableQuantity;
        [TooltipAttribute("Current Price to Buy Weapon")]
        public int currentPrice;
    }
}
