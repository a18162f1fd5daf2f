/*
 * ScriptableObject asset, created from the editor's Create menu, that holds the editable list of
 * consumable boost records.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DalbeNix
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "Boosts_Asset", menuName = "DevArchitecture/Inventory/Boosts/Boosts")]
    public class ConsumableBoostsObject : ScriptableObject
    {

        public List<ConsumableBoosts> consumableBoostsList;


    }
}
