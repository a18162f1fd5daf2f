/*
 * Drives the chapter selection screen. Start loads chapter 1 from GameDataManager, shows its name
 * and number, and enables each stage button from its stageUnlocked flag. ScrollViewValue swaps
 * between chapters 1 and 2 as the horizontal scroll crosses the middle, reloading the same fields.
 * OpenChapterStage stores the chosen chapter, stage and a flat level number in PrefsHandler, then
 * asks MainMenuManager to open the stage panel.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;
using UnityEngine.UI;
using DRAVOLIN.Managers;

namespace DalbeNix {
    [DevClassHeader("Story Manager", true, "icon_v2")]
    public class StoryManager : DevMonoBehaviour {
        #region UI FIELDS
        [DevEditorToolbar("Objectives UI")]
        [Header("----- Chapter UI -----")]
        public TextMeshProUGUI chapterNoText;
        public TextMeshProUGUI chapterNameText;
        [Header("----- Objective 1 -----")]
        public TextMeshProUGUI chapterObjective1HeadingText;
        public TextMeshProUGUI chapterObjective1ProgressText;
        public Image chapterObjective1ProgressBar;
        [Header("----- Objective 2 -----")]
        public TextMeshProUGUI chapterObjective2HeadingText;
        public TextMeshProUGUI chapterObjective2ProgressText;
        public Image chapterObjective2ProgressBar;
        [Header("----- Objective 3 -----")]
        public TextMeshProUGUI chapterObjective3HeadingText;
        public TextMeshProUGUI chapterObjective3ProgressText;
        public Image chapterObjective3ProgressBar;
        [Header("----- Chapter 1 Stages -----")]
        public List<GameObject> chapter1StagesImages;
        [Header("----- Chapter 2 Stages -----")]
        public List<GameObject> chapter2StagesImages;
        #endregion

        #region VARIABLES
        public static StoryManager instance;
        private Chapter currentChapter;
        /// <summary>
        /// Starts at 1, so the screen always opens on chapter 1; only ScrollViewValue changes it.
        /// </summary>
        private int currentChapterID = 1;
        #endregion

        #region NATIVE METHODS
        public void Awake() {
            MakeSingleton();
        }

        // Use this for initialization
        void Start() {
            LoadChaptersData();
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

        void LoadChaptersData() {
            currentChapter = GameDataManager.instance.GetChapterByID(currentChapterID);
            chapterNameText.text = currentChapter.chapterName;
            chapterNoText.text = "Chapter " + currentChapter.chapterID;
            SetStages();
        }

        /// <summary>
        /// Stage i of the chapter drives entry i of that chapter's image list, so each list needs
        /// at least as many entries as the chapter has stages. Only chapters 1 and 2 have lists;
        /// any other id leaves the buttons untouched.
        /// </summary>
        void SetStages() {
            //Chapter One
            if(currentChapterID == 1) {
                for(int i = 0; i < currentChapter.chapterStages.Count; i++) {
                    if(currentChapter.chapterStages[i].stageUnlocked == true) {
                        chapter1StagesImages[i].GetComponent<Button>().interactable = true;
                        // Each image's first child is shown for unlocked stages and hidden for
                        // locked ones, alongside the button's interactable state.
                        chapter1StagesImages[i].transform.GetChild(0).gameObject.SetActive(true);
                    } else {
                        chapter1StagesImages[i].GetComponent<Button>().interactable = false;
                        chapter1StagesImages[i].transform.GetChild(0).gameObject.SetActive(false);
                    }
                }
            } else if(currentChapterID == 2) {
                for(int i = 0; i < currentChapter.chapterStages.Count; i++) {
                    if(currentChapter.chapterStages[i].stageUnlocked == true) {
                        chapter2StagesImages[i].GetComponent<Button>().interactable = true;
                        chapter2StagesImages[i].transform.GetChild(0).gameObject.SetActive(true);
                    } else {
                        chapter2StagesImages[i].GetComponent<Button>().interactable = false;
                        chapter2StagesImages[i].transform.GetChild(0).gameObject.SetActive(false);
                    }
                }
            }
        }

        public void ScrollViewValue(Vector2 scrollPosition) {
            // The chapter test makes each crossing reload only once: at x = 0.7 on chapter 1 it
            // switches to 2, and later values above 0.5 do nothing. A value of exactly 0.5 never
            // switches.
            if (scrollPosition.x > 0.5f && currentChapterID == 1) {
                currentChapterID = 2;
                LoadChaptersData();
                Debug.Log("Scroll To Chapter:" + currentChapterID);
            } else if (scrollPosition.x < 0.5f && currentChapterID == 2) {
                currentChapterID = 1;
                LoadChaptersData();
                Debug.Log("Scroll To Chapter:" + currentChapterID);
            }
        }

        public void OpenChapterStage(int stageID) {
            PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER = currentChapterID;
            PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE = stageID;
            // Zero-based flat level number, assuming five stages per chapter, also written to
            // GameConstants.LEVELNO: chapter 2, stage 3 gives (2 - 1) * 5 + 3 - 1 = 7.
            PrefsHandler.GetInstance().CURRENT_LEVEL_NO = GameConstants.LEVELNO = (currentChapterID - 1) * 5 + stageID - 1;
            // The prefs are written before the panel opens, so anything that reads them when the
            // panel is enabled sees the new stage.
            MainMenuManager.instance.OpenStagePanel(true);
        }
        #endregion
    }
}
