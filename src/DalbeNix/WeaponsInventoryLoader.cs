/*
 * Base component that holds asset references for default weapons, weapon parts and boosts, plus
 * their UI data. WeaponsInventoryManager derives from it and seeds the saved inventory from these
 * assets. The two lookups search the UI lists and return the first entry with the given ID, or
 * null.
 */
using UnityEngine;
using System.Linq;

namespace DalbeNix
{
    [DevClassHeader("Weapons Inventory Loader", true, "icon_v2")]
    public class WeaponsInventoryLoader : DevMonoBehaviour
    {
        [DevEditorToolbar("Assets")]
        public NonConsumableWeaponsObject nonConsumableWeapons;
        public NonConsumableWeaponPartsObject nonConsumableWeaponParts;
        public NonConsumableWeaponsUIObject nonConsumableWeaponsUI;
        public ConsumableBoostsObject consumableBoosts;
        public ConsumableBoostsUIObject consumableBoostsUI;

        public NonConsumableWeaponsUI GetNonConsumableWeaponUIByID(int weaponID)
        {
            return nonConsumableWeaponsUI.nonConsumableWeaponsUIList.Where(weapon => weapon.ID.Equals(weaponID)).FirstOrDefault();
        }

        public ConsumableBoostsUI GetConsumableBoostUIByID(int boostID)
        {
            return consumableBoostsUI.consumableBoostsUIList.Where(boost => boost.ID.Equals(boostID)).FirstOrDefault();
        }
    }
}
