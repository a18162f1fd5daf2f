/*
 * Handles the main-menu buttons, most of them playing the AudioSource on the root object before
 * acting. They can quit the app, open the more-apps link, load the ComboSelection scene or close
 * the exit dialog. Enabling the menu hides the exit dialog and the level list. Escape opens the
 * exit dialog unless the combo tutorial is showing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace DRAVOLIN.Managers
{
    public class MainMenuScript : MonoBehaviour
    {
        public GameObject ExitBG,LevelSelection,ComboTut;
        void Start()
        {
        }
        private void OnEnable()
        {
            ExitBG.SetActive(false);
            LevelSelection.SetActive(false);          
        }
        //----------------------------------Exit Button------------------//
        public void Yes_Exit_Button()
        {
            // The root object must carry an AudioSource, since the button handlers here use it for
            // their click sound.
            transform.root.gameObject.GetComponent<AudioSource>().Play();
            Application.Quit();
        }
        //ComboSetting BTn
        public void ComboSettingBtnPress() 
        {
            // Loads synchronously and replaces the current scene.
            SceneManager.LoadScene("ComboSelection");
        }

        public void No_Exit_Button()
        {
            transform.root.gameObject.GetComponent<AudioSource>().Play();
            ExitBG.SetActive(false); 
        }
        //-------------------------More Btn-------------------------------//
        public void MoreApps()
        {
            transform.root.gameObject.GetComponent<AudioSource>().Play();
            Application.OpenURL(GameConstants.MOREAPPS);
        }
        //----------------------------------Play Button ------------------//
       
        public void Play()
        {
            transform.root.gameObject.GetComponent<AudioSource>().Play();
        }
        //---------------------------Update Function------------//
        private void Update()
        {
            // GetKeyUp fires once per release, so holding Escape does not keep re-triggering the
            // dialog.
            if (Input.GetKeyUp(KeyCode.Escape) && !ComboTut.activeSelf)
            {
                ExitBG.SetActive(true); 
            }
        }
    }
}
