/*
 * Fills one boost row in the UI with its name, sprite, description and an "available/max" quantity
 * string. LoadBoostAttibutes takes a boost record from a caller, stores its ID and looks up its
 * sprite through WeaponsInventoryManager. Each time the row is enabled, UpdateBoostView fetches
 * the boost again by the stored ID and reloads the row, so its count reflects later inventory
 * changes.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;

namespace DalbeNix {
    [DevClassHeader("Boosts UI Manager", true, "icon_v2")]
    public class ConsumableBoostUIManager : DevMonoBehaviour {

        public Image boostImage;
        public TextMeshProUGUI boostNameText;
        public TextMeshProUGUI boostQuantityText;
        public TextMeshProUGUI BoostDiscriptionText;

        private ConsumableBoosts consumableBoost;
        private ConsumableBoostsUI consumableBoostUI;

        private int boostID;

        private void OnEnable() {
            UpdateBoostView();
        }

        public void LoadBoostAttibutes(ConsumableBoosts boost) {

            boostID = boost.ID;
            boostNameText.text = boost.boostName;
            consumableBoostUI = WeaponsInventoryManager.instance.GetConsumableBoostUIByID(boostID);
            boostImage.sprite = consumableBoostUI.boostImage;
            BoostDiscriptionText.text = boost.boostDiscription;
            // For example, 3 available of 5 max shows "3/5".
            boostQuantityText.text = boost.availableQuantity + "/" + boost.maxQuantity;
        }

        void UpdateBoostView() {
            // boostID stays 0 until LoadBoostAttibutes has run. An ID of 0 or below counts as
            // unloaded, so a row enabled before loading skips the refresh.
            if (boostID > 0) {
                consumableBoost = WeaponsInventoryManager.instance.GetConsumableBoostByID(boostID);
                consumableBoostUI = WeaponsInventoryManager.instance.GetConsumableBoostUIByID(boostID);                
                LoadBoostAttibutes(consumableBoost);
            }     
        }
    }
}
