/*
 * Builds the boost rows for one weapon. LoadWeaponBoosts asks WeaponsInventoryManager for every
 * boost tied to a weapon ID. It creates one weaponsBoostViewItem prefab per boost under
 * boostsPanel and hands each row its record. UpdateBoostView reloads existing rows in place,
 * pairing the i-th child of this object's transform with the i-th boost in a freshly fetched list.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

namespace DalbeNix {

    [DevClassHeader("Boosts View Manager", true, "icon_v2")]
    public class ConsumableBoostsManager : DevMonoBehaviour {

        public GameObject boostsPanel;
        public GameObject weaponsBoostViewItem;

        private List<ConsumableBoosts> boostsList;

        private NonConsumableWeapon weapon;
        private NonConsumableWeaponsUI weaponUI;
        private NonConsumableWeaponsLevel weaponLevel;

        //--------------- Private Mehtod ---------------//


        void Awake() {
            
        }

        void PopulateBoostView(ConsumableBoosts boost) {

            GameObject appPanelObj = Instantiate(weaponsBoostViewItem);
            // SetParent keeps world scale by default, which can alter the local scale. The next
            // line resets it to 1 so the row takes the panel's layout size.
            appPanelObj.transform.SetParent(boostsPanel.transform);
            appPanelObj.transform.localScale = new Vector3(1f, 1f, 1f);
            appPanelObj.GetComponent<ConsumableBoostUIManager>().LoadBoostAttibutes(boost);

        }

        public void LoadWeaponBoosts(int weaponID) {

            boostsList = WeaponsInventoryManager.instance.GetListOfConsumableBoostByWeaponID(weaponID);

            foreach (ConsumableBoosts boost in boostsList) {     
                PopulateBoostView(boost);
            }   
        }

        public void UpdateBoostView(int weaponID) {
          
            boostsList = WeaponsInventoryManager.instance.GetListOfConsumableBoostByWeaponID(weaponID);
            // Child i is reloaded with boostsList[i]. Every child must have a
            // ConsumableBoostUIManager, and the list needs at least as many entries as there are
            // children.
            for(int i = 0; i < transform.childCount; i++) {
                transform.GetChild(i).gameObject.GetComponent<ConsumableBoostUIManager>().LoadBoostAttibutes(boostsList[i]);
            }
        }
    }
}
