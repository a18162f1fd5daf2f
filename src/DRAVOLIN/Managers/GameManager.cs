/*
 * Runs the gameplay UI and global start and over flags for a level. Start pauses behind the
 * objective dialog, or starts at once if there is none. StartGame unpauses, shows the minimap and
 * controls, and sets isGameStarted, which lets the Level timer run. The complete and fail paths
 * hide the controls and canvas, wait in scaled time, then fire their UnityEvents. Each frame it
 * also fills a bar while DetectTriggera.bombEnter is set and sets DetectTriggera.TaskUpdate when
 * the bar is full. The static instance is assigned in Start, so it is valid only after that has
 * run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

namespace DRAVOLIN.Managers
{
    public class GameManager : MonoBehaviour
    {
        public static GameManager instance;
        public Image FillImages;
        [Space(10)]
        [Header("Game Dialouges")]
        public GameObject ObjectiveDLG;
        public GameObject MiniMap;

        public GameObject PlayerControls;
        public Text Enemies;
        public Text KilledEnemies;

        public Image FadePanel;
        public int Killcount = 0;

        [Space(10)]
        //Time
        public float WaitBeforeLF;
        public float WaitBeforeLC;

        //Revive
        public bool revived;

        public bool directGameply;

        private AudioSource GamePlaySound;
        private FailReason DefaultFailReason;
        public AudioSource ButtonClickAudioSource;

        public UnityEvent onComplete;
        public UnityEvent onFail;
        public UnityEvent onStart;
        public UnityEvent onRevive;


        public void HideControlls()
        {
            if (PlayerControls != null)
            {
                PlayerControls.SetActive(false);
            }
        }
        public void ShowControlls()
        {
            if (PlayerControls != null)
            {
                PlayerControls.SetActive(true);
            }
        }
        void ClearCanvas()
        {
            if (FadePanel != null)
                FadePanel.gameObject.SetActive(false);

            if (MiniMap != null)
                MiniMap.SetActive(false);
        }

        public void HideObjective()
        {
            // Unpauses and hides the dialog but, unlike StartGame, leaves isGameStarted and the
            // controls unchanged.
            Time.timeScale = 1;
            ObjectiveDLG.SetActive(false);
        }

        public void ActiveFill()
        {
            FillImages.gameObject.SetActive(true);
        }
        // Update is called once per frame
        void Update()
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
            }
            // fillAmount grows by deltaTime each frame, so at timeScale 1 the bar fills in about
            // one second. Once full, bombEnter is cleared, and the next frame resets the bar to 0
            // and hides it.
            if (DetectTriggera.bombEnter == true)
            {
                FillImages.fillAmount += Time.deltaTime;
                if (FillImages.fillAmount >= 1)
                {
                    DetectTriggera.bombEnter = false;
                    DetectTriggera.TaskUpdate = true;

                }
            }
            else if (DetectTriggera.bombEnter == false)
            {

                FillImages.fillAmount = 0;
                FillImages.gameObject.SetActive(false);
            }
        }
        void Start()
        {
            LevelSelectionScript.next = false;
            instance = this;
            revived = false;
            onStart.Invoke();
            GamePlaySound = GetComponent<AudioSource>();

            HideControlls();

            ClearCanvas();

            GameConstants.isGameOver = false;
            GameConstants.isGameStarted = false;

            if (ObjectiveDLG != null)
            {
                // timeScale 0 freezes play, including WaitForSeconds coroutines, until StartGame
                // or HideObjective sets it back to 1.
                Time.timeScale = 0; ObjectiveDLG.SetActive(true);
            }

            else
            {
                StartGame();
            }
        }

        public void TotalEnemies(int value)
        {
            Enemies.text = value.ToString();
            // A count of zero hides the counter's parent panel, a positive count shows it, and a
            // negative count leaves it as it is.
            if (value == 0)
            {
                Enemies.transform.parent.gameObject.SetActive(false);
            }
            else if (value > 0)
            {
                Enemies.transform.parent.gameObject.SetActive(true);
            }
        }

        public void ShowKillCount()
        {
            // Each call adds exactly one kill to the displayed total, and the total is never reset
            // here.
            Killcount++;
            KilledEnemies.text = Killcount.ToString();
        }
        public void StartGame()
        {
            Time.timeScale = 1;
            // Starts the level timer, which runs until game over.
            GameConstants.isGameStarted = true;

            if (MiniMap != null) MiniMap.SetActive(true);

            if (ObjectiveDLG != null)
            {
                ObjectiveDLG.SetActive(false);
            }
            ShowControlls();



        }

        IEnumerator waitCo(float wait)
        {
            yield return new WaitForSeconds(wait);
            Time.timeScale = 0;
        }

        /// <summary>
        /// Controls and canvas hide at once, but onFail fires only after the scaled-time wait, so
        /// it stalls while timeScale is 0.
        /// </summary>
        IEnumerator LevelFailedCo(float wait, FailReason reason)
        {
            HideControlls();
            ClearCanvas();
            yield return new WaitForSeconds(wait);
            onFail.Invoke();
        }


        public void LevelFailReciever(int val)
        {
            // The int is cast to FailReason without range checks. It is kept as the reason for
            // later LevelFailed and DontRevive calls.
            DefaultFailReason = (FailReason)val;
            LevelFailed();
        }

        public void LevelFailed()
        {
            StartCoroutine(LevelFailedCo(WaitBeforeLF, DefaultFailReason));
        }

        public void DontRevive()
        {
            // Setting isGameOver stops the Level countdown. The fail event then fires with no
            // configured wait.
            GameConstants.isGameOver = true;
            StartCoroutine(LevelFailedCo(0.0f, DefaultFailReason));
        }
        IEnumerator LevelCompleteCo(float wait)
        {
            HideControlls();
            ClearCanvas();
            yield return new WaitForSeconds(wait);
            onComplete.Invoke();
        }

        bool executed = false;
        public void LevelCompleted()
        {
            // Every call starts a new coroutine, so repeated calls fire onComplete repeatedly.
            StartCoroutine(LevelCompleteCo(WaitBeforeLC));
        }


    }
}
