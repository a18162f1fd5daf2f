/*
 * Pairs a boost ID with the sprite shown for it, kept apart from the boost's gameplay data.
 */
using UnityEngine;

namespace DalbeNix
{
    [System.Serializable]
    public class ConsumableBoostsUI

    {
        [TooltipAttribute("Assign Boost ID")]
        public int ID;
        [TooltipAttribute("Assign Boost Image")]
        public Sprite boostImage;
    }
}
