/*
 * Holds the main menu's current state and references to its panels, its ad, restore and more-games
 * buttons and the loading bar image, all assigned in the inspector. No method is declared, so
 * nothing here switches panels from the state or fills the bar.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalbeNix
{
    public class MainMenuHandler : DevMonoBehaviour
    {
        public enum MenuState
        {
            MainMenu,
            StageSelection,
            StageDetail,
            WeaponSelection,
            CharaccterSelection,
            CharacterLocked,
            Loading,
            Exit
        }

        [DevEditorToolbar("UI Panels")]
        public MenuState menuState;
        public GameObject MainMenu;
        public GameObject storyPanel;
        public GameObject stagePanel;
        public GameObject storePanel;
        public GameObject weaponSelectionPanel;
        public GameObject weaponsPanel;
        public GameObject boostsPanel;
        public GameObject weaponDetailPanel;
        public GameObject loadingPanel;
        public GameObject sideButtonsPanel;
        public GameObject currencyPanel;
        public GameObject gameExitPanel;
        public GameObject settingsPanel;

        [Header("----- UI Buttons")]
        [DevEditorToolbar("Other UI")]
        public Button removeAdsButton;      
        public Button restoreButton;
        public Button moreGamesButton;

        [Header("----- UI Images")]
        public Image loadingFillImageBar;
    }
}
