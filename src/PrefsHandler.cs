/*
 * Gives one shared object whose properties read and write saved progress and settings in
 * PlayerPrefs under fixed keys. Every getter returns 0 when its key is missing, and each write
 * saves at once. Two setters differ: the unlocked count only grows and the score adds to what is
 * stored.
 */
using DalbeNix;
using UnityEngine;

public class PrefsHandler
{
    private static PrefsHandler _instance;

    private string _currentLevelNoPrefKey = "CurrentLevelNo";
    private string _currentPlayerIndexPrefKey = "CurrentPlayerIndex";
    private string _levelsUnlockedPrefKey = "UnlockLevelsCount";

    string _rateUsPrefsKey = "RateUs";
    string _rateUsCounterPrefsKey = "RateUsCounter";
    string _playerScore = "PlayerCurrentScore";

    public string _tutorialLevelPlayed = "TutorialLevelPlayed";

    public string _currentPlayingChapter = "PlayingChapter";

    public string _currentPlayingStage = "PlayingStage";

    /// <summary>
    /// Created on first call and reused afterwards; the object holds only key strings, so all state
    /// lives in PlayerPrefs.
    /// </summary>
    public static PrefsHandler GetInstance()
    {
        if (_instance == null)
        {
            _instance = new PrefsHandler();
        }

        return _instance;
    }

    /// <summary>
    /// DoorUnlocker compares this number with a door's level index to decide whether a saved unlock
    /// opens the door at start.
    /// </summary>
    public int CURRENT_LEVEL_NO
    {
        get
        {
            return PlayerPrefs.GetInt(_currentLevelNoPrefKey, 0);
        }
        set
        {
            PlayerPrefs.SetInt(_currentLevelNoPrefKey, value);
            PlayerPrefs.Save();
        }
    }
    
    public int CURRENT_PLAYER_INDEX
    {
        get
        {
            return PlayerPrefs.GetInt(_currentPlayerIndexPrefKey, 0);
        }
        set
        {
            PlayerPrefs.SetInt(_currentPlayerIndexPrefKey, value);
            PlayerPrefs.Save();
        }
    }

    public int UNLOCKED_LEVELS_COUNT
    {
        get
        {
            return PlayerPrefs.GetInt(_levelsUnlockedPrefKey, 0);
        }
        set
        {
            // A smaller or equal value is ignored: with 5 stored, setting 3 keeps 5 and setting 7
            // saves 7.
            if (value > UNLOCKED_LEVELS_COUNT)
            {
                PlayerPrefs.SetInt(_levelsUnlockedPrefKey, value);
                PlayerPrefs.Save();
            }
        }
    }


    public int IS_RATED
    {
        get
        {
            return PlayerPrefs.GetInt(_rateUsPrefsKey, 0);
        }
        set
        {
            PlayerPrefs.SetInt(_rateUsPrefsKey, value);
            PlayerPrefs.Save();
        }
    }
   


    public int RATE_US_COUNTER
    {
        get
        {
            return PlayerPrefs.GetInt(_rateUsCounterPrefsKey, 0);
        }
        set
        {
            PlayerPrefs.SetInt(_rateUsCounterPrefsKey, value);
            PlayerPrefs.Save();
        }
    }

    
    public int PLAYER_CURRENT_SCORE
    {
        get
        {
            return PlayerPrefs.GetInt(_playerScore, 0);
        }
        set
        {
            // The assigned value is an amount to add: with 30 stored, assigning 10 saves 40.
            // Because the getter runs here, writing += 10 passes 40 and saves 70.
            PlayerPrefs.SetInt(_playerScore, value + PLAYER_CURRENT_SCORE);
            PlayerPrefs.Save();
        }
    }
    public int IS_TUTORIAL_LEVEL_PLAYED
    {
        get
        {
            return PlayerPrefs.GetInt(_tutorialLevelPlayed, 0);
        }
        set
        {
            PlayerPrefs.SetInt(_tutorialLevelPlayed, value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Read by LevelsHandler, which loads a stage only for chapter 1 or 2.
    /// </summary>
    public int CURRENT_PLAYING_CHAPTER
    {
        get
        {
            return PlayerPrefs.GetInt(_currentPlayingChapter, 0);
        }
        set
        {
            PlayerPrefs.SetInt(_currentPlayingChapter, value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Stored one-based; LevelsHandler subtracts 1 to index its stage list.
    /// </summary>
    public int CURRENT_PLAYING_STAGE
    {
        get
        {
            return PlayerPrefs.GetInt(_currentPlayingStage, 0);
        }
        set
        {
            PlayerPrefs.SetInt(_currentPlayingStage, value);
            PlayerPrefs.Save();
        }
    }
}
