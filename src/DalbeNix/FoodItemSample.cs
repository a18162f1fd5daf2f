using UnityEngine;
using UnityEngine.UI;

namespace DalbeNix
{
    /// <summary>
    /// An inventory button: keeps its food item and shows its name and count.
    /// </summary>
    public class FoodItemSample : DevMonoBehaviour
    {
        public FoodItem foodItem;
        public Text foodNameText;
        public Text foodCountText;

        public void Setup(FoodItem foodItem)
        {
            this.foodItem = foodItem;
            foodNameText.text = foodItem.foodName;
            foodCountText.text = foodItem.inInventory.ToString();
        }
    }
}
