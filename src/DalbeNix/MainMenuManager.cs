/*
 * Runs the main menu as a state machine over the inherited menuState. Each navigation method sets
 * the state and shows one panel through EnableMenuPanel, which hides the other listed panels
 * first. Escape, which Unity also raises for the Android back button, calls BackGame to step back
 * one level. LoadScene starts an async load of the gameplay scene, and Update copies its progress
 * into the loading bar each frame. The remaining button handlers pass work on to
 * AdsAnalyticsManager, IAPPlugin and SoundManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DRAVOLIN.Managers;

namespace DalbeNix
{
    [DevClassHeader("Main Menu Manager", true, "icon_v2")]
    public class MainMenuManager : MainMenuHandler
    {
        public static MainMenuManager instance;
        /// <summary>
        /// Null until LoadScene runs. Update polls it only while it is set.
        /// </summary>
        AsyncOperation asyncOperation;

        int playerIndex;
        int startIndex;
        int endIndex = 2;       

        void Awake()
        {
            // Restores normal speed in case an earlier scene left the time scale at 0, which would
            // freeze time-based menu animation.
            Time.timeScale = 1;
            MakeSingleton();
        }

        /// <summary>
        /// This version does not call DontDestroyOnLoad, so the instance lasts only as long as the
        /// menu scene.
        /// </summary>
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

            name= "[MANAGER]- MAIN_MENU_MANAGER";
        }

        void Start()
        {
            InitMenuItems();
        }

        void Update()
        {
            if (asyncOperation != null)
            {
                if (!asyncOperation.isDone)
                {
                    // Progress runs from 0 toward 1. After isDone the bar is no longer updated.
                    loadingFillImageBar.fillAmount = asyncOperation.progress;

                }
            }


            if (Input.GetKeyDown(KeyCode.Escape))
            {
                BackGame();
            }
        }        

        //Load GamePlayScene
        public void LoadScene()
        {
            // The Loading state matches no case in BackGame, so Escape does nothing while the
            // scene loads.
            menuState = MenuState.Loading;
            sideButtonsPanel.SetActive(false);
            EnableMenuPanel(loadingPanel);           
            // The scene is loaded by name, so "GamePlayScene" must be in the build's scene list.
            asyncOperation = SceneManager.LoadSceneAsync("GamePlayScene");

        }   

        //Show the stage selection UI
        public void OpenStoryPanel()
        {
            // From the detail or weapon screens this reopens that screen instead of the story
            // panel. States not listed here, such as Loading, do nothing.
            if (menuState == MenuState.StageSelection)
            {
                EnableMenuPanel(storyPanel);
            }
            else if (menuState == MenuState.MainMenu)
            {
                menuState = MenuState.StageSelection;
                EnableMenuPanel(storyPanel);
                sideButtonsPanel.SetActive(true);
            }           
            else if(menuState == MenuState.StageDetail)
            {
                // Passing false opens the stage panel without showing an ad.
                OpenStagePanel(false);
            }
            else if(menuState == MenuState.WeaponSelection)
            {
                OpenWeaponSectionPanel();
            }
        }       

        //Show the store UI
        public void OpenStorePanel()
        {            
            EnableMenuPanel(storePanel);
            PlayButtonSFX();
        }

        //Show the stages of the chapter
        public void OpenStagePanel(bool showAd)
        {
            // Sets StageDetail, so a later BackGame returns to stage selection.
            menuState = MenuState.StageDetail;
            EnableMenuPanel(stagePanel);
            PlayButtonSFX();
            if(showAd)
            AdsAnalyticsManager.instance.ShowMainMenuAds();
        }

        //Show the weapon selection UI
        public void OpenWeaponSectionPanel()
        {
            menuState = MenuState.WeaponSelection;
            EnableMenuPanel(weaponSelectionPanel);
            PlayButtonSFX();
        }
        //Show the weapon detail UI
        public void OpenWeaponDetailPanel()
        {
            EnableMenuPanel(weaponDetailPanel);
            PlayButtonSFX();
        }
        //Show the Weapon selection
        public void OpenWeaponsPanel()
        {
            EnableMenuPanel(weaponsPanel);
            // weaponsPanel holds two views as children 0 and 1. The children are toggled after
            // EnableMenuPanel, so switching tabs still works when that call returns early because
            // the panel is already open.
            weaponsPanel.transform.GetChild(0).gameObject.SetActive(false);
            weaponsPanel.transform.GetChild(1).gameObject.SetActive(true);
            PlayButtonSFX();
        }
        //Show the Boosts panel
        public void OpenBoostsPanel()
        {
            // Boosts reuse weaponsPanel and show child 0 instead of child 1.
            EnableMenuPanel(weaponsPanel);
            weaponsPanel.transform.GetChild(1).gameObject.SetActive(false);
            weaponsPanel.transform.GetChild(0).gameObject.SetActive(true);
            PlayButtonSFX();
        }

        //Show the Currency panel
        public void OpenCurrencyPanel()
        {
            // Activated directly rather than through EnableMenuPanel, so it opens over the current
            // panel.
            currencyPanel.SetActive(true);
            PlayButtonSFX();
        }

        //Hide the Currency panel
        public void CloseCurrencyPanel()
        {
            currencyPanel.SetActive(false);
            PlayButtonSFX();
        }

        //Show the Setting panel
        public void OpenSettingsPanel()
        {
            // Toggles the panel. settingsPanel is not in EnableMenuPanel's list, so it stays open
            // when other panels switch.
            if (settingsPanel.activeInHierarchy)
            {
                CloseSettingPanel();
                return;
            }

            settingsPanel.SetActive(true);
        }
        
        //Close Setting Panel
        void CloseSettingPanel()
        {
            settingsPanel.SetActive(false);
        }

        //Load the main menu items
        private void InitMenuItems()
        {
            // Sets instance to this component again in Start, whatever MakeSingleton decided in
            // Awake.
            instance = this;

            // A stored RemoveAds value of 1 hides the purchase button.
            if(PlayerPrefs.GetInt("RemoveAds")==1)
            {
                removeAdsButton.gameObject.SetActive(false);
            }

            // Both branches open the main menu. The second also clears TO_NEXT_LEVEL.
            if(GameConstants.TO_NEXT_LEVEL == false)
            {
                OpenMainMenuPanel();
            }
            else
            {
                GameConstants.TO_NEXT_LEVEL = false;
                OpenMainMenuPanel();
            }
        }

        public void HideRemoveads()
        {
            removeAdsButton.gameObject.SetActive(false);
        }

        //Show main manu panel
        public void OpenMainMenuPanel()
        {
            EnableMenuPanel(MainMenu);
            sideButtonsPanel.SetActive(false);
        }

        //Enable the UI
        public void EnableMenuPanel(GameObject panelToActive)
        {
            // Returning early leaves overlays open. For example, the currency panel stays visible
            // when MainMenu is already active. sideButtonsPanel and settingsPanel are not hidden
            // here.
            if (panelToActive.activeInHierarchy)
            { return; }
            else
            {                           
                storePanel.SetActive(false);               
                storyPanel.SetActive(false);                
                stagePanel.SetActive(false);
                weaponsPanel.SetActive(false);
                boostsPanel.SetActive(false);
                weaponDetailPanel.SetActive(false);
                weaponSelectionPanel.SetActive(false);
                loadingPanel.SetActive(false);
                gameExitPanel.SetActive(false);
                currencyPanel.SetActive(false);
                MainMenu.SetActive(false);                
                panelToActive.SetActive(true);
            }
        }

        //Go one step back in menu navigation
        public void BackGame()
        {
            // StageSelection goes back to MainMenu, and StageDetail goes back to StageSelection.
            // WeaponSelection goes to the stage panel, where OpenStagePanel sets StageDetail. In
            // MainMenu the quit dialog is toggled, with an ad shown only when the dialog opens.
            switch (menuState)
            {
                case MenuState.StageSelection:
                    menuState = MenuState.MainMenu;
                    OpenMainMenuPanel();
                    break;
                case MenuState.MainMenu:
                    if (!gameExitPanel.activeSelf)
                    {
                        ShowOrHideQuitDialog(true);
                        AdsAnalyticsManager.instance.ShowMainMenuAds();
                    }
                    else
                        ShowOrHideQuitDialog(false);
                    break;
                case MenuState.StageDetail:
                    // The state is set before OpenStoryPanel runs, so that method takes its
                    // StageSelection branch.
                    menuState = MenuState.StageSelection;
                    OpenStoryPanel();
                    break;
                case MenuState.WeaponSelection:
                    OpenStagePanel(false);
                    break;               
                default:
                    break;
            }
        }

        //Show or hide the quit dialog
        private void ShowOrHideQuitDialog(bool changeState)
        {
            gameExitPanel.SetActive(changeState);
        }

        //Quit Application
        public void QuitApplication()
        {
            Application.Quit();
        }

       
        //Open the more apps link
        public void OpenMoreAppsLink()
        {
            // Needs AdsAnalyticsManager.instance to be set. Otherwise this throws.
            Application.OpenURL(AdsAnalyticsManager.instance.GetMoreAppsLink());
        }
        
        //Restore Purchases
        public void RestorePurchases()
        {
            IAPPlugin.RestorePurchases();
        }

        //Buy Product
        public void BuyItem()
        {
            // Buys the product whose key is removeAdsInAppKey.
            IAPPlugin.BuyProduct(AdsAnalyticsManager.instance.removeAdsInAppKey);
        }

        public void PlayButtonSFX()
        {
            // A Unity object counts as false when it is null or destroyed, so the sound is skipped
            // without a live SoundManager.
            if (SoundManager.instance)
            { SoundManager.instance.PlaySound(SoundsEnum.Button.ToString(), true); }
        }
    
    }
}
