/*
 * Stores the player's weight as an int and the weight bar's progress as a float in PlayerPrefs,
 * each under its own key. Every set saves to disk.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace DalbeNix {

    [DevClassHeader("Weight Handler", true, "icon_v2")]
    public class WeightHandler : DevMonoBehaviour {

        public Text weightText;
        public Image weightDecrementBar;

        //--------------- Private Method ---------------//

        private string playerWeight = "PlayerWeight";
        private string playerWeightProgress = "PlayerWeightProgress";

        //--------------- Public Method ---------------//

        public int PLAYER_CURRENT_WEIGHT {
            // Reads return 212 until a weight is saved.
            get { return PlayerPrefs.GetInt(playerWeight, 212); }
            set { PlayerPrefs.SetInt(playerWeight, value); PlayerPrefs.Save(); }
        }

        public float PLAYER_CURRENT_WEIGHT_PROGRESS {
            // Until a value is saved, progress falls back to the bar's current fillAmount, so
            // weightDecrementBar must be assigned for this getter.
            get { return PlayerPrefs.GetFloat(playerWeightProgress, weightDecrementBar.fillAmount); }
            set { PlayerPrefs.SetFloat(playerWeightProgress, value); PlayerPrefs.Save(); }
        }

    }
}
