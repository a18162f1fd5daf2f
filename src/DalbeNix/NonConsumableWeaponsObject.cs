/*
 * ScriptableObject asset holding the list of weapon records, created from the Assets create menu.
 */
namespace DalbeNix {
    using System.Collections.Generic;
    using UnityEngine;


    [System.Serializable]
    [CreateAssetMenu(fileName = "NonConsumableWeapons_Asset", menuName = "LorneVex/Inventory/NonConsumableWeapons")]
    public class NonConsumableWeaponsObject : ScriptableObject {
        public List<NonConsumableWeapon> nonConsumableWeaponsList;
    }
}
