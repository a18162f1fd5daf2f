/*
 * Lists the shop's food items; FoodItem carries one item's price, effects, unlock level, lock
 * state and inventory count, and FoodItemContainer wraps a list of them.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using System;
using DalbeNix;

namespace DalbeNix
{
    public class FoodHandler : DevMonoBehaviour
    {
        public List<FoodItem> foodShopList;
    }
}

[Serializable]
public class FoodItem
{       
    public string foodName;
    public FoodTypeEnum foodType;
    public int foodPrice;
    public float fatGain;
    public float hungerFill;
    public float staminaRecovered;
    public int unlockedLevel; 
    public bool lockedState;
    public int inInventory=1;

    /// <summary>
    /// Every field is a value type or an immutable string, so this shallow copy shares nothing
    /// changeable with the original.
    /// </summary>
    public FoodItem Copy() { return (FoodItem)MemberwiseClone(); }
}

[Serializable]
public class FoodItemContainer
{
    public List<FoodItem> foodContainer;
}
