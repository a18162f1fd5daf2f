/*
 * Stats and parts bookkeeping for one upgrade level of a weapon, matched by levelNo against the
 * weapon's currentLevelNo. When currentParts reaches partsRequired, the detail panel offers
 * building or upgrading.
 */
namespace DalbeNix {
    using UnityEngine;

    [System.Serializable]
    public class NonConsumableWeaponsLevel {

        [Tooltip("Assign Unique ID's to each Weapon Level")] public int levelNo;
        [Tooltip("Weapon Upgrade Cost")] public int upgradeCost;
        [Tooltip("Weapon Parts Required to Upgrade")] public int partsRequired;
        [Tooltip("Available Parts in Inventory")] public int currentParts;
        [Tooltip("Bullet Spread Rate")] public float bulletSpread;
        [Tooltip("Bullet Fire Rate")] public float bulletFireRate;
        [Tooltip("Bullet Damage Value")] public float bulletDamage;
        [Tooltip("Weapon Reloading Time")] public float weaponReloadingTime;
        [Tooltip("Weapon Magazine Size")] public int weaponMagazineSize;
    }
}
