/*
 * Shows exactly one mission object, chosen by the stored stage number, and hides the others. It
 * keeps that mission's Level so it can pass player death on to it. With TestMode on inside the
 * editor, the inspector's CurrentLevel replaces the stored stage first.
 */
using UnityEngine;

namespace DRAVOLIN.Managers
{
    public class GameLevels : MonoBehaviour
    {
        public int CurrentLevel = 0;
        public Level[] Missions = null;
        public bool TestMode = false;
       

        private Level currentLevel = null;

        void Awake()
        {
            for (int i = 0; i < Missions.Length; i++)
            {
                Missions[i].gameObject.SetActive(false);
            }


            if (TestMode)
            {
                // The override happens only in the Windows or macOS editor, so TestMode has no
                // effect in builds.
                if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
                {
                    PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE = CurrentLevel;
                }

               
            }
            // Stage numbers are 1-based, so stage 1 selects Missions[0]. The stage must lie
            // between 1 and Missions.Length.
            currentLevel = Missions[PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE - 1];
            Missions[PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE - 1].gameObject.SetActive(true);
        }

        void Start()
        {

        }
        public void PlayerDead(GameObject player)
        {
            Debug.Log("Player Death");
            if (currentLevel != null)
            {
                currentLevel.OnDeath();
            }
        }
    }
}
