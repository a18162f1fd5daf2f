/*
 * Links a level to the global EventHandler events while enabled. Each enemy death is counted and
 * reveals the next queued enemy, and the last death raises level completion. Player spawn picks a
 * transformation from the current chapter and stage. Completion raises the stored unlocked-level
 * count. The enemy list, counters and levelStartingPosition come from the LevelDataHandler base.
 * Start asks GamePlayManager to begin the game.
 */
using System;
using UnityEngine;

namespace DalbeNix
{
    [DevClassHeaderAttribute("Level Manager", true, "icon_v2", false, "")]
    public class LevelManager : LevelDataHandler
    {
        /// <summary>
        /// Listeners are removed in OnDisable, so a disabled or destroyed manager stops reacting to
        /// events.
        /// </summary>
        void OnEnable()
        {
            EventHandler.OnLevelComplete.AddListener(LevelComplete);
            EventHandler.OnLevelFail.AddListener(LevelFail);
            EventHandler.OnEnemyDead.AddListener(CheckEnemyDeath);
            EventHandler.OnPlayerSpawn.AddListener(SpawnPlayer);
        }

        void OnDisable()
        {
            EventHandler.OnLevelComplete.RemoveListener(LevelComplete);
            EventHandler.OnLevelFail.RemoveListener(LevelFail);
            EventHandler.OnEnemyDead.RemoveListener(CheckEnemyDeath);
            EventHandler.OnPlayerSpawn.RemoveListener(SpawnPlayer);
        }

        void Awake()
        {

        }

        void Start()
        {
            InitializeLevel();
        }

        public void InitializeLevel()
        {
            // A NullReferenceException, such as from a missing GamePlayManager.instance, is logged
            // rather than halting Start.
            try
            {
                GamePlayManager.instance.StartGame();
            }
            catch (NullReferenceException ex)
            {
                Debug.Log("<color=red> Level Manager :> InitializeLevel() : " + ex.Message + "</color>");
            }
        }

        void SpawnPlayer()
        {
            int chapterNo = PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER;
            int stageNo = PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE;

            // Only stages 1 to 5 of chapters 1 and 2 choose a transformation; any other chapter or
            // stage sets none here.
            if (chapterNo == 1)
            {
                switch (stageNo)
                {
                    case 1:
                    case 2:
                    case 5:
                        PlayerTransformationHandler.instance.SetCurrentLevelTransform(PlayerTransformation.DroneToLizard, levelStartingPosition);
                        break;
                    case 3:
                    case 4:
                        PlayerTransformationHandler.instance.SetCurrentLevelTransform(PlayerTransformation.LizardToDrone, levelStartingPosition);
                        break;
                }
            }

            else if (chapterNo == 2)
            {
                switch (stageNo)
                {
                    case 2:
                    case 3:
                    case 5:
                        PlayerTransformationHandler.instance.SetCurrentLevelTransform(PlayerTransformation.DroneToLizard, levelStartingPosition);
                        break;
                    case 1:
                    case 4:
                        PlayerTransformationHandler.instance.SetCurrentLevelTransform(PlayerTransformation.LizardToDrone, levelStartingPosition);
                        break;
                }
            }
        }

        void CheckEnemyDeath()
        {
            deadEnemiesCounter++;
            // With 5 enemies, the fifth death sends completion and activates no one. Earlier
            // deaths each activate the next enemy at activeEnemyNumber until the list runs out.
            if ((deadEnemiesCounter) == enemiesInLevel.Count)
            {
                EventHandler.OnLevelComplete.Send();
                return;
            }

            if (activeEnemyNumber < enemiesInLevel.Count)
            {
                enemiesInLevel[activeEnemyNumber].SetActive(true);
                activeEnemyNumber++;
            }
        }

        public void LevelComplete()
        {
            // The count only rises. Level 3 with 3 unlocked makes it 4, while replaying level 2
            // with 4 unlocked leaves it unchanged.
            if (PrefsHandler.GetInstance().CURRENT_LEVEL_NO >= PrefsHandler.GetInstance().UNLOCKED_LEVELS_COUNT)
            {
                PrefsHandler.GetInstance().UNLOCKED_LEVELS_COUNT = PrefsHandler.GetInstance().CURRENT_LEVEL_NO + 1;
            }
        }

        void LevelFail()
        {

        }
    }
}
