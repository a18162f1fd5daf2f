/*
 * Keeps the chapter list in a manager that survives scene loads. On Awake it sets the static
 * instance and detaches from its parent, since DontDestroyOnLoad applies only to root objects, and
 * then loads the chapters. On the first run, when the PlayerPrefs flag under CHAPTERS_ADDED is 0,
 * it writes StageObjectives.chapterList to SaveGame under CHAPTERS and then reads that key back
 * into chaptersList. Edits to chapters change only the in-memory list until
 * UpdateChaptersDataToDatabase saves it.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using BayatGames.SaveGamePro;

namespace DalbeNix
{
    [DevClassHeader("Game Data Manager", true, "icon_v2")]
    public class GameDataManager : GameDataLoader
    {       
        [DevEditorToolbar("Chapters")]
        public List<Chapter> chaptersList;        
        public static GameDataManager instance;

        string CHAPTERS_ADDED = "ChapterAdded";
        string CHAPTERS = "Chapters";

        #region Default Functions
        void Awake()
        {
            MakeSingleton();
            LoadGameData();
        }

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

            transform.parent = null;
            DontDestroyOnLoad(gameObject);

            name = "[MANAGER]- GAME_DATA_MANAGER";
        }
        #endregion

        //Load chapter data
        public void LoadGameData()
        {
            // The flag is set only after the defaults are saved. If the flag is cleared, the next
            // launch overwrites saved chapter progress with the defaults.
            if (PlayerPrefs.GetInt(CHAPTERS_ADDED, 0) == 0)
            {
                SaveInitialChaptersDataToDatabase();
                PlayerPrefs.SetInt(CHAPTERS_ADDED, 1);
            }
            //Load Game Data
            LoadChapterFromDatabase();
        }

        //Save chapters data to database
        void SaveInitialChaptersDataToDatabase()
        {
            SaveGame.Save(CHAPTERS, StageObjectives.chapterList);
        }

        //Load chapters data from database
        void LoadChapterFromDatabase()
        {
            chaptersList = SaveGame.Load<List<Chapter>>(CHAPTERS);
        }

        //Update chapter progress in database
        public void UpdateChaptersDataToDatabase()
        {
            SaveGame.Save(CHAPTERS, chaptersList);
        }

        //Get chapter by ID
        public Chapter GetChapterByID(int cID)
        {
            // Returns the first chapter whose chapterID matches, or null when none matches.
            return chaptersList.Where(chapter => chapter.chapterID.Equals(cID)).FirstOrDefault();
        }

        //Replace chapter by ID
        public void UpdateChapterByID(int cID, Chapter updatedChapter)
        {
            Chapter chapter = GetChapterByID(cID);
            // When no chapter matched, chapter is null and IndexOf returns -1, so the list stays
            // as it is. The change is not saved here.
            int index=chaptersList.IndexOf(chapter);

            if (index != -1)
            {
                chaptersList[index] = updatedChapter;
            }
        }

        //Unlock The First Stage Of Next Chapter
        public void UnLockNextChapterFirstStage(int cID)
        {
            Chapter nextChapter=null;
            // The bound compares an ID with the list size, but the lookup is by ID. With 3
            // chapters, ID 4 is skipped without a search.
            if(cID<=chaptersList.Count)
            {
                nextChapter = GetChapterByID(cID);
                if (nextChapter != null)
                {
                     // Throws if the chapter has no stages. The unlock stays in memory until
                     // UpdateChaptersDataToDatabase runs.
                     nextChapter.chapterStages[0].stageUnlocked = true;
                }
            }
        }
    }
}
