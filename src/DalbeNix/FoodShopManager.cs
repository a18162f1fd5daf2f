/*
 * Runs the food shop's info panel and its purchases. Hovering over an item passes its name to
 * ShowFoodItemInfo. That method looks the item up in the inherited foodShopList, fills the panel's
 * text fields and remembers the item in selectedFood. The parameterless BuyFoodItem buys that
 * remembered item, so ShowFoodItemInfo must run before it. The overload that takes a name does its
 * own lookup. Both add the item to FoodInventoryManager and take its price from CoinsManager. Only
 * the parameterless one also plays the image tween fetched in Start.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DalbeNix
{
    [DevClassHeader("Food Shop Manager", true, "icon_v2",false)]
    public class FoodShopManager : FoodHandler
    {
		/// <summary>
		/// Set by ShowFoodItemInfo and by the named BuyFoodItem. Read by the parameterless
		/// BuyFoodItem.
		/// </summary>
		FoodItem selectedFood;
        [DevEditorToolbar("UI Panel")]
        public GameObject infoPanel;
        public TextMeshProUGUI foodItemNameText;
        public TextMeshProUGUI foodItemTypeText;
        public TextMeshProUGUI foodItemFatValueText;
        public TextMeshProUGUI foodItemHungerValueText;
        public TextMeshProUGUI foodPriceText;

        public Image foodImage;
        /// <summary>
        /// The tween on the foodImage object, looked up once in Start. AnimateFoodImage needs Start
        /// to have run first.
        /// </summary>
        private DG.Tweening.DOTweenAnimation foodImageTween;
        #region Unity Functions

        private void OnEnable()
        {
        }
        private void Start()
        {
            foodImageTween = foodImage.GetComponent<DG.Tweening.DOTweenAnimation>();
        }

        private void Update()
        {
        }

        #endregion
        #region Button Hover Functions
        public void ShowFoodItemInfo(string foodName)
        {
            // Single needs exactly one item with this name in the list. With no match, or with two
            // or more, it throws.
            selectedFood = foodShopList.Single(a => a.foodName == foodName);
            if (selectedFood !=null)
            {
                foodItemNameText.text = selectedFood.foodName;
                foodItemFatValueText.text = selectedFood.fatGain.ToString();
                foodItemTypeText.text = selectedFood.foodType.ToString();
                foodPriceText.text = selectedFood.foodPrice.ToString();
                // An item with hungerFill above zero shows its hunger value. For example,
                // hungerFill 0 with staminaRecovered 30 shows "Fills 30% Stamina".
                if (selectedFood.hungerFill > 0)
                {
                    foodItemHungerValueText.text = "Fills " + selectedFood.hungerFill.ToString() + "% Hunger";
                }
                else
                {
                    foodItemHungerValueText.text = "Fills " + selectedFood.staminaRecovered.ToString() + "% Stamina";
                }
                ShowInfoPanel();
            }
        }
        public void BuyFoodItem(string foodName)
        {
            selectedFood = foodShopList.Single(a => a.foodName == foodName);
            if (selectedFood != null)
            {
                // The comparison is strict, so the player needs more coins than the price. With 10
                // coins, an item priced 10 can't be bought.
                if (CoinsManager.coinsManagerInstance.currentCoins > selectedFood.foodPrice)
                {
                    FoodInventoryManager.instance.AddItemToInventroy(selectedFood);
                    Debug.Log(" Food Name : " + selectedFood.foodName + " Food Price : " + selectedFood.foodPrice.ToString());
                    CoinsManager.coinsManagerInstance.SubtractCoins(selectedFood.foodPrice);
                }
            }

        }

        public void AnimateFoodImage()
        {
            foodImageTween.CreateTween();
            foodImageTween.DOPlay();
        }

        /// <summary>
        /// Buys whatever ShowFoodItemInfo last selected. It does nothing if no item was ever shown.
        /// </summary>
        public void BuyFoodItem()
        {

            if (selectedFood != null)
            {
                if (CoinsManager.coinsManagerInstance.currentCoins > selectedFood.foodPrice)
                {
                    FoodInventoryManager.instance.AddItemToInventroy(selectedFood);
                    Debug.Log(" Food Name : " + selectedFood.foodName + " Food Price : " + selectedFood.foodPrice.ToString());
                    CoinsManager.coinsManagerInstance.SubtractCoins(selectedFood.foodPrice);
                    AnimateFoodImage();
                }
            }

        }
        #endregion
        #region Button Click Functions
        public void CloseInfoPanel()
        {
            infoPanel.SetActive(false);
        }
        public void ShowInfoPanel()
        {
            infoPanel.SetActive(true);
        }
        #endregion
    }
}
