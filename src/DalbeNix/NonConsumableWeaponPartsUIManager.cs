/*
 * Fills the panel that sells parts for one weapon. LoadWeaponAttibutes fixes the weapon ID, then
 * LoadWeaponParts re-fetches the weapon, its current level, its sprites and its parts offer, and
 * LoadWeaponData writes them to the UI. Once an ID is known, the panel reloads on each enable and
 * on each OnPartsPerchased event while enabled, so counts and price follow purchases.
 * UpgradeWeaponParts acts on the weapon and offer loaded last.
 */
namespace DalbeNix {
    using DG.Tweening;
    using System.Linq;
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;

    [DevClassHeader("Weapons Parts UI Manager")]
    public class NonConsumableWeaponPartsUIManager : DevMonoBehaviour {

        public Image weaponPartsImage;
        public Image weaponPartsProgressImage;

        public TextMeshProUGUI weaponNameText;
        public TextMeshProUGUI weaponPartsToBuyText;
        public TextMeshProUGUI weaponPartsText;
        public TextMeshProUGUI weaponPartsPriceText;

        private NonConsumableWeapon weapon;
        private NonConsumableWeaponsUI weaponUI;
        private NonConsumableWeaponsLevel weaponLevel;
        private NonConsumableWeaponParts weaponParts;
        /// <summary>
        /// Zero until LoadWeaponAttibutes runs; UpdateWeaponPartsUI treats any ID above zero as
        /// already chosen.
        /// </summary>
        private int weaponID;

        private void OnEnable() {
            EventHandler.OnPartsPerchased.AddListener(LoadWeaponParts);
            UpdateWeaponPartsUI();
        }

        private void OnDisable() {
            EventHandler.OnPartsPerchased.RemoveListener(LoadWeaponParts);
        }

        private void UpdateWeaponPartsUI() {
            if (weaponID > 0) {
                LoadWeaponParts();
            }
        }

        public void LoadWeaponParts() {
            weapon = WeaponsInventoryManager.instance.GetNonConsumableWeaponByID(weaponID);
            weaponLevel = weapon.weaponLevelsList.Where(a => a.levelNo == weapon.currentLevelNo).FirstOrDefault();
            weaponUI = WeaponsInventoryManager.instance.GetNonConsumableWeaponUIByID(weaponID);
            weaponParts = WeaponsInventoryManager.instance.GetNonConsumableWeaponPartsByID(weaponID);
            LoadWeaponData();
        }

        public void LoadWeaponAttibutes(int pID) {
            weaponParts = WeaponsInventoryManager.instance.GetNonConsumableWeaponPartsByID(pID);
            // The ID comes from the returned parts entry rather than the argument, so later
            // reloads use whatever ID that entry holds.
            weaponID = weaponParts.ID;
            LoadWeaponParts();
        }

        public void UpgradeWeaponParts() {
            // Buys weaponPartsCount parts when coins cover the current price, equal amounts
            // included; otherwise it opens the currency panel and buys nothing.
            if (CoinsManager.coinsManagerInstance.currentCoins >= weaponParts.weaponPartsCurrentPrice) {
                WeaponsInventoryManager.instance.UpgradeWeaponParts(weapon.ID, weaponParts.weaponPartsCount);
                SoundManager.instance.PlaySound(SoundsEnum.Button.ToString(), true);
            } else {
                MainMenuManager.instance.OpenCurrencyPanel();
            }
        }

        private void LoadWeaponData() {

            weaponPartsImage.sprite = weaponUI.weaponPartsImage;
            weaponNameText.text = weapon.weaponName;
            weaponPartsToBuyText.text = "GET x" + weaponParts.weaponPartsCount;
            // A weapon with no entry for its current level has no parts count to show.
            if (weaponLevel != null) weaponPartsText.text = weaponLevel.currentParts + "/" + weaponLevel.partsRequired;
            weaponPartsPriceText.text = weaponParts.weaponPartsCurrentPrice.ToString();
            if (weaponLevel != null) weaponPartsProgressImage.DOFillAmount((float)GetWeaponPartsProgress(), .5f);
        }

        /// <summary>
        /// Casting to double before dividing makes 3 of 5 parts give 0.6 rather than integer 0.
        /// </summary>
        private double GetWeaponPartsProgress() {
            return (double)weaponLevel.currentParts /
                weaponLevel.partsRequired;
        }
    }
}
