/*
 * Shows the active level's heading on a panel when the scene starts. It sends OnGamePaused at that
 * point, and LoadLevel sends OnGameResume when the player closes the panel. AnimateText can type
 * an array of lines into a text one character at a time.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace DalbeNix
{
    [DevClassHeader("OBJECTIVE MANAGER", true, "icon_v2")]
    public class ObjectiveManager : DevMonoBehaviour
    {
        /// <summary>
        /// Script Control The Panel To Show Mission In Open World And Update In Current Mission Using Button 
        /// </summary>
        bool done;
        char str;
       
        public TextMeshProUGUI objectiveDetailText;
        /// <summary>
        /// Nothing in this class reads this value.
        /// </summary>
        public float waitToShowObjective = 0.0f;

        private int index, counter;
        private void Start()
        {
            InitializeObjective();
            EventHandler.OnGamePaused.Send();
        }

        public void LoadLevel()
        {
            if (SoundManager.instance)
            {
                SoundManager.instance.PlaySound(SoundsEnum.Button.ToString(), true);
            }
            this.gameObject.SetActive(false);
            EventHandler.OnGameResume.Send();
        }
        private void InitializeObjective()
        {
            // If the levels handler or its active level is missing, the exception is logged in red
            // and the text stays empty, because it was cleared first.
            try
            {
                objectiveDetailText.text = string.Empty;
                objectiveDetailText.text = LevelsHandler.levelHandlerInstance.activeLevel.levelHeading;
            }
            catch (System.Exception e)
            {
                Debug.Log("<color=red> ObjectiveManager :> InitializeObjective() : " + e.Message + "</color>");
            }

        }

        private void ShowObjectives()
        {
        }

        #region Text Appe
        /// <summary>
        /// Each character is appended after a 0.06 second wait, so "Go" takes 0.12 seconds before
        /// its newline. The next line then starts in a new coroutine, indexed by the field index
        /// rather than _index. After the last line, counter goes up, and 1.5 seconds later index
        /// returns to 0 and done becomes true. The caller must pass strComplete.
        /// </summary>
        private IEnumerator AnimateText(int _index, TextMeshProUGUI _text, string[] strComplete = null)
        {
            if (_index < strComplete.Length)
            {
                string tempStr = strComplete[_index];
                for (int i = 0; i < tempStr.Length; i++)
                {
                    str = tempStr[i];
                    _text.text += str;
                    yield return new WaitForSeconds(0.06f);
                }
                str = '\n';
                _text.text += str;
                index++;
                StartCoroutine(AnimateText(index, _text, strComplete));
            }
            else
            {
                counter++;
                yield return new WaitForSeconds(0.5f);
                index = 0;
                yield return new WaitForSeconds(1f);
                done = true;
                yield return null;
            }
        }

        #endregion Text Appe
    }
}
