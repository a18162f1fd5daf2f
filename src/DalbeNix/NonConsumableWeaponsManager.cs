/*
 * Builds one chapter's row of weapon tiles. LoadWeapons asks the inventory for that chapter's
 * weapons, and for each one instantiates the tile prefab under boostsPanel and loads the weapon
 * into the tile's NonConsumableWeaponUIManager. Existing tiles are not cleared, so each call adds
 * more.
 */
namespace DalbeNix {
    using System.Collections.Generic;
    using UnityEngine;

    [DevClassHeader("Weapons View Manager")]
    public class NonConsumableWeaponsManager : DevMonoBehaviour {

        public GameObject boostsPanel;
        public GameObject weaponsBoostViewItem;

        private List<NonConsumableWeapon> weaponList;
        private NonConsumableWeapon weapon;
        private NonConsumableWeaponsUI weaponUI;
        private NonConsumableWeaponsLevel weaponLevel;

        private void Awake() {
        }

        private void PopulateWeaponsView(NonConsumableWeapon nonConsumableWeapon) {

            GameObject view = Instantiate(weaponsBoostViewItem);
            view.transform.SetParent(boostsPanel.transform);
            // SetParent without a flag keeps world scale, so the local scale is reset to one after
            // parenting.
            view.transform.localScale = new Vector3(1, 1, 1);
            view.GetComponent<NonConsumableWeaponUIManager>().LoadWeaponAttibutes(nonConsumableWeapon.ID);
        }

        public void LoadWeapons(int chapterID) {
            weaponList = WeaponsInventoryManager.instance.GetListOfNonConsumableWeaponsByChapterID(chapterID);
            foreach (var nonConsumableWeapon in weaponList) {
                PopulateWeaponsView(nonConsumableWeapon);
            }
        }

    }
}
