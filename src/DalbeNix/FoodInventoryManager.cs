/*
 * Keeps the food and powerup inventory as a FoodItemContainer saved to FoodItems.xml under the
 * persistent data path, and shows each entry as a pooled button. Loading is deferred: Start
 * schedules InvokeFood five seconds out, and AddItemToInventroy and ReduceItemQuantity call it
 * first. Whichever comes sooner, the file is read before the first edit. Every change rewrites the
 * whole container through XMLDBManager.Save. FastFood and Food items go to the food panel and all
 * other types to the powerups panel, both when buttons are made and when they are refreshed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DalbeNix {
    [DevClassHeader("Food Inventroy Manager", true, "icon_v2")]
    public class FoodInventoryManager : DevMonoBehaviour {

        public static FoodInventoryManager instance;
        FoodItem newFoodItem;
        bool foodLoaded;
        public FoodItemContainer foodItemContainer;
        [DevEditorToolbar("UI Panel")]
        public SimpleObjectPool foodButtonObjectPool;
        public Transform foodInventoryContentPanel;
        public Transform powerupsInventoryContentPanel;
        public GameObject foodInventoryScrollBar;
        public GameObject powerupsInventoryScrollBar;
        public Button[] buttonArray;

        // Use this for initialization
        void Awake() {
            // The first instance claims the static field and later copies destroy themselves;
            // unlike AdsAnalyticsManager, this one is not kept across scene loads.
            if (instance == null) {
                instance = this;
            } else if (instance != this) {
                Destroy(gameObject);
            }
            gameObject.name = "[MANAGER]FOOD_Inventory";
        }

        // Use this for initialization
        void Start() {
            // Invoke looks the method up by name, so renaming InvokeFood breaks this delayed load
            // without a compile error.
            Invoke("InvokeFood", 5f);
        }

        void InvokeFood() {
            // Runs once: at the latest five seconds after start, or earlier on the first change.
            if (foodLoaded) return;
            // Set before the file check, so a missing file still counts as loaded and the
            // inspector-set container is used from then on.
            foodLoaded = true;
            if (File.Exists(Application.persistentDataPath + "/FoodItems.xml")) {
                foodItemContainer = XMLDBManager.Load(foodItemContainer, "FoodItems.xml");
                if (foodItemContainer != null) {
                    AddInventory();
                }
            }
        }

        void AddInventory() {
            foreach (FoodItem foodItem in foodItemContainer.foodContainer) {
                CreateFoodButton(foodItem);
            }
        }

        /// <summary>
        /// Takes a button from the pool, parents it by food type and lets FoodItemSample bind it to
        /// the item.
        /// </summary>
        void CreateFoodButton(FoodItem foodItem) {
            GameObject newFoodButton = foodButtonObjectPool.GetObject();
            //SET PANEL ACORDING TO TYPE
            if (foodItem.foodType == FoodTypeEnum.FastFood || foodItem.foodType == FoodTypeEnum.Food) {
                newFoodButton.transform.SetParent(foodInventoryContentPanel);
            } else {
                newFoodButton.transform.SetParent(powerupsInventoryContentPanel);
            }
            // SetParent keeps world scale by default, which under a scaled canvas changes local
            // scale; resetting it to 1 keeps pooled buttons at their authored size.
            newFoodButton.transform.localScale = new Vector3(1, 1, 1);

            FoodItemSample foodButton = newFoodButton.GetComponent<FoodItemSample>();
            foodButton.Setup(foodItem);
        }

        /// <summary>
        /// Matches buttons by foodName and calls Setup again on every match, so the button shows
        /// the item's updated inInventory.
        /// </summary>
        void UpdateFoodItemButton(FoodItem foodItem) {
            //SET PANEL ACORDING TO TYPE
            if (foodItem.foodType == FoodTypeEnum.FastFood || foodItem.foodType == FoodTypeEnum.Food) {
                for (int i = 0; i < foodInventoryContentPanel.childCount; i++) {
                    if (foodInventoryContentPanel.GetChild(i).GetComponent<FoodItemSample>().foodItem.foodName.Equals(foodItem.foodName)) {
                        foodInventoryContentPanel.GetChild(i).GetComponent<FoodItemSample>().Setup(foodItem);
                    }
                }
            } else {
                for (int i = 0; i < powerupsInventoryContentPanel.childCount; i++) {
                    if (powerupsInventoryContentPanel.GetChild(i).GetComponent<FoodItemSample>().foodItem.foodName.Equals(foodItem.foodName)) {
                        powerupsInventoryContentPanel.GetChild(i).GetComponent<FoodItemSample>().Setup(foodItem);
                    }
                }
            }
        }


        // Update is called once per frame
        void Update() {
        }

        public void AddItemToInventroy(FoodItem foodItem) {
            InvokeFood();
            // Items merge by name. An existing entry gets inInventory + 1 and the passed item is
            // dropped; a new name is stored as a copy with its own inInventory, so the caller's
            // item is never changed.
            foodItem = foodItem.Copy();
            // An empty list skips the name search; both adding branches store the copy and create
            // a new button for it.
            if (foodItemContainer.foodContainer != null && foodItemContainer.foodContainer.Count > 0) {
                newFoodItem = foodItemContainer.foodContainer.Where(a => a.foodName == foodItem.foodName).FirstOrDefault();
                if (newFoodItem != null) {
                    newFoodItem.inInventory++;
                    UpdateFoodItemButton(newFoodItem);
                } else {
                    foodItemContainer.foodContainer.Add(foodItem);
                    CreateFoodButton(foodItem);
                }
            } else {
                foodItemContainer.foodContainer.Add(foodItem);
                CreateFoodButton(foodItem);
            }
            // Saved after every add, whether the item merged or was new.
            AddToDataBase();
        }

        void AddToDataBase() {
            XMLDBManager.Save<FoodItemContainer>(foodItemContainer, "FoodItems.xml");
        }

        public void ReduceItemQuantity(string foodName) {
            InvokeFood();
            // Disables every button in the food panel before the data changes; nothing in this
            // method enables them again.
            ChangeButtonState(false);
            if (foodItemContainer.foodContainer != null && foodItemContainer.foodContainer.Count > 0) {
                newFoodItem = foodItemContainer.foodContainer.Where(a => a.foodName == foodName).FirstOrDefault();
                if (newFoodItem != null) {
                    newFoodItem.inInventory--;
                    // At zero or below, the entry is dropped from the container, so the saved file
                    // no longer lists it. A name that is not found changes nothing, yet the file
                    // is still saved.
                    if (newFoodItem.inInventory <= 0) {
                        foodItemContainer.foodContainer.Remove(newFoodItem);
                    }
                }
            }
            AddToDataBase();
        }

        public void ShowFoodScrollView() {
            // Shows one scroll view and hides the other, so only one panel is visible at a time.
            foodInventoryScrollBar.SetActive(true);
            powerupsInventoryScrollBar.SetActive(false);
        }

        public void ShowPowerUpsScrollView() {
            powerupsInventoryScrollBar.SetActive(true);
            foodInventoryScrollBar.SetActive(false);
        }

        public void ChangeButtonState(bool state) {
            // Collects buttons only under the food panel. GetComponentsInChildren skips inactive
            // objects by default, so hidden buttons keep their state.
            buttonArray = foodInventoryContentPanel.gameObject.GetComponentsInChildren<Button>();
            foreach (Button button in buttonArray) {
                button.interactable = state;
            }
        }

        public void SetSpecsOffood(FoodItem foodItem) {
            Debug.Log("Setting Food Specs");
        }
    }
}
