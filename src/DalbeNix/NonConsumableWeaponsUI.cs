/*
 * Per-weapon sprites keyed by ID: the blueprint shown before building, the finished image after,
 * and the image for its parts panel.
 */
namespace DalbeNix {
    using UnityEngine;
    [System.Serializable]
    public class NonConsumableWeaponsUI {

        public NonConsumableWeaponTypes weaponType;
        [Tooltip("Assign Inventory Weapon ID")] public int ID;
        [Tooltip("Assign Weapon Blueprint")] public Sprite weaponBluePrint;
        [Tooltip("Assign Weapon Image")] public Sprite weaponImage;
        [Tooltip("Assign Weapon Parts Image")] public Sprite weaponPartsImage;
    }
}
