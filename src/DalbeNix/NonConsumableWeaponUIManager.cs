/*
 * Drives one weapon tile in the inventory grid. LoadWeaponAttibutes remembers the ID, fetches the
 * weapon, its current level and its sprites, and shows either the finished image with its level or
 * the blueprint with an empty level label, plus a parts count and fill. The remembered ID lets the
 * tile refresh itself on each enable, and LoadWeaponDetails hands the same weapon to the detail
 * panel singleton.
 */
namespace DalbeNix {
    using System.Linq;
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;

    [DevClassHeader("Weapons UI Manager")]
    public class NonConsumableWeaponUIManager : DevMonoBehaviour {

        public Image weaponImage;
        public Image weaponPartsProgressImage;

        public TextMeshProUGUI weaponNameText;
        public TextMeshProUGUI weaponLevelText;
        public TextMeshProUGUI weaponPartsText;

        private NonConsumableWeapon weapon;
        private NonConsumableWeaponsUI weaponUI;
        private NonConsumableWeaponsLevel weaponLevel;

        /// <summary>
        /// Zero means no weapon is assigned yet, so OnEnable does nothing until the first load.
        /// </summary>
        private int currentWeaponID;

        private void OnEnable() {
            UpdateWeaponChanges();
        }

        private void OnDisable() {

        }

        private void Awake() {
        }

        public void UpdateWeaponChanges() {
            if (currentWeaponID > 0) {
                LoadWeaponAttibutes(currentWeaponID);
            }
        }

        public void LoadWeaponAttibutes(int weaponID) {
            currentWeaponID = weaponID;
            weapon = WeaponsInventoryManager.instance.GetNonConsumableWeaponByID(weaponID);
            weaponLevel = weapon.weaponLevelsList.Where(a => a.levelNo == weapon.currentLevelNo).FirstOrDefault();
            weaponUI = WeaponsInventoryManager.instance.GetNonConsumableWeaponUIByID(weapon.ID);
            LoadWeaponData();
        }

        private void LoadWeaponData() {
            // With no level matching currentLevelNo, the tile keeps whatever it last showed.
            if (weaponLevel == null) {
                return;
            }

            if (weapon.isBuild) {
                weaponImage.sprite = weaponUI.weaponImage;
                weaponLevelText.text = "LVL " + weapon.currentLevelNo;
            } else {
                weaponImage.sprite = weaponUI.weaponBluePrint;
                weaponLevelText.text = string.Empty;
            }


            weaponNameText.text = weapon.weaponName;

            weaponPartsText.text = weaponLevel.currentParts + "/" + weaponLevel.partsRequired;
            weaponPartsProgressImage.fillAmount = (float)GetWeaponPartsProgress();
        }

        private double GetWeaponPartsProgress() {
            // Dividing in double makes 2 of 8 parts fill to 0.25, not 0.
            return (double)weaponLevel.currentParts
                / weaponLevel.partsRequired;
        }

        /// <summary>
        /// Opens the detail panel, then loads this tile's weapon into it through its static
        /// instance, which must already exist.
        /// </summary>
        public void LoadWeaponDetails() {
            MainMenuManager.instance.OpenWeaponDetailPanel();
            NonConsumableWeaponDetailUIManager.instance.LoadWeaponAttibutes(weapon.ID);
        }
    }
}
