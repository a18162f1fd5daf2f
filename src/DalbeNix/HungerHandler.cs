/*
 * Stores the player's hunger as a float in PlayerPrefs and saves on each assignment.
 */
using DalbeNix;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DalbeNix
{
    [DevClassHeader("Hunger Handler", true,"icon_v2")]
    public class HungerHandler : DevMonoBehaviour
    {
        public Image hungerProgressBar;
        string playerHunger = "PlayerHunger";
        
        public float PLAYER_CURRENT_HUNGER
        {
            get
            {
                // With no saved value the bar's fill amount is returned instead, so the bar must
                // be assigned before the first read.
                return PlayerPrefs.GetFloat(playerHunger, hungerProgressBar.fillAmount);
            }
            set
            {
                PlayerPrefs.SetFloat(playerHunger, value);
                PlayerPrefs.Save();
            }
        }
    }
}
