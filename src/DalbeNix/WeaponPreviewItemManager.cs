/*
 * A selection tile that also shows how many consumable boosts exist for its weapon, enabling the
 * boost button only when that sum is positive. Its LoadWeaponAttibutes hides the base method and
 * adds the boost display, but only callers holding this type reach it. The empty LoadWeaponChanges
 * override means enabling this tile refreshes nothing.
 */
namespace DalbeNix {
    using UnityEngine;
    using UnityEngine.UI;
    using TMPro;
    using DG.Tweening;

    [DevClassHeader("Weapons Selection Item Manager")]
    public class WeaponPreviewItemManager : WeaponSelectionItemManager {
        public TextMeshProUGUI boostCountText;
        public TextMeshProUGUI boostText;
        public Button boostButton;

        public Color fadeColor;

        private void OnEnable() {
            LoadWeaponChanges();
        }

        public override void LoadWeaponChanges() {

        }

        private void LoadWeaponData() {
            if (WeaponsInventoryManager.instance.GetSumofConsumableBoostByWeaponID(weaponID) > 0) {
                boostButton.interactable = true;
                fadeColor.a = 255;
                boostText.color = fadeColor;
                // The sum is queried a second time here; "<br>" is a TextMeshPro line break.
                boostCountText.text = "You Have <br>" + WeaponsInventoryManager.instance.GetSumofConsumableBoostByWeaponID(weaponID);
            } else {
                boostCountText.text = string.Empty;
                boostText.color = fadeColor;
                boostButton.interactable = false;
                // With no boosts, the button's DOTweenAnimation plays each time this branch runs.
                boostButton.GetComponent<DOTweenAnimation>().DOPlay();
            }
        }

        public new void LoadWeaponAttibutes(int wID) {
            weaponID = wID;
            base.LoadWeaponAttibutes(wID);
            LoadWeaponData();
        }

        public new int GetWeaponID() {
            return weaponID;
        }

    }
}
