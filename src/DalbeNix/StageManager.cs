/*
 * Fills the stage briefing UI each time its object is enabled. It reads the current chapter and
 * stage ids from PrefsHandler, gets the chapter from GameDataManager and picks the stage with that
 * id. Heading 1 is always "Survive", heading 2 shows the first objective, and headings 3 to 5 show
 * the next ones. OnEnable relies on GameDataManager.instance being set and on the stored ids being
 * current, such as those OpenChapterStage writes.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;
using System.Linq;
using System.Linq.Expressions;

namespace DalbeNix {
    [DevClassHeader("Stage Manager", true, "icon_v2")]
    public class StageManager : DevMonoBehaviour {
        #region UI FIELDS
        [DevEditorToolbar("Objectives UI")]
        [Header("----- Stage UI -----")]
        public TextMeshProUGUI chapterNoText;
        public TextMeshProUGUI stageNameText;
        public TextMeshProUGUI stageDiscriptionText;
        public TextMeshProUGUI stageNoText;
        [Header("----- Stage Objective 1 -----")]
        public TextMeshProUGUI stageObjective1HeadingText;
        public TextMeshProUGUI stageObjective2HeadingText;
        public TextMeshProUGUI stageObjective3HeadingText;
        public TextMeshProUGUI stageObjective4HeadingText;
        public TextMeshProUGUI stageObjective5HeadingText;
        #endregion

        #region VARIABLES
        /// <summary>
        /// Set by the first instance in Awake; duplicates destroy themselves, and nothing keeps the
        /// object across scene loads.
        /// </summary>
        public static StageManager instance;
        private Chapter currentChapter;
        private Stage currentStage;
        /// <summary>
        /// Defaults only; LoadStageData overwrites both from PrefsHandler on every enable.
        /// </summary>
        private int currentChapterID = 1;
        private int currentStageID = 1;
        #endregion

        #region NATIVE METHODS
        /// <summary>
        /// OnEnable runs on each activation, so reopening the panel shows the stage stored at that
        /// moment.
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
            if (instance == null) {
                instance = this;
            } else if (instance != this) {
                Destroy(gameObject);
            }
        }

        void LoadStageData() {
            currentChapterID = PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER;
            currentStageID = PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE;
            currentChapter = GameDataManager.instance.GetChapterByID(currentChapterID);
            // FirstOrDefault yields null when no stage has the stored id. PopulateStageFields
            // reads the stage directly, so the id must exist in the chapter and the stage needs at
            // least one objective.
            currentStage = currentChapter.chapterStages.Where(stage => stage.stageID == currentStageID).FirstOrDefault();
            PopulateStageFields();
            SetStageObjectives();
        }

        void PopulateStageFields() {
            stageNameText.text = currentStage.stageName;
            chapterNoText.text = "Chapter " + currentChapter.chapterID;
            stageDiscriptionText.text = currentStage.stageDiscription;
            // Shows the stage id within its chapter, not the chapter-wide level number.
            stageNoText.text = currentStageID.ToString();
            stageObjective1HeadingText.text = "Survive";
            stageObjective2HeadingText.text = currentStage.StageObjectives[0].objectiveName;
        }

        /// <summary>
        /// Headings 3 to 5 show StageObjectives[1] to [3] where the stage has them and are empty otherwise.
        /// </summary>
        void SetStageObjectives() {
            TextMeshProUGUI[] headings = { stageObjective3HeadingText, stageObjective4HeadingText, stageObjective5HeadingText };
            for (int i = 0; i < headings.Length; i++) {
                // Worked example: with three objectives, i = 0 and i = 1 show [1] and [2]. At i =
                // 2 the test 3 < 3 fails, so heading 5 is cleared instead of reading past the
                // list.
                headings[i].text = i + 1 < currentStage.StageObjectives.Count ? currentStage.StageObjectives[i + 1].objectiveName : "";
            }
            //Chapter One
            if(currentChapterID == 1) {
                for(int i = 0; i < currentChapter.chapterStages.Count; i++) {
                    if(currentChapter.chapterStages[i].stageUnlocked == true) {
                        
                    } else {
                        
                    }
                }
            } else if(currentChapterID == 2) {
                for(int i = 0; i < currentChapter.chapterStages.Count; i++) {
                    if(currentChapter.chapterStages[i].stageUnlocked == true) {
                    } else {
                    }
                }
            }
        }

        #endregion
    }
}
