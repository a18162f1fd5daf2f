/*
 * ScriptableObject asset listing the weapon sprite sets, created from the Assets create menu.
 */
namespace DalbeNix {
    using System.Collections.Generic;
    using UnityEngine;

    [System.Serializable]
    [CreateAssetMenu(fileName = "NonConsumableWeaponsUI_Asset", menuName = "LorneVex/Inventory/NonConsumableWeaponsUI")]
    public class NonConsumableWeaponsUIObject : ScriptableObject {
        public List<NonConsumableWeaponsUI> nonConsumableWeaponsUIList;
    }
}
