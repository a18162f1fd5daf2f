/*
 * Holds global static game state that any script reads or writes directly: level and mission
 * flags, rage and safe-zone switches, body-part names and store addresses. Only the cash value is
 * mirrored to PlayerPrefs, through GAME_CASH. All other fields live in memory only and reset to
 * their initial values when the app restarts.
 */
using System.Collections.Generic;
using UnityEngine;
namespace DRAVOLIN.Managers
{

    public class GameConstants : MonoBehaviour
    {

        public static string LevelNoPref = "MaxLevelPref";
        public static string DemoPref = "DemoMission";
        public static int LevelReward = 0;
        public static int LEVELNO;

        public static string CashPref = "gamecash";

        public static int currentCash = 1000000;

        public static int GAME_CASH
        {
            get
            {

                // Each get re-reads storage. If nothing is stored yet, the current in-memory value
                // is the default, which is 1000000 at first launch. The result is then cached back
                // into currentCash.
                currentCash = PlayerPrefs.GetInt(CashPref, currentCash);

                return currentCash;
            }
            set
            {
                // A set updates the cache and writes the PlayerPrefs key at once, so the next get
                // returns the same value.
                currentCash = value;
                PlayerPrefs.SetInt(CashPref, currentCash);
            }
        }

        public static int MAX_MISSIONS = 9;
        public static float RageVal = 0;
        public static bool RageMode = false;
        public static bool isGameOver;
        public static bool isGameStarted;
        public static bool Restrating = false;

        public static bool DemoMissionPlaying = false;

        public static bool TO_NEXT_LEVEL;
        public static bool IN_SAFE_ZONE;
        /// <summary>
        /// PlayerPrefs keys set to 1 when a level is completed.
        /// </summary>
        public static List<string> prefNames = new List<string>();

        //BodyParts
        public static string UpperBody = "UpperBody";
        public static string Head = "Head";
        public static string LowerBody = "LowerBody";

        public static string PACKAGE_NAME = "com.example.app";
        public static string RATEUS = "https://play.google.com/store/apps/details?id=com.example.otherapp&hl=en";
        public static string MOREAPPS = "market://search?q=pub:Example+Studio";
    }

}
