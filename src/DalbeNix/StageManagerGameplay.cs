/*
 * Sets the two in-game objective headings each time its object is enabled. It reads chapter and
 * stage ids from PrefsHandler, gets the chapter from GameDataManager and picks the stage by id.
 * Heading 1 is always "Survive" and heading 2 the stage's first objective.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;
using System.Linq;
using System.Linq.Expressions;

namespace DalbeNix {
    [DevClassHeader("Stage Manager", true, "icon_v2")]
    public class StageManagerGameplay : DevMonoBehaviour {
        #region UI FIELDS
        [DevEditorToolbar("Objectives UI")]
        public TextMeshProUGUI stageObjective1HeadingText;
        public TextMeshProUGUI stageObjective2HeadingText;
        #endregion

        #region VARIABLES
        public static StageManager instance;
        private Chapter currentChapter;
        private Stage currentStage;
        /// <summary>
        /// Defaults only; LoadStageData replaces both from PrefsHandler on every enable.
        /// </summary>
        private int currentChapterID = 1;
        private int currentStageID = 1;
        #endregion

        #region NATIVE METHODS
        /// <summary>
        /// Runs on every activation, so the headings follow whatever stage PrefsHandler holds at
        /// that moment.
        /// </summary>
        void OnEnable() {
            LoadStageData();
        }

        public void Awake() {
            MakeSingleton();
        }
        #endregion

        #region CUSTOM METHODS
        void MakeSingleton() {
        }

        void LoadStageData() {
            currentChapterID = PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER;
            currentStageID = PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE;
            currentChapter = GameDataManager.instance.GetChapterByID(currentChapterID);
            // Null when no stage has the stored id, and PopulateStageFields then dereferences it,
            // so the stored stage must exist and have at least one objective.
            currentStage = currentChapter.chapterStages.Where(stage => stage.stageID == currentStageID).FirstOrDefault();
            PopulateStageFields();
            SetStageObjectives();
        }

        void PopulateStageFields() {
            stageObjective1HeadingText.text = "Survive";
            // Only StageObjectives[0] is shown here; later objectives get no heading in this
            // class.
            stageObjective2HeadingText.text = currentStage.StageObjectives[0].objectiveName;
        }

        void SetStageObjectives() {
            //Chapter One
            if (currentChapterID == 1) {
                for (int i = 0; i < currentChapter.chapterStages.Count; i++) {
                    if (currentChapter.chapterStages[i].stageUnlocked == true) {
                    } else {
                    }
                }
            } else if (currentChapterID == 2) {
                for (int i = 0; i < currentChapter.chapterStages.Count; i++) {
                    if (currentChapter.chapterStages[i].stageUnlocked == true) {
                    } else {
                    }
                }
            }
        }

        #endregion
    }
}
