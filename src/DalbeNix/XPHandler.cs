/*
 * Stores the player's XP as an int and the XP bar's progress as a float in PlayerPrefs, saving to
 * disk on each set.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace DalbeNix {

    [DevClassHeader("XP Handler", true, "icon_v2")]
    public class XPHandler : DevMonoBehaviour {

        public Text xpText;
        public Image xpIncrementBar;

        //--------------- Private Method ---------------//

        private string playerXP = "PlayerXP";
        private string xpIncrementProgress = "XPIncrementProgress";

        //--------------- Public Method ---------------//

        public int PLAYER_CURRENT_XP
        {
            // XP reads as 1 until a value is saved.
            get { return PlayerPrefs.GetInt(playerXP, 1); }
            set { PlayerPrefs.SetInt(playerXP, value); PlayerPrefs.Save(); }
        }

        public float PLAYER_CURRENT_XP_PROGRESS
        {
            // Progress reads as 0 until saved. Unlike the weight and stamina getters, it does not
            // read the bar's fillAmount.
            get { return PlayerPrefs.GetFloat(xpIncrementProgress, 0); }
            set { PlayerPrefs.SetFloat(xpIncrementProgress, value); PlayerPrefs.Save(); }
        }
    }
}
