/*
 * Loads the saved XP level and progress from XPHandler's stored values and shows them.
 * AddXPProgress adds xpFillValue to the bar. When the bar reaches 1 it resets to 0, raises the
 * level and saves both values. With the default 0.0001, one level takes about 10,000 calls.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace DalbeNix
{
    [DevClassHeader("XP Manager", true, "icon_v2",false,"")]
    public class XPManager : XPHandler
    {
        public static XPManager xpInstance;
        



        public int currentXP;
        public float currentXPProgress;
        /// <summary>
        /// tweenDuration is the bar's fill time in seconds. xpFillValue is the progress added by
        /// each AddXPProgress call.
        /// </summary>
        public float tweenDuration = 0.5f, xpFillValue = 0.0001f;



        // Use this for initialization
        void Start()
        {
            InitPlayerXP();
        }

        #region XP Manager

        void InitPlayerXP()
        {
            xpInstance = this;
            currentXP = PLAYER_CURRENT_XP;
            currentXPProgress = PLAYER_CURRENT_XP_PROGRESS;

            xpText.text = currentXP.ToString();
            xpIncrementBar.fillAmount = currentXPProgress;
        }

        void AddXPLevel()
        {
            currentXP += 1;
            SetXPValue();
        }

        void SetXPValue()
        {
            PLAYER_CURRENT_XP = currentXP;
            xpText.text = currentXP.ToString() + "\n Lvl";
        }
        void SetXPProgress()
        {
            PLAYER_CURRENT_XP_PROGRESS = currentXPProgress;
            xpIncrementBar.DOFillAmount(currentXPProgress, tweenDuration);
        }

        public void AddXPProgress()
        {
            // Progress is still added at level 98, so the last rollover reaches 99. After that
            // nothing is added.
            if (PLAYER_CURRENT_XP <= 98)
            {
                currentXPProgress += xpFillValue;

                if (currentXPProgress >= 1)
                {
                    AddXPLevel();
                    currentXPProgress = 0;
                }
                SetXPProgress();
            }
        }

        #endregion XP Manager

    }
}
