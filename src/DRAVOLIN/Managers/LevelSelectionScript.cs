/*
 * Runs the main-menu and level-select screens, from picking a level to loading the gameplay scene.
 * A level button stores its index in GameConstants.LEVELNO; the objective screen shows that
 * level's text; the play button turns the index into a chapter and stage in PrefsHandler and loads
 * "gameplay" asynchronously. Unlock progress is the PlayerPrefs value under
 * GameConstants.LevelNoPref. On every enable the lock overlays are cleared, then shown again for
 * each index above the stored value. A completed rewarded video raises that value by one and
 * repeats the same refresh. When the static next flag is true, Start opens straight onto the level
 * list.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
namespace DRAVOLIN.Managers
{
    public class LevelSelectionScript : MonoBehaviour
    {
        /// <summary>
        /// lvl_locks and selectedAnim are indexed by level number: PressLevel and UnLockLevels use
        /// the array position as the level index.
        /// </summary>
        public GameObject[] lvl_Buttons, lvl_text, lvl_locks, selectedAnim;
        public GameObject tapPanel, MM, levelSelection, Loading, exitPanel, objectivePanel;
        public GameObject[] levelPairs;
        /// <summary>
        /// Static, so its value is kept across scene loads while the app runs; Start reads it once
        /// and clears it, so it affects only the next opening of this menu.
        /// </summary>
        public static bool next=false;
        /// <summary>
        /// Only written and read inside UnLockLevels.
        /// </summary>
        private int HighestStoryToBeUnlocked;
        public GameObject forwardButton, backwardButton;
        public Text objectiveText;
        public GameObject rewardedVideoButton, notAvalible;
        public bool isQAInApp;



        [HideInInspector] private int selectedLevel;

        /// <summary>
        /// Index into levelPairs of the page now shown; it starts at 0 and only the forward and
        /// backward buttons change it.
        /// </summary>
        private int currentPairOnScreen;
        private void Start()
        {
                 // Runs on every Start of this menu, so the object tagged RemoveAds is hidden each
                 // time the scene opens.
                 GameObject.FindGameObjectWithTag("RemoveAds").SetActive(false);

            // Skips the tap panel and main menu and opens directly on the level list.
            if (next)
            {
                tapPanel.SetActive(false);
                MM.SetActive(false);
                levelSelection.SetActive(true);
                next = false;
            }

            // MAX_MISSIONS, 9, is the last level index, so there is nothing left for a video to
            // unlock.
            if (PlayerPrefs.GetInt(GameConstants.LevelNoPref) == GameConstants.MAX_MISSIONS)
            {
                rewardedVideoButton.SetActive(false);
            }
        }
        //---------------------------Rate Button-------------------//
        public void RateUs()
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + GameConstants.PACKAGE_NAME + "&hl=en");

        }
        public void SelectLevel(int LevelButtonNo)
        {
        }

        public void PressLevel(int levelNo)
        {
            // Kept in a static so that GotoObjectiveScreen and PlayBtnPressed later read whichever
            // level was pressed last.
            GameConstants.LEVELNO = levelNo;
            // Leaves exactly one highlight on, the one at levelNo; a levelNo outside the array
            // turns every highlight off.
            for (int x = 0; x < selectedAnim.Length; x++)
            {
                if (x == levelNo)
                    selectedAnim[x].SetActive(true);
                else
                    selectedAnim[x].SetActive(false);
            }
        }

        //---------------------------Show Credits---------------//
        public void ShowCredits()
        {
            Handheld.PlayFullScreenMovie("credits.mp4", Color.black,
                       FullScreenMovieControlMode.CancelOnInput);
        }

        //---------------------------Update Function------------//
        private void Update()
        {
            // Checking exitPanel.activeSelf stops the panel from being opened again while it is
            // already showing; Escape does nothing unless the main menu is visible.
            if (Input.GetKeyDown(KeyCode.Escape) && MM.activeSelf && !exitPanel.activeSelf)
            {
                ExitPanelActive();
            }
        }
        //---------------------------More App Button-------------//
        public void MoreAppButtonPress()
        {
            Application.OpenURL("https://itunes.apple.com/us/developer/example-studio/id000000000");
        }
        //---------------------------Bakc To MM Function---------//
        public void BackToMM()
        {
            MM.SetActive(true);
        }
        //---------------------------On Disable-----------------//
        private void OnDisable()
        {
            // Pairs with the subscription in OnEnable, so a video that finishes while this menu is
            // disabled does not call CompleteReward.
            ConsoliAds.onRewardedVideoAdCompletedEvent -= CompleteReward;
        }
        //---------------------------Foward Button-----------//
        public void ForwardButtonPress()
        {
            // Swaps the visible page. For example, from page 0 this shows page 1, hides the
            // forward button and shows the backward one. Hiding the forward button from page 1
            // onward is the only thing keeping the index inside levelPairs.
            levelPairs[currentPairOnScreen].SetActive(false);
            currentPairOnScreen++;
            levelPairs[currentPairOnScreen].SetActive(true);
            if (currentPairOnScreen >= 1)
            {
                forwardButton.SetActive(false);
                backwardButton.SetActive(true);
            }
            else
            {
                forwardButton.SetActive(true);
                backwardButton.SetActive(true);
            }
        }
        //---------------------------Backward Button-----------//
        public void BackwardButtonPress()
        {
            // For example, from page 1 this shows page 0, then hides the backward button and shows
            // the forward one.
            levelPairs[currentPairOnScreen].SetActive(false);
            currentPairOnScreen--;
            levelPairs[currentPairOnScreen].SetActive(true);
            // Landing on page 0 or page 1 hides the backward button; any higher page shows both
            // buttons.
            if (currentPairOnScreen <= 1)
            {
                backwardButton.SetActive(false);
                forwardButton.SetActive(true);
            }
            else
            {
                backwardButton.SetActive(true);
                forwardButton.SetActive(true);
            }
        }
        //---------------------------Exit---------------------------//
        public void ExitPanelActive()
        {
            // Also turns the main menu on, so the exit panel appears over it even when it was
            // opened from another screen.
            exitPanel.SetActive(true);
            MM.SetActive(true);
        }
        //---------------------------Quit App----------------//
        public void QuitYesPress()
        {
            Application.Quit();
        }

        //-----------------------------Objective Scrren-------------------//
        public void GotoObjectiveScreen()
        {            
            // Indices 0 to 9 each have their own objective text; any other value leaves the text
            // from the previous call unchanged.
            switch (GameConstants.LEVELNO)
            {
                case 0:
                    objectiveText.text = "1. Start With Clearing Ground Floor Terrorist.";
                    break;
                case 1:
                    objectiveText.text = "1. Finish off terrorist in Office Section. \n2. Save Civilians";
                    break;
                case 2:
                    objectiveText.text = "1. Terrorist have occupied first floor, Finish them all. \n2. Save Bank Manager";
                    break;
                case 3:
                    objectiveText.text = "1. Kill clowns and clear upper floor and stop them from stealing money from ATM.";
                    break;
                case 4:
                    objectiveText.text = "1. New Suicide Enemies are coming on your way\n2. Eliminate all of them and the Boss.";
                    break;
                case 5:
                    objectiveText.text = "1. Cop! You are terrorist killing machine. Finish what comes in your way. \n 2. Kill the Boss Partner.";
                    break;
                case 6:
                    objectiveText.text = "1. Bombs are placed in the bank, Defuse them all within time.";
                    break;
                case 7:
                    objectiveText.text = "1. Clear Terrorist Clowns from basement area.";
                    break;
                case 8:
                    objectiveText.text = "1. Defense the Vault from incoming Enemies.";
                    break;
                case 9:
                    objectiveText.text = "1. Clown Terrorist are escaping, Finish them for once. \n 2. Kill Austin Big Boss.";
                    break;

                default:
                    break;
            }
          
            // The panel is shown and the level list hidden whatever the level index was.
            objectivePanel.SetActive(true);
            levelSelection.SetActive(false);
        }
        //--------------------------Play Button---------//
        public void PlayBtnPressed() 
        {
              // The loading screen is switched on first, so it is visible while the scene loads in
              // the background.
              Loading.SetActive(true);
            // Level n is chapter n / 5 + 1, stage n % 5 + 1, as the gameplay scene reads it.
            PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER = GameConstants.LEVELNO / 5 + 1;
            PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE = GameConstants.LEVELNO % 5 + 1;
            // The raw index is stored too, next to the derived chapter and stage.
            PrefsHandler.GetInstance().CURRENT_LEVEL_NO = GameConstants.LEVELNO;
            // Loads asynchronously, so this menu keeps running until the gameplay scene is ready.
            SceneManager.LoadSceneAsync("gameplay");
        }
        private void OnEnable()
        {
            // A completed rewarded video unlocks one more level; removed again in OnDisable.
            ConsoliAds.onRewardedVideoAdCompletedEvent += CompleteReward;
            // All locks are turned off first because UnLockLevels only ever turns locks on;
            // without this step, levels unlocked since the last enable would stay locked.
            for (int x = 0; x < lvl_locks.Length; x++)
            {
                lvl_locks[x].SetActive(false);
            }
                Loading.SetActive(false);
            
            UnLockLevels();
        }

        //-----------------------------------reward ad CompleteFunction---//
        public void CompleteReward()
        {
            // Capped at MAX_MISSIONS so a reward never goes past the last level. For example, a
            // pref of 3 becomes 4, and level index 4 becomes playable.
            if (PlayerPrefs.GetInt(GameConstants.LevelNoPref) < GameConstants.MAX_MISSIONS)
            {
                // Save is called right away so the new unlock is written to storage at once.
                PlayerPrefs.SetInt(GameConstants.LevelNoPref,PlayerPrefs.GetInt(GameConstants.LevelNoPref)+1);
                PlayerPrefs.Save();
            }
            // Runs the same clear-then-relock refresh as OnEnable, so the newly unlocked level
            // shows without reopening the menu.
            for (int x = 0; x < lvl_locks.Length; x++)
            {
                lvl_locks[x].SetActive(false);
            }
                notAvalible.SetActive(false);
            Loading.SetActive(false);
            UnLockLevels();
        }
        //-------------------------------remove ads-------//
        public void RemoveAds(string id)
        {
        }
        //-----------------------Restore----//
        public void Restore()
        {
        }
        //------------------------------Unlock Leveels---------//
        private void UnLockLevels()
        {
            // Defaults to 0 when the key is missing, so a new player has only level 0 open;
            // writing the value back creates the key. For example, a stored 2 shows the locks at
            // indices 3 and up.
            HighestStoryToBeUnlocked = PlayerPrefs.GetInt(GameConstants.LevelNoPref, 0);
            PlayerPrefs.SetInt(GameConstants.LevelNoPref, HighestStoryToBeUnlocked);
            for (int y = HighestStoryToBeUnlocked + 1; y < lvl_locks.Length; y++)
            {
                lvl_locks[y].SetActive(true);
            }
        }
        //------------------------------------MainMenu Play-----//
        public void MainMenuPlayPress(GameObject nextPoint) 
        {
            // The first press ever, when no InstantLevel key exists, sets the key and goes
            // straight into gameplay with the current LEVELNO, skipping level selection. Every
            // later press shows nextPoint instead.
            if (!PlayerPrefs.HasKey("InstantLevel"))
            {
                PlayerPrefs.SetInt("InstantLevel",1);
                PlayerPrefs.Save();
                PlayBtnPressed();
                MM.SetActive(false);
            }
            else 
            { 
                nextPoint.SetActive(true);
            }
        }
    }
}
