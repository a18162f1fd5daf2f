/*
 * ScriptableObject asset, created from the editor's Create menu, that holds the list of boost ID
 * and sprite pairs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DalbeNix
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "BoostsUI_Asset", menuName = "DevArchitecture/Inventory/Boosts/Boosts UI")]
    public class ConsumableBoostsUIObject : ScriptableObject
    {

        public List<ConsumableBoostsUI> consumableBoostsUIList;


    }
}
