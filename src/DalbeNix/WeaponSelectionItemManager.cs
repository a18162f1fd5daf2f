/*
 * Shows one weapon in the selection list. LoadWeaponAttibutes stores the ID, fetches from
 * WeaponsInventoryManager the weapon, its level matching currentLevelNo and its sprites, then
 * writes the image, level, name and parts fill. Enabling the tile reloads it once an ID is set,
 * through the virtual LoadWeaponChanges that subclasses may replace. SelectWeapon passes the
 * stored ID to the selection view singleton.
 */
namespace DalbeNix {
    using DG.Tweening;
    using System.Linq;
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;

    [DevClassHeader("Weapons Selection Item Manager")]
    public class WeaponSelectionItemManager : DevMonoBehaviour {
        public Image weaponImage;
        public Image weaponPartsProgressImage;
        public TextMeshProUGUI weaponNameText;
        public TextMeshProUGUI weaponLevelText;

        /// <summary>
        /// Hidden from the Inspector and filled only by LoadWeaponAttibutes, so subclasses and
        /// callers can read the last loaded weapon.
        /// </summary>
        [HideInInspector] public NonConsumableWeapon weapon;
        [HideInInspector] public NonConsumableWeaponsUI weaponUI;
        [HideInInspector] public NonConsumableWeaponsLevel weaponLevel;
        [HideInInspector] public int weaponID;

        private void OnEnable() {
            LoadWeaponChanges();
        }

        public virtual void LoadWeaponChanges() {
            // ID 0 counts as unassigned, so a fresh tile skips loading on enable.
            if (weaponID != 0) {
                LoadWeaponAttibutes(weaponID);
            }
        }

        public void LoadWeaponData() {
            // Always shows the finished image and a level label, never the blueprint; weaponLevel
            // must be non-null for the parts fill below.
            weaponImage.sprite = weaponUI.weaponImage;
            weaponLevelText.text = "LVL " + weapon.currentLevelNo;
            weaponNameText.text = weapon.weaponName;
            weaponPartsProgressImage.fillAmount = (float)GetWeaponPartsProgress();
        }

        private double GetWeaponPartsProgress() {
            return (double)weaponLevel.currentParts
                / weaponLevel.partsRequired;
        }

        public void LoadWeaponAttibutes(int wID) {
            weaponID = wID;
            weapon = WeaponsInventoryManager.instance.GetNonConsumableWeaponByID(weaponID);
            weaponLevel = weapon.weaponLevelsList.Where(a => a.levelNo == weapon.currentLevelNo).FirstOrDefault();
            weaponUI = WeaponsInventoryManager.instance.GetNonConsumableWeaponUIByID(weaponID);
            LoadWeaponData();
        }



        public void SelectWeapon() {

            // Passes only the stored ID; the selection view resolves the weapon itself.
            WeaponSelectionViewManager.instance.SelectWeapon(weaponID);

            if (SoundManager.instance) {
                SoundManager.instance.PlaySound(SoundsEnum.Button.ToString(), true);
            }
        }

        public int GetWeaponID() {
            return weaponID;
        }

    }
}
