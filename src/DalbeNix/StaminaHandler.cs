/*
 * Persists the player's stamina as a float in PlayerPrefs.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using DalbeNix;

namespace DalbeNix {

    [DevClassHeader("Stamina Handler", true, "icon_v2")]
    public class StaminaHandler : DevMonoBehaviour {

        public Image staminaProgressBar;

        //--------------- Private Method ---------------//

        private string playerStamina = "PlayerStamina";

        //--------------- Public Method ---------------//

        public float PLAYER_CURRENT_STAMINA {
            // Until a value is saved, the getter falls back to the bar's current fillAmount, so
            // staminaProgressBar must be assigned.
            get { return PlayerPrefs.GetFloat(playerStamina, staminaProgressBar.fillAmount); }
            // Save writes PlayerPrefs to disk on every set.
            set { PlayerPrefs.SetFloat(playerStamina, value); PlayerPrefs.Save(); }
        }
    }
}
