/*
 * Holds the current chapter and unlocks stages by the index CURRENT_PLAYING_STAGE from
 * PrefsHandler. CheckObjectiveAchievement unlocks the stage at that index when it is in range. If
 * the index equals the stage count, it asks GameDataManager to unlock the first stage of chapter
 * chapterID + 1.
 */
using UnityEngine;

namespace DalbeNix
{
	[DevClassHeader("Objective Updater", true, "icon_v2")]
	public class ObjectiveUpdaterManager : DevMonoBehaviour
    {
		public Chapter currentChapter;       

        Stage currentStage;

        public static ObjectiveUpdaterManager instance;

        void OnEnable()
        {
        }
        void OnDisable()
        {
        }

        void Awake()
        {
            MakeSingleton();
        }

        void MakeSingleton()
        {
            if (instance == null)
            {
                instance = this;
            }
            else if (instance != this)
            {
                Destroy(gameObject);
            }
            name = "[MANAGER]- OBJECTIVE_UPDATE_MANAGER";
        }

        void CheckObjectiveAchievement()
        {
            // With 5 stages, index 2 unlocks chapterStages[2]. Index 5 unlocks no stage here but
            // triggers the next chapter.
            if (PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE < currentChapter.chapterStages.Count)
            {
                currentChapter.chapterStages[PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE].stageUnlocked = true;
            }
            UnLockNextChapter();
        }

        void UnLockNextChapter()
        {
            if (PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE == currentChapter.chapterStages.Count)
            {
                // The next chapter is found by ID, not by list position.
                GameDataManager.instance.UnLockNextChapterFirstStage(currentChapter.chapterID + 1);
            }
        }
    }
}
