/*
 * Builds the whole boosts screen once, in Awake. For each weapon in WeaponsInventoryManager's
 * non-consumable list it adds a heading showing the weapon name. It then adds a section prefab
 * whose ConsumableBoostsManager creates that weapon's boost rows. Headings and sections are
 * appended to boostsPanel in alternating order, so weapons appear in inventory order. A static
 * instance is kept, and a second copy destroys its own game object.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;

namespace DalbeNix {
    [DevClassHeader("Boosts Manager", true, "icon_v2")]
    public class ConsumableBoostsViewManager : DevMonoBehaviour {

        public GameObject boostsPanel;

        public GameObject boostHeadingView;
        public GameObject weaponsBoostViewItem;

        public static ConsumableBoostsViewManager instance;

        private NonConsumableWeapon weapon;
        private NonConsumableWeaponsUI weaponUI;
        private NonConsumableWeaponsLevel weaponLevel;
        
        //--------------- Private Mehtod ---------------//

        void Awake() {

            MakeSingleton();
            // This runs in Awake, so WeaponsInventoryManager.instance must already be set. Destroy
            // is deferred to the end of the frame, so the screen is also populated on a duplicate
            // that MakeSingleton has just marked for destruction.
            LoadAllWeaponsBoostView();
        }

        void MakeSingleton() {

            if (instance == null) {
                instance = this;
            } else if (instance != this) {
                Destroy(gameObject);
            }
        }

        //--------------- Update Method ---------------//

        public void PopulateBoostView(NonConsumableWeapon nonConsumableWeapon) {

            GameObject appPanelObj = Instantiate(weaponsBoostViewItem);
            appPanelObj.transform.SetParent(boostsPanel.transform);
            appPanelObj.transform.localScale = new Vector3(1f, 1f, 1f);
            appPanelObj.GetComponent<ConsumableBoostsManager>().LoadWeaponBoosts(nonConsumableWeapon.ID);

        }

        public void PopulateBoostHeading(NonConsumableWeapon nonConsumableWeapon) {

            GameObject appPanelObj = Instantiate(boostHeadingView);
            appPanelObj.transform.SetParent(boostsPanel.transform);
            appPanelObj.transform.localScale = new Vector3(1f, 1f, 1f);
            // GetComponentInChildren returns the first TextMeshProUGUI found from the heading's
            // root downward.
            appPanelObj.GetComponentInChildren<TextMeshProUGUI>().text = nonConsumableWeapon.weaponName;
            // The section is added right after its heading, so each weapon's boosts sit under its
            // name.
            PopulateBoostView(nonConsumableWeapon);
        }

        void LoadAllWeaponsBoostView() {

            foreach(NonConsumableWeapon weapon in WeaponsInventoryManager.instance.nonConsumableWeaponsList) {
                PopulateBoostHeading(weapon);
            }
        }
    }
}
