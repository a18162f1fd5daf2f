/*
 * Drives one store card that offers a boost. LoadWeaponAttibutes picks a random boost from
 * WeaponsInventoryManager, stores its ID and fills the card. BuyWeaponBoosts checks coins and the
 * quantity cap before asking the inventory to add one. While the card is enabled it listens to
 * EventHandler.OnBoostPurchased. When the event carries the card's own boost ID, it fetches the
 * record again by weapon and boost ID and redraws, so quantity and price stay current after a
 * purchase.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;

namespace DalbeNix {
    [DevClassHeader("Boost Store UI Manager", true, "icon_v2")]
    public class ConsumableBoostsStoreUIManager : DevMonoBehaviour {

        public Image boostImage;
        public Image boostProgressImage;
        public TextMeshProUGUI boostNameText;
        public TextMeshProUGUI boostToBuyText;
        public TextMeshProUGUI boostQuantityText;
        public TextMeshProUGUI boostPriceText;

        private ConsumableBoosts weaponBoosts;
        private ConsumableBoostsUI weaponBoostsUI;

        private int boostID;

        private void OnEnable() {
            EventHandler.OnBoostPurchased.AddListener(LoadWeaponParts);
        }

        private void OnDisable() {
            EventHandler.OnBoostPurchased.RemoveListener(LoadWeaponParts);
        }

        public void LoadWeaponParts(int bID) {

            // Purchase events for other boosts are ignored. weaponBoosts must already be set by
            // LoadWeaponAttibutes, because its weaponID is used for the lookup.
            if (boostID == bID) {
                weaponBoosts = WeaponsInventoryManager.instance.GetConsumableBoostByWeaponIDAndBoostID(weaponBoosts.weaponID, boostID);
                weaponBoostsUI = WeaponsInventoryManager.instance.GetConsumableBoostUIByID(weaponBoosts.ID);
                LoadBoostData();
            }
        }

        public void LoadWeaponAttibutes() {

            weaponBoosts = WeaponsInventoryManager.instance.GetRandomConsumableBoost();
            weaponBoostsUI = WeaponsInventoryManager.instance.GetConsumableBoostUIByID(weaponBoosts.ID);
            boostID = weaponBoosts.ID;
            LoadBoostData();
        }

        public void BuyWeaponBoosts() {

            // The coin check comes first: with too few coins the currency panel opens whether or
            // not the boost is at its cap. No coins are deducted in this method.
            if (CoinsManager.coinsManagerInstance.currentCoins >= weaponBoosts.boostCurrentPrice) {
                // At the cap, for example 5/5, no purchase is requested, but the button sound
                // still plays.
                if (weaponBoosts.availableQuantity < weaponBoosts.maxQuantity) {
                    WeaponsInventoryManager.instance.UpdateWeaponBoostsInventory(weaponBoosts.weaponID, boostID);
                }

                SoundManager.instance.PlaySound(SoundsEnum.Button.ToString(), true);
            } else {
                MainMenuManager.instance.OpenCurrencyPanel();
            }
        }

        void LoadBoostData() {

            boostImage.sprite = weaponBoostsUI.boostImage;
            boostNameText.text = weaponBoosts.boostName;
            // For example, a boostValue of 2 shows "GET x2".
            boostToBuyText.text = "GET x" + weaponBoosts.boostValue;
            boostQuantityText.text = weaponBoosts.availableQuantity + "/" + weaponBoosts.maxQuantity;
            // Float division gives a fraction: 2 of 5 fills to 0.4 over 0.5 seconds. A
            // maxQuantity of 0 gives NaN.
            boostProgressImage.DOFillAmount((float)weaponBoosts.availableQuantity / weaponBoosts.maxQuantity, 0.5f);
            boostPriceText.text = weaponBoosts.boostCurrentPrice.ToString();
        }
    }
}
