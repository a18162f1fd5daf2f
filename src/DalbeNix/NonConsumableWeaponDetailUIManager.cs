/*
 * Drives the weapon detail panel. Given a weapon ID, it fetches from WeaponsInventoryManager the
 * weapon, the level entry matching currentLevelNo, and the weapon's sprites, then fills the image,
 * stat texts, progress bars and at most one of three action buttons. While enabled, it reloads
 * whenever EventHandler.OnWeaponBuild fires, and other screens reach it through the static
 * instance. The build and upgrade handlers act on the weapon loaded last, so LoadWeaponAttibutes
 * must run before either is invoked.
 */
namespace DalbeNix {

    using DG.Tweening;
    using System.Linq;
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;


    [DevClassHeader("Weapons UI Manager")]
    public class NonConsumableWeaponDetailUIManager : DevMonoBehaviour {

        public Image weaponImage;
        public Image weaponDamageProgressImage;
        public Image weaponFireRateProgressImage;
        public Image weaponReloadProgressImage;
        public Image weaponMagazineProgressImage;
        public Image weaponPartsProgressImage;

        public TextMeshProUGUI weaponNameText;
        public TextMeshProUGUI weaponLevelText;
        public TextMeshProUGUI weaponDamageValueText;
        public TextMeshProUGUI weaponFireRateValueText;
        public TextMeshProUGUI weaponReloadValueText;
        public TextMeshProUGUI weaponMagazineText;
        public TextMeshProUGUI weaponPartsText;

        public TextMeshProUGUI weaponUpgradeCostText;

        public Button weaponBuildButton;
        public Button weaponUpgradeButton;
        public Button weaponPartsButton;

        public GameObject upgradeProgressPanel;

        private NonConsumableWeapon weapon;
        private NonConsumableWeaponsUI weaponUI;
        private NonConsumableWeaponsLevel weaponLevel;

        /// <summary>
        /// Set by the first copy to wake; NonConsumableWeaponUIManager.LoadWeaponDetails loads
        /// weapons through it.
        /// </summary>
        public static NonConsumableWeaponDetailUIManager instance;

        /// <summary>
        /// The listener is added in OnEnable and removed in OnDisable, so build events refresh the
        /// panel only while it is enabled.
        /// </summary>
        private void OnEnable() {
            EventHandler.OnWeaponBuild.AddListener(LoadWeaponAttibutes);
        }

        private void OnDisable() {
            EventHandler.OnWeaponBuild.RemoveListener(LoadWeaponAttibutes);
        }

        private void Awake() {
            MakeSingleton();
        }

        /// <summary>
        /// Keeps a single panel: a second copy destroys its whole GameObject, not just this
        /// component.
        /// </summary>
        private void MakeSingleton() {
            if (instance == null) {
                instance = this;
            } else if (instance != this) {
                Destroy(this.gameObject);
            }
        }

        public void LoadWeaponAttibutes(int selectedWeaponID) {
            weapon = WeaponsInventoryManager.instance.GetNonConsumableWeaponByID(selectedWeaponID);
            // Takes the first level whose levelNo equals currentLevelNo. If none matches it is
            // null, which LoadWeaponData treats as nothing to show.
            weaponLevel = weapon.weaponLevelsList.Where(a => a.levelNo == weapon.currentLevelNo).FirstOrDefault();
            weaponUI = WeaponsInventoryManager.instance.GetNonConsumableWeaponUIByID(weapon.ID);
            LoadWeaponData();
        }

        private void LoadWeaponData() {

            // With no matching level, every action button is hidden and the rest of the panel
            // keeps its previous contents.
            if (weaponLevel == null) {
                DisableButton();
                return;
            }
            if (weapon.isBuild) {
                weaponImage.sprite = weaponUI.weaponImage;
                // A built weapon with enough parts offers Upgrade with its cost; otherwise it
                // offers the parts button. For example, 5 of 5 parts shows Upgrade and 3 of 5
                // shows the parts button.
                if (weaponLevel.currentParts >= weaponLevel.partsRequired) {
                    EnableButton(weaponUpgradeButton);
                    weaponUpgradeCostText.text = "Upgrade - " + weaponLevel.upgradeCost;
                } else {
                    EnableButton(weaponPartsButton);
                }

                LoadWeaponValueForBuildWeapon();

            } else {

                weaponImage.sprite = weaponUI.weaponBluePrint;
                // For an unbuilt weapon all buttons are hidden first, so only Build can appear,
                // and only once parts suffice. With too few parts no button is shown.
                DisableButton();
                if (weaponLevel.currentParts >= weaponLevel.partsRequired) {
                    EnableButton(weaponBuildButton);
                }
                LoadWeaponValueForUnBuildWeapon();
            }

            weaponNameText.text = weapon.weaponName;

            weaponPartsText.text = weaponLevel.currentParts + "/" + weaponLevel.partsRequired;
            // The fill is set immediately rather than tweened; 3 current over 5 required gives
            // 0.6.
            weaponPartsProgressImage.fillAmount = (float)GetWeaponProgress(weaponLevel.currentParts, weaponLevel.partsRequired);

            // At the last level no upgrade is possible, so this overrides any button chosen above
            // and hides the progress panel, which any lower level shows again. It relies on levels
            // being numbered 1 to Count.
            if (weapon.currentLevelNo == weapon.weaponLevelsList.Count) {
                DisableButton();
                upgradeProgressPanel.SetActive(false);
            } else {
                upgradeProgressPanel.SetActive(true);
            }
        }

        /// <summary>
        /// Unbuilt weapons show only the maxima, and every stat bar tweens to empty over half a
        /// second.
        /// </summary>
        private void LoadWeaponValueForUnBuildWeapon() {
            weaponLevelText.text = "LVL -";

            weaponDamageValueText.text = "- /" + weapon.maxBulletDamage;
            weaponMagazineText.text = "- /" + weapon.maxWeaponMagazineSize;
            weaponReloadValueText.text = "- /" + weapon.maxWeaponReloadingTime;
            weaponFireRateValueText.text = "- /" + weapon.maxBulletFireRate;
            weaponDamageProgressImage.DOFillAmount(0, .5f);
            weaponFireRateProgressImage.DOFillAmount(0, .5f);
            weaponMagazineProgressImage.DOFillAmount(0, .5f);
            weaponReloadProgressImage.DOFillAmount(0, .5f);
        }

        /// <summary>
        /// Each bar tweens over half a second to the level value divided by the weapon maximum;
        /// damage 40 with a max of 100 fills to 0.4.
        /// </summary>
        private void LoadWeaponValueForBuildWeapon() {

            weaponLevelText.text = "LVL " + weapon.currentLevelNo;

            weaponDamageValueText.text = weaponLevel.bulletDamage + "/" + weapon.maxBulletDamage;
            weaponFireRateValueText.text = weaponLevel.bulletFireRate + "/" + weapon.maxBulletFireRate;
            weaponMagazineText.text = weaponLevel.weaponMagazineSize + "/" + weapon.maxWeaponMagazineSize;
            weaponReloadValueText.text = weaponLevel.weaponReloadingTime + "/" + weapon.maxWeaponReloadingTime;

            weaponDamageProgressImage.DOFillAmount((float)GetWeaponProgress(weaponLevel.bulletDamage,
                                                                             weapon.maxBulletDamage), .5f);

            weaponFireRateProgressImage.DOFillAmount((float)GetWeaponProgress(weaponLevel.bulletFireRate,
                                                                               weapon.maxBulletFireRate), .5f);

            weaponMagazineProgressImage.DOFillAmount((float)GetWeaponProgress(weaponLevel.weaponMagazineSize,
                                                                               weapon.maxWeaponMagazineSize), .5f);

            weaponReloadProgressImage.DOFillAmount((float)GetWeaponProgress(weaponLevel.weaponReloadingTime,
                                                                              weapon.maxWeaponReloadingTime), .5f);
        }

        /// <summary>
        /// Hides all three buttons before showing the requested one, so at most one action button
        /// is visible.
        /// </summary>
        private void EnableButton(Button buttonToActive) {
            DisableButton();
            buttonToActive.gameObject.SetActive(true);
        }

        private void DisableButton() {
            weaponUpgradeButton.gameObject.SetActive(false);
            weaponBuildButton.gameObject.SetActive(false);
            weaponPartsButton.gameObject.SetActive(false);
        }

        /// <summary>
        /// Plain ratio computed in double; callers cast it to float for fill amounts, and no
        /// clamping is done here.
        /// </summary>
        private double GetWeaponProgress(double current, double total) {
            return (current / total);
        }

        public void LoadWeaponDetails() {
            Debug.Log("Weapons Detail");
        }

        /// <summary>
        /// Builds the weapon last loaded by LoadWeaponAttibutes; the button sound plays only if a
        /// SoundManager instance exists.
        /// </summary>
        public void BuildSelectedWeapon() {
            WeaponsInventoryManager.instance.BuildWeapon(weapon.ID);

            if (SoundManager.instance) {
                SoundManager.instance.PlaySound(SoundsEnum.Button.ToString(), true);
            }
        }

        public void UpgradeSelectedWeapon() {

            // Coins are checked against the current level's cost, and equal coins are enough. With
            // fewer coins nothing is upgraded and the currency panel opens instead.
            if (CoinsManager.coinsManagerInstance.currentCoins >= weaponLevel.upgradeCost) {
                WeaponsInventoryManager.instance.UpgradeWeapon(weapon.ID);
                if (SoundManager.instance) {
                    SoundManager.instance.PlaySound(SoundsEnum.Button.ToString(), true);
                }
            } else {
                MainMenuManager.instance.OpenCurrencyPanel();
            }
        }

    }

}
