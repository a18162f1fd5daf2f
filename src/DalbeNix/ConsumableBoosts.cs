/*
 * Serializable inventory record for one consumable boost. It holds the weapon it belongs to
 * (weaponID), the amount it adds, how many the player holds against a cap, and its pricing fields.
 * Records are listed in ConsumableBoostsObject assets.
 */
using UnityEngine;

namespace DalbeNix
{
    [System.Serializable]
    public class ConsumableBoosts

    {
        public string boostName;
        public string boostDiscription;
        [TooltipAttribute("Assign Unique ID's to each Boost")]
        public int ID;
        [TooltipAttribute("Boost Weapon ID")]
        public int weaponID;
        [TooltipAttribute("Boost Value to Increase")]
        public float boostValue;
        [TooltipAttribute("Max Quantity Available in Inventory")]
        public int maxQuantity;
        [TooltipAttribute("Current Quantity in Inventory")]
        public int availableQuantity;
        [TooltipAttribute("Boost Price")]
        public int boostBasePrice;
        [TooltipAttribute("Boost Price Upgrade Factor")]
        public float boostUpgradeFactor;
        [TooltipAttribute("Boost Current Price")]
        public int boostCurrentPrice;

    }
}
