/*
 * Fills the store's salvage view in Awake with three cards: two weapon-part cards loaded with the
 * values 1 and 2, then one boost card. Each card is created from a prefab, parented under
 * storeSalvageView and has its scale reset before its manager loads data. A static instance is
 * kept, and a duplicate destroys its own game object.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;

namespace DalbeNix {

    [DevClassHeader("Store Manager", true, "icon_v2")]
    public class StoreManager : DevMonoBehaviour {

        public GameObject storeSalvageView;
        public GameObject weaponsPartsItem;
        public GameObject boostItem;

        public static StoreManager instance;

        private NonConsumableWeapon weapon;
        private NonConsumableWeaponsUI weaponUI;
        private NonConsumableWeaponsLevel weaponLevel;

        //--------------- Private Mehtod ---------------//

        void Awake() {

            MakeSingleton();
            // The order of these calls sets the order of the cards in storeSalvageView.
            SetWeaponPartItemInSalvage01();
            SetWeaponPartItemInSalvage02();
            // ConsumableBoostsStoreUIManager picks a random boost for this card, so it can differ
            // each time the store loads.
            SetBoostItemInSalvage();
        }

        void MakeSingleton() {

            if (instance == null) {
                instance = this;
            } else if (instance != this) {
                Destroy(gameObject);
            }
        }

        void SetWeaponPartItemInSalvage01() {

            GameObject appPanelObj = Instantiate(weaponsPartsItem);
            appPanelObj.transform.SetParent(storeSalvageView.transform);
            // Scale is reset after SetParent so the card does not keep a scale adjusted to its
            // parent.
            appPanelObj.transform.localScale = new Vector3(1f, 1f, 1f);
            appPanelObj.GetComponent<NonConsumableWeaponPartsUIManager>().LoadWeaponAttibutes(1);
        }

        void SetWeaponPartItemInSalvage02() {

            GameObject appPanelObj = Instantiate(weaponsPartsItem);
            appPanelObj.transform.SetParent(storeSalvageView.transform);
            appPanelObj.transform.localScale = new Vector3(1f, 1f, 1f);
            appPanelObj.GetComponent<NonConsumableWeaponPartsUIManager>().LoadWeaponAttibutes(2);
        }

        void SetBoostItemInSalvage() {

            GameObject appPanelObj = Instantiate(boostItem);
            appPanelObj.transform.SetParent(storeSalvageView.transform);
            appPanelObj.transform.localScale = new Vector3(1f, 1f, 1f);
            appPanelObj.GetComponent<ConsumableBoostsStoreUIManager>().LoadWeaponAttibutes();
        }
    }
}
