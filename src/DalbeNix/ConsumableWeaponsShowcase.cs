/*
 * ScriptableObject asset, created from the InventorySystem Create menu, that lists the consumable
 * weapon definitions.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DalbeNix
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "ConsumableWeaponsShowcase_Asset", menuName = "InventorySystem/ConsumableWeaponsShowcase")]
    public class ConsumableWeaponsShowcase : ScriptableObject
    {

        public List<ConsumableWeapon> consumableWeaponsList;

    }
}
