/*
 * At start, activates the one stage object chosen by the saved chapter and stage and records it as
 * the active level, reachable through a static reference.
 */
using DalbeNix;
using DevPlayerControll;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace DalbeNix
{
    [DevClassHeader("Levels Handler", true,"icon_v2")]
    public class LevelsHandler : DevMonoBehaviour
    {
        public bool debugMode;
        public eChapters chapterNo;
        public eChapterStage stageNo;
        public LevelManager activeLevel;
        public List<LevelManager> chapter01StagesList;
        public List<LevelManager> chapter02StagesList;

        /// <summary>
        /// Set in InitializeLevels during Start, so it stays null until this component's Start has
        /// run.
        /// </summary>
        public static LevelsHandler levelHandlerInstance;

        private void Start()
        {     
                InitializeLevels();      
        }

        void InitializeLevels()
        {
            levelHandlerInstance = this;

            // Debug mode overwrites the saved chapter and stage with the inspector choice; the
            // enum values are zero-based and the saved ones one-based, so the first enum value
            // becomes 1. These writes are saved and persist.
            if (debugMode)
            {
                PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER = ((int)chapterNo) + 1;
                PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE = ((int)stageNo) + 1;
            }

            // Only chapters 1 and 2 load a stage; any other saved chapter, including the default
            // 0, leaves activeLevel unset.
            if (PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER == 1)
            {         
                LoadChapter01Stage(PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE-1);
            }
            else if (PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER == 2)
            {
                LoadChapter02Stage(PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE - 1);
            }
        }

        public void LoadChapter01Stage(int selectedLevel)
        {
            // An index at or past the list's end is ignored, leaving activeLevel as it was.
            if (selectedLevel < chapter01StagesList.Count)
            {
                chapter01StagesList[selectedLevel].gameObject.SetActive(true);
                activeLevel = chapter01StagesList[selectedLevel];               
            }
        }

        public void LoadChapter02Stage(int selectedLevel)
        {
            if (selectedLevel < chapter02StagesList.Count)
            {
                chapter02StagesList[selectedLevel].gameObject.SetActive(true);
                activeLevel = chapter02StagesList[selectedLevel];                
            }
        }
    }
}
