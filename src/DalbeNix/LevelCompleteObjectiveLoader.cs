/*
 * On Start, looks up the chapter and stage being played from the IDs stored in PrefsHandler. It
 * shows the stage's survival reward, adds it to the player's coins and saves chapter data through
 * GameDataManager. totalReward collects rewards from the objective methods before ShowTotalReward
 * pays them out in one AddCoins call.
 */
using System.Linq;
using UnityEngine;
using DG.Tweening;


namespace DalbeNix {

    [DevClassHeader("Pause Objective Loader", true, "icon_v2")]
    public class LevelCompleteObjectiveLoader : DevMonoBehaviour {

        public Chapter currentChapter;
        public Stage currentStage;

        [Header("----- Objective 1 -----")]
        public TMPro.TextMeshProUGUI objective01CoinsText;

        private int totalReward = 0;
        
        //--------------- Private Method ---------------//

        void Start() {

            currentChapter = GameDataManager.instance.GetChapterByID(PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER);
            // FirstOrDefault gives null when no stage has the stored ID, and ShowSurvivalObjective
            // would then throw on currentStage.
            currentStage = currentChapter.chapterStages.Where(stage => stage.stageID == PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE).FirstOrDefault();

            UpdateObjectiveUI();
        }
     
        //--------------- Update Method ---------------//

        void UpdateObjectiveUI() {

            //------------- Objective 02 --------------//
            ShowSurvivalObjective();  
            // This must follow every Show...Objective call, because it pays out whatever
            // totalReward holds at that moment.
            ShowTotalReward();

            // Chapter data is saved after the coins are added, once per Start.
            GameDataManager.instance.UpdateChaptersDataToDatabase();
        }

        double GetProgressValue(int currentValue, int targetValue) {
            // Casting to double before dividing gives a fraction: 3 and 4 give 0.75 rather than
            // the integer result 0.
            return (double)currentValue / targetValue;
        }

        //--------------- Objective Methods ---------------//

        void ShowSurvivalObjective() {

            objective01CoinsText.text = currentStage.survivalReward.ToString();
            totalReward += currentStage.survivalReward;
        }

        void ShowTotalReward() {
            CoinsManager.coinsManagerInstance.AddCoins(totalReward);
        }
    }
}
