/*
 * Holds, per weapon ID, the bundle of parts for sale with its pricing fields, plus a
 * ScriptableObject asset that lists those bundles. The parts panel reads weaponPartsCount and
 * weaponPartsCurrentPrice from the entry the inventory returns for an ID.
 */
namespace DalbeNix {
    using System.Collections.Generic;
    using UnityEngine;

    [System.Serializable]
    public class NonConsumableWeaponParts {

        [Tooltip("Assign Weapon ID to each Part")] public int ID;
        [Tooltip("Weapon Parts to Buy")] public int weaponPartsCount;
        [Tooltip("Weapon Parts Base Price")] public int weaponPartsBasePrice;
        [Tooltip("Weapon Parts Price Upgrade Factor")] public float weaponPartsUpgradeFactor;
        [Tooltip("Weapon Parts Base Price")] public int weaponPartsCurrentPrice;
    }

    [System.Serializable]
    [CreateAssetMenu(fileName = "NonConsumableWeaponParts_Asset", menuName = "LorneVex/Inventory/NonConsumableWeaponParts")]
    public class NonConsumableWeaponPartsObject : ScriptableObject {
        public List<NonConsumableWeaponParts> nonConsumableWeaponPartsList;
    }
}
