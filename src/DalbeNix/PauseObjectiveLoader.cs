/*
 * Fills the pause screen's objective list for the stage being played. Each time the object is
 * enabled, it looks up the current chapter and stage from the IDs in PrefsHandler. It then writes
 * each objective's name and progress into fixed pairs of heading and progress texts. Awake
 * registers a static instance and renames the object; a duplicate destroys its own game object.
 */
using System.Linq;
using UnityEngine;
using DG.Tweening;

namespace DalbeNix {
    [DevClassHeader("Pause Objective Loader", true, "icon_v2")]
    public class PauseObjectiveLoader : DevMonoBehaviour {

        public Chapter currentChapter;
        public Stage currentStage;

        [Header("----- Objective 2 -----")]
        public TMPro.TextMeshProUGUI objective02HeadingText;
        public TMPro.TextMeshProUGUI objective02ProgressText;

        [Header("----- Objective 3 -----")]
        public TMPro.TextMeshProUGUI objective03HeadingText;
        public TMPro.TextMeshProUGUI objective03ProgressText;

        [Header("----- Objective 4 -----")]
        public TMPro.TextMeshProUGUI objective04HeadingText;
        public TMPro.TextMeshProUGUI objective04ProgressText;

        [Header("----- Objective 5 -----")]
        public TMPro.TextMeshProUGUI objective05HeadingText;
        public TMPro.TextMeshProUGUI objective05ProgressText;


        public static PauseObjectiveLoader instance;

        //--------------- Private Method ---------------//

        void OnEnable() {

            // This runs in OnEnable rather than Start, so reopening the pause screen shows current
            // progress.
            currentChapter = GameDataManager.instance.GetChapterByID(PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER);         
            // FirstOrDefault gives null if no stage matches the stored ID.
            currentStage = currentChapter.chapterStages.Where(stage => stage.stageID == PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE).FirstOrDefault();

            UpdateObjectiveUI();
        }

        void OnDisable() { }

        void Awake() {

           MakeSingleton();
        }

        void MakeSingleton() {

            if (instance == null) {
                instance = this;
            } else if (instance != this) {
                Destroy(gameObject);
            }
            // The rename also runs on a duplicate that has just been marked for destruction.
            gameObject.name = "[MANAGER]- OBJECTIVE_UPDATE_MANAGER";
        }

        //--------------- Update Method ---------------//

        /// <summary>
        /// Objective 2 is StageObjectives[0], as in StageManager; only the objectives the stage has
        /// are filled, with progress written "progress/target".
        /// </summary>
        void UpdateObjectiveUI() {
            // The two arrays line up the four slots by index so one loop can fill them.
            TMPro.TextMeshProUGUI[] headings = { objective02HeadingText, objective03HeadingText, objective04HeadingText, objective05HeadingText };
            TMPro.TextMeshProUGUI[] progresses = { objective02ProgressText, objective03ProgressText, objective04ProgressText, objective05ProgressText };
            // Both bounds apply: a stage with 2 objectives fills only slots 2 and 3 and leaves 4
            // and 5 unchanged, and objectives past the fourth are not shown.
            for (int i = 0; i < headings.Length && i < currentStage.StageObjectives.Count; i++) {
                headings[i].text = currentStage.StageObjectives[i].objectiveName;
                progresses[i].text = currentStage.StageObjectives[i].objectiveProgress + "/" + currentStage.StageObjectives[i].objectiveTarget;
            }
        }
    }
}
