/*
 * Coordinates one gameplay scene. It listens for the level complete and level fail events,
 * switches among the pause, complete, fail and revive panels, and pauses by setting time scale to
 * 0 and disabling audio sources. At level end it also runs ads, analytics and PlayerPrefs writes.
 * A fail first offers a revive when RewardedVideoManger has a video ready. The fail panel, sound
 * and ads run only when the player declines. A finished ad reaches VideoReward through
 * RewardedVideoManger, and VideoReward restores the player. StopAllAudio and ResumeAllAudio share
 * the stored allAudioSources. The static instance is assigned in Start, not Awake.
 */
using UnityEngine;
using Invector.CharacterController;
using DalbeNix;
using UnityEngine.SceneManagement;
using DRAVOLIN.Managers;

namespace DalbeNix
{
    [DevClassHeader("Game Play Manager", true, "icon_v2")]
    public class GamePlayManager : GamePlayHandler
    {
        bool levelResult;
        /// <summary>
        /// Toggled by Paused, so one button both pauses and resumes.
        /// </summary>
        internal bool paused;
        /// <summary>
        /// Assigned in InitializeGamePlayItems during Start. RewardedVideoManger.CompleteReward
        /// calls VideoReward through it.
        /// </summary>
        public static GamePlayManager instance;
        /// <summary>
        /// Starts empty, so ResumeAllAudio before any pause enables nothing.
        /// </summary>
        AudioSource[] allAudioSources = new AudioSource[0];


        private void OnEnable()
        {
            // PlayerHealthHandler sends OnLevelFail. OnDisable removes both listeners, so a
            // disabled or destroyed manager isn't called.
            EventHandler.OnLevelComplete.AddListener(this.LevelComplete);
            EventHandler.OnLevelFail.AddListener(this.LevelFail);
        }

        private void OnDisable()
        {
            EventHandler.OnLevelComplete.RemoveListener(this.LevelComplete);
            EventHandler.OnLevelFail.RemoveListener(this.LevelFail);
        }

        void Awake()
        {
            // Time.timeScale is global and survives scene loads. Without this reset, a scene
            // entered after a pause or stopTimeOnDeath would start frozen.
            Time.timeScale = 1;
        }

        // Use this for initialization
        void Start()
        {
            // Uses the same rewarded video index, 2, that RewardedVideoManger checks and shows.
            ConsoliAds.Instance.LoadRewarded(2);
            InitializeGamePlayItems();
        }


        private void InitializeGamePlayItems()
        {
            instance = this;
            if (AdsAnalyticsManager.instance)
            {
                AdsAnalyticsManager.instance.LoadGamePlayAds();
                AdsAnalyticsManager.instance.SubmitLevelStartAnalyticEvent();
            }
        }

        #region Audio

        void StopAllAudio()
        {
            Debug.Log("Mute Audio");
            // Disables every enabled AudioSource in the scene rather than pausing them, and keeps
            // them so that ResumeAllAudio enables only those, not any that were off before.
            allAudioSources = System.Array.FindAll(FindObjectsOfType<AudioSource>(), audio => audio.enabled);
            foreach (AudioSource audio in allAudioSources)
            {
                audio.enabled = false;
            }
        }

        void ResumeAllAudio()
        {
            Debug.Log("Un mute Audio");
            foreach (AudioSource audio in allAudioSources)
            {
                audio.enabled = true;
            }
        }
        #endregion Audio

        #region Get Panels
        /// <summary>
        /// All three end panels are hidden first and the chosen one is shown last. So only one is
        /// visible, even when the chosen one is among the three.
        /// </summary>
        public void EnableGamePlayPanel(GameObject panelToActive)
        {
            pausePanel.SetActive(false);
            levelCompletePanel.SetActive(false);
            levelFailPanel.SetActive(false);
            panelToActive.SetActive(true);
        }

        public void EnableDisableGameObject(GameObject objectToChange, bool state)
        {
            objectToChange.SetActive(state);
        }
        #endregion Get Panels
        internal void StartGame()
        {
            SpawnPlayer();
        }
        private void SpawnPlayer()
        {
            EventHandler.OnPlayerSpawn.Send();
        }
        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.I))
            {
                LevelFail();
            }
        }

        #region Game Play Button Functions
        public void Paused()
        {
            paused = !paused;
            if (paused)
            {
                OnPaused();
            }
            else
            {
                OnResumed();
            }
        }

        /// <summary>
        /// The pause event and the audio shutdown happen before time stops. OnResumed restores time
        /// before it sends the resume event.
        /// </summary>
        private void OnPaused()
        {
            PlayButtonSFX();
            EnableGamePlayPanel(pausePanel);
            StopAllAudio();
            EventHandler.OnGamePaused.Send();
            Time.timeScale = 0;
        }
        private void OnResumed()
        {
            PlayButtonSFX();
            EnableDisableGameObject(pausePanel, false);
            Time.timeScale = 1;
            EventHandler.OnGameResume.Send();
            ResumeAllAudio();
        }

        /// <summary>
        /// OnResumed restores time scale and the stored audio before the reload even when the game
        /// isn't paused. Pause-screen ads and analytics run only when isFromPause is true.
        /// </summary>
        public void RestartGame(bool isFromPause)
        {
            PlayButtonSFX();
            RestartStoreEvents(isFromPause);
            OnResumed();
            SceneManager.LoadScene("GamePlayScene");

        }
        private void RestartStoreEvents(bool isFromPause)
        {
            if (isFromPause)
            {
                AdsAnalyticsManager.instance.ShowPauseScreenAds();
                AdsAnalyticsManager.instance.SubmitPauseRestartAnalyticEvent();
            }

        }

        public void OpenMainMenuScene(bool isFromPause)
        {
            PlayButtonSFX();
            ToMainMenuStoreEvents(isFromPause);
            // Enables again the audio a pause turned off; the menu's MainMenuManager restores time.
            ResumeAllAudio();
            SceneManager.LoadScene("MainMenuScene");
        }
        private void ToMainMenuStoreEvents(bool isFromPause)
        {
            if (isFromPause)
            {
                AdsAnalyticsManager.instance.ShowPauseScreenAds();
                AdsAnalyticsManager.instance.SubmitPauseHomeAnalyticEvent();
            }

        }
        public void OpenNextLevel()
        {
            PlayButtonSFX();
            // Sets GameConstants.TO_NEXT_LEVEL and loads the main menu scene instead of loading a
            // level directly.
            GameConstants.TO_NEXT_LEVEL = true;
            SceneManager.LoadScene("MainMenuScene");
        }

        public void OpenRateUsLink()
        {
            PlayButtonSFX();
            // With IS_RATED at 1, UIChangesOnLevelComplete no longer shows the rating prompt.
            PrefsHandler.GetInstance().IS_RATED = 1;
            Application.OpenURL(AdsAnalyticsManager.instance.GetRateLink());
            CloseRateUsPanel();
        }
        public void CloseRateUsPanel()
        {
            PlayButtonSFX();
            EnableGamePlayPanel(levelCompletePanel);
        }
        #endregion

        #region Level End Function
        public void SubmitFeedback()
        {
            // Calls AdsAnalyticsManager's SendEmail, not the SendEmail in this class.
            AdsAnalyticsManager.instance.SendEmail();
            CloseRateUsPanel();
        }
        /// <summary>
        /// A revive is offered only while RewardedVideoManger reports a video that is available and
        /// not yet shown this scene. Otherwise the fail runs at once.
        /// </summary>
        public void LevelFail()
        {
            if (RewardedVideoManger.instance.IsLoaded())
            {
                OpenRevivePanel();
            }
            else
            {
                LevelFailActivities();
            }
        }
        private void LevelFailActivities()
        {
            UIChangesOnLevelFail();
            PlayLevelCompleteOrFailSFX(SoundsEnum.LevelFail.ToString());
            AdsAnalyticsManager.instance.ShowLevelCompleteFailAds();
            AdsAnalyticsManager.instance.SubmitLevelFailAnalyticEvent();
        }
        private void UIChangesOnLevelFail()
        {
            // A fail resets the completion counter, so the prompt needs two wins in a row.
            // Complete, complete shows it. Complete, fail, complete leaves the counter at 1.
            PrefsHandler.GetInstance().RATE_US_COUNTER = 0;
            EnableGamePlayPanel(levelFailPanel);
        }

        public void LevelComplete()
        {
            LevelCompleteActivities();
        }
        private void LevelCompleteActivities()
        {
            UIChangesOnLevelComplete();
            PlayLevelCompleteOrFailSFX(SoundsEnum.LevelComplete.ToString());
            SetPrefsAfterLevelComplete();
            AdsAnalyticsManager.instance.ShowLevelCompleteFailAds();
            AdsAnalyticsManager.instance.SubmitLevelCompleteAnalyticEvent();
        }
        private void UIChangesOnLevelComplete()
        {
            // The prompt opens only when the counter is exactly 2. Past 2 it never matches again
            // until a fail resets the counter to 0.
            PrefsHandler.GetInstance().RATE_US_COUNTER++;
            {
               
                if (PrefsHandler.GetInstance().RATE_US_COUNTER == 2 && PrefsHandler.GetInstance().IS_RATED == 0)
                {
                    EnjoyingGame.SetActive(true);
                    Debug.LogError("rate us");
                }
            }
            // Hides the next button from the last level, MAX_MISSIONS, onward.
            if (PrefsHandler.GetInstance().CURRENT_LEVEL_NO >= GameConstants.MAX_MISSIONS)
            {
                EnableDisableGameObject(nextButton.gameObject, false);
            }
            EnableGamePlayPanel(levelCompletePanel);
        }
        private void SetPrefsAfterLevelComplete()
        {
            // Sets every key listed in GameConstants.prefNames to 1.
            for (int i = 0; i < GameConstants.prefNames.Count; i++)
            {
                PlayerPrefs.SetInt(GameConstants.prefNames[i], 1);
            }
        }
        #endregion Level End

        #region Audio
        private void PlayButtonSFX()
        {
            if (SoundManager.instance)
            {
                SoundManager.instance.PlaySound(SoundsEnum.Button.ToString(), true);
            }
        }

        public void PlayHurtSound()
        {

        }

        public void PlaySound(string soundName)
        {

        }

        public void PlayCheckPointSound()
        {

        }

        public void PlayDeathSound()
        {
            if (SoundManager.instance)
            {
                SoundManager.instance.PlaySound(SoundsEnum.Death.ToString(), true);
            }
        }

        /// <summary>
        /// Level end swaps the background track instead of playing a one-shot effect.
        /// </summary>
        void PlayLevelCompleteOrFailSFX(string soundName)
        {
            if (SoundManager.instance)
            {
                SoundManager.instance.ChangeBackGroundSound(soundName);
            }
        }
        #endregion Audio

        public void PlayerRevive()
        {
            // The 200 is overwritten by maxHealth on the next line. Rebind resets the animator out
            // of its death state, the health bars refill, and time scale goes back to 1.
            FindObjectOfType<vThirdPersonController>().currentHealth = 200;
            FindObjectOfType<vThirdPersonController>().currentHealth = FindObjectOfType<vThirdPersonController>().maxHealth;
            vThirdPersonController.instance.triggerDieBehaviour = false;
            vThirdPersonController.instance.isDead = false;
            FindObjectOfType<vThirdPersonController>().GetComponent<Animator>().Rebind();
            PlayerHealthHandler.instance.ReviveHealth();
            Time.timeScale = 1;
        }

        #region Email
        /// <summary>
        /// Opens the device mail client with a fixed subject and a body that includes the device
        /// model and OS.
        /// </summary>
        public void SendEmail()
        {

            string email = "feedback@dev-games.example";
            string subject = MyEscapeURL("FEEDBACK/SUGGESTION/Police Dog Hero Crime City Cop K9 Dog Simulator 3D");
            string body = MyEscapeURL("Please Enter your message here\n\n\n\n________\n\nPlease Do Not Modify This\n\nModel: " + SystemInfo.deviceModel + "\n\nOS: " + SystemInfo.operatingSystem + "\n\n________");
            Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
        }
        string MyEscapeURL(string url)
        {
            return WWW.EscapeURL(url).Replace("+", "%20");
        }
        #endregion
        #region Rating

        // Rating flow, on GamePlayHandler's EnjoyingGame, Mail and RateUs: EnjoyingGame leads to
        // RateUs on yes and to Mail on no.

        public void MailYEs()
        {
            SendEmail();

            // Sends the feedback mail, then closes the mail prompt.
            Mail.SetActive(false);
        }
        public void MailNo()
        {
            Mail.SetActive(false);

        }
        public void EnjoyingYEs()
        {
            EnjoyingGame.SetActive(false);
            RateUs.SetActive(true);
        }
        public void EnjoyingNo()
        {
            EnjoyingGame.SetActive(false);
            Mail.SetActive(true);
            Debug.Log("");
        }
        public void RateUsYEs()
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.spy.detective.dog.simulator.game");
            // Marks the game as rated, as OpenRateUsLink does, so the prompt no longer appears.
            PrefsHandler.GetInstance().IS_RATED = 1;
            RateUs.SetActive(false);

        }
        public void RateUsLater()
        {
            // Leaves IS_RATED at 0, but the counter is already past 2. The prompt returns only
            // after a fail and then two more wins.
            RateUs.SetActive(false);

        }
        #endregion Rating

        /// <summary>
        /// Only shows the panel. The fail UI and ads wait until CloseRevivePanel.
        /// </summary>
        public void OpenRevivePanel()
        {
            revivePanel.SetActive(true);

        }
        public void VideoReward()
        {
            revivePanel.SetActive(false);
            // Re-enables the audio sources stored by the most recent StopAllAudio.
            ResumeAllAudio();
            PlayerRevive();

        }

        /// <summary>
        /// Declining the revive runs the deferred fail work, then re-enables the stored audio.
        /// </summary>
        public void CloseRevivePanel()
        {
            revivePanel.SetActive(false);
            PlayButtonSFX();
            LevelFailActivities();
            ResumeAllAudio();
        }
    }
}
