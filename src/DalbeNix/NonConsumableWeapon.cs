/*
 * Serializable weapon record that the inventory looks up by ID. Its max values are the
 * denominators for the stat bars in the detail panel, and currentLevelNo selects the matching
 * entry from weaponLevelsList.
 */
namespace DalbeNix {
    using System.Collections.Generic;
    using UnityEngine;

    [System.Serializable]
    public class NonConsumableWeapon {

        [Tooltip("Assign Weapon Name")] public string weaponName;
        [Tooltip("Assign Unique ID's to each Weapon")] public int ID;
        [Tooltip("Chapter in which weapon will be unlock")] public int chapterNo;
        [Tooltip("Weapon upgradation level")] public int currentLevelNo;
        [Tooltip("Max Bullet Fire Rate")] public float maxBulletFireRate;
        [Tooltip("Max Bullet Damage Value")] public float maxBulletDamage;
        [Tooltip("Max Weapon Reloading Time")] public float maxWeaponReloadingTime;
        [Tooltip("Max Weapon Magazine Size")] public int maxWeaponMagazineSize;
        public bool isBuild;
        public List<NonConsumableWeaponsLevel> weaponLevelsList;
    }
}
