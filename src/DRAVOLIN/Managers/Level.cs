/*
 * Tracks one level's objectives and reports success or failure only through the
 * LevelCompleteCallBack and LevelFailCallBack UnityEvents. The objectives are a kill counter, an
 * arrest counter, checkpoint objects activated one at a time, and an optional countdown. Start
 * looks up the current chapter and stage through PrefsHandler and GameDataManager and places the
 * player and companion. Two seconds later it sends GameManager the enemy count. Checkpoints report
 * back through OnCheckPointComplete, which Level_CheckPoint reaches with SendMessageUpwards, so
 * they must be children of this object.
 */
using System.Linq;
using DalbeNix;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;
namespace DRAVOLIN.Managers
{
    public class Level : MonoBehaviour
    {
        public Chapter currentChapter;
        public Stage currentStage;
        public static Level instance;


        public LevelMissionType MissionType;

        public TimerType LevelTimerType;


        public int EnemiesCount = 0;

        [Header("Level Reward")]
        public RewardValues Reward = new RewardValues();

        [Header("----- Player SpawnPoint  ----")]
        public Transform PlayerSpawnPoint;
        public Transform Player;


        public Transform PlayerSpawnPointCompanion;
        public Transform PlayerCompanion;

        public Text TimerTxt;

        [HideInInspector]
        public int currentTask = 0;

        [Header("----- Objective  ----")]

        public GameObject[] LevelCheckPoint;

        public int MaxKills;
        public int currentKills = 0;

        [Space(5f)]
        public int MaxArrests = 0;
        public int currentArrests = 0;
        [Space(5f)]
        public float LevelTime = 0;

        public string ObjectiveString;

        bool ObjectiveComplete = true;

        [Header("----- Call Backs  ----")]
        public UnityEvent LevelCompleteCallBack;
        public UnityEvent LevelFailCallBack;
        public UnityEvent onLevelStart;

        GameManager gm;

        float currentTime = 0;

        bool TimeUp = false;

        Text TimerValText;

        public GameObject[] cutsceneList;

        int min, seconds , remainingTime ;

        void Awake()
        {
            if (Player != null)
            {
                Player.gameObject.SetActive(true);
            }
            // Only the first Level to wake becomes the static instance; later ones do not replace
            // it.
            if (instance == null)
            {
                instance = this;
            }
        }

        // Use this for initialization
        void Start()
        {
            // Invoke counts scaled time, so delay waits while the objective dialog holds timeScale
            // at 0.
            Invoke("delay",2f);
            currentChapter = GameDataManager.instance.GetChapterByID(PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER);
            // FirstOrDefault yields null when no stage in the chapter has the stored stage ID.
            currentStage = currentChapter.chapterStages.Where(stage => stage.stageID == PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE).FirstOrDefault();

            onLevelStart.Invoke();
            // The level's reward starts at the attempt amount.
            GameConstants.LevelReward = Reward.LevelAttemptReward;
            if (PlayerSpawnPoint != null)
            {
                // Player must be assigned whenever PlayerSpawnPoint is.
                Player.position = PlayerSpawnPoint.position;
                Player.rotation = PlayerSpawnPoint.rotation;

            }

            if (PlayerSpawnPointCompanion != null)
            {

                // Warp moves the NavMeshAgent straight to the spawn point without pathing there.
                PlayerCompanion.GetComponent <UnityEngine.AI.NavMeshAgent>().Warp(PlayerSpawnPointCompanion.transform.position);

            }

            if (TimerTxt != null) TimerTxt.gameObject.SetActive(false);

            currentTime = 0;
            TimeUp = false;
            currentTask = 0;

            //DeactivateChecks
            for (int i = 0; i < LevelCheckPoint.Length; i++)
            {
                LevelCheckPoint[i].SetActive(false);
            }

            if (LevelCheckPoint.Length > 0)
            {
                // After every checkpoint is hidden, only the first one (currentTask 0) is shown.
                ActivateCheckPoint();
            }

            if (MissionType == LevelMissionType.CheckPointBased)
            {
                // Only checkpoint missions start with the objective unfinished; other types count
                // it as already met.
                ObjectiveComplete = false;
            }

            if (LevelTimerType == TimerType.TimeBased)
            {
                // Time-based levels need TimerTxt to be assigned, with a Text on its first child
                // for the countdown.
                TimerValText = TimerTxt.transform.GetChild(0).GetComponent<Text>();
                TimerTxt.gameObject.SetActive(true);
            }
        }

        void delay()
        {           
            // Needs an L2_Script on this object. For example, MaxKills 10 with 4 activities shows
            // 6.
            EnemiesCount = MaxKills - GetComponent<L2_Script>().Activities.Length;
            Debug.LogError("value needed" + EnemiesCount);
            GameManager.instance.TotalEnemies(EnemiesCount);
        }

        /// <summary>
        /// Hides the current checkpoint and shows the next one. After the last one (for example
        /// currentTask 2 of 3), a checkpoint mission marks its objective done instead. Completion
        /// then needs kills and arrests at or above their maxima.
        /// </summary>
        void CompleteCheckPoint()
        {
            DeactivateTask();
            if (currentTask < LevelCheckPoint.Length - 1)
            {
                currentTask++;
                ActivateCheckPoint();
            }
            else if (MissionType == LevelMissionType.CheckPointBased)
            {
                ObjectiveComplete = true;
            }

            if (ObjectiveComplete && currentKills >= MaxKills && currentArrests >= MaxArrests)
            {
                OnLevelComplete();
            }

        }

        void ActivateCheckPoint()
        {
            // Skips null entries and checkpoints already active. currentTask must be a valid
            // index.
            if (LevelCheckPoint.Length > 0 && LevelCheckPoint[currentTask] != null && !LevelCheckPoint[currentTask].activeInHierarchy)
            {
                LevelCheckPoint[currentTask].SetActive(true);

            }
        }

        void DeactivateTask()
        {
            if (LevelCheckPoint.Length > 0 && LevelCheckPoint[currentTask] != null && LevelCheckPoint[currentTask].activeInHierarchy)
            {
                LevelCheckPoint[currentTask].SetActive(false);

            }
        }

		/// <summary>
		/// Capture completes only on the arrest that makes the count exactly MaxArrests, so extra
		/// arrests do not complete it again. The mixed types need kills at or above MaxKills,
		/// arrests exactly at MaxArrests, and for checkpoint missions the objective done.
		/// </summary>
		public void IncArrestCount()
        {
            currentArrests++;
            if (MissionType == LevelMissionType.Capture)
            {

                if (currentArrests == MaxArrests)
                {
                    OnLevelComplete();

                }
            }
            else if (MissionType == LevelMissionType.CheckPointBased)
            {

                if ((currentKills >= MaxKills) && (currentArrests == MaxArrests) && ObjectiveComplete)
                {
                    OnLevelComplete();
                }

            }
            else if (MissionType == LevelMissionType.Kill_Capture)
            {

                if ((currentKills >= MaxKills) && (currentArrests == MaxArrests))
                {
                    OnLevelComplete();

                }
            }
        }

        /// <summary>
        /// Stage IDs start at 1, so index CURRENT_PLAYING_STAGE is the entry after the current
        /// stage when stages are listed in order. For example, finishing stage 2 of 5 unlocks index
        /// 2. Finishing the last stage unlocks the next chapter instead.
        /// </summary>
        private void CheckObjectiveAchievement()
        {
            if (PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE < currentChapter.chapterStages.Count)
            {
                currentChapter.chapterStages[PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE].stageUnlocked = true;
            }

            UnLockNextChapter();
        } 

        void UnLockNextChapter()
        {
            if(PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE == currentChapter.chapterStages.Count)
            {
                Debug.LogError("unloack nect");
                GameDataManager.instance.UnLockNextChapterFirstStage(currentChapter.chapterID + 1);
                
            }
        }

        /// <summary>
        /// Only Kill missions unlock further stages here, and only on the kill that reaches
        /// MaxKills exactly. The other branches mirror IncArrestCount with kills and arrests
        /// swapped.
        /// </summary>
        public void IncKillCount()
        {
            currentKills++;
            if (MissionType == LevelMissionType.Kill)
            {

                if (currentKills == MaxKills)
                {
                    OnLevelComplete();
                    CheckObjectiveAchievement();
                }
            }
            else if (MissionType == LevelMissionType.CheckPointBased)
            {

                if ((currentKills == MaxKills) && (currentArrests >= MaxArrests) && ObjectiveComplete)
                {
                    OnLevelComplete();
                }
            }
            else if (MissionType == LevelMissionType.Kill_Capture)
            {

                if ((currentKills == MaxKills) && (currentArrests >= MaxArrests))
                {
                    OnLevelComplete();

                }
            }


        }



        public void OnCheckPointComplete()
        {
            CompleteCheckPoint();
        }

        /// <summary>
        /// Task failure, time-up and death all raise the same LevelFailCallBack.
        /// </summary>
        public void OnTaskFailed()
        {
            if (LevelFailCallBack != null) LevelFailCallBack.Invoke();
        }

        public void OnTimeUp()
        {
            TimeUp = true;
            OnLevelFailed();
        }

        public void OnLevelComplete()
        {
            if (LevelCompleteCallBack != null) LevelCompleteCallBack.Invoke();
        }

        public void OnLevelFailed()
        {
            if (LevelFailCallBack != null) LevelFailCallBack.Invoke();

        }

        public void OnDeath()
        {
            if (LevelFailCallBack != null) LevelFailCallBack.Invoke();
        }
        // Update is called once per frame
        void Update()
        {
            // Once time is up the timer stops; OnTimeUp has failed the level.
            if (TimeUp)
                return;
            // For example, with LevelTime 90 and 0.4 s elapsed, the ceiling gives 90, shown as "1
            // : 30". Seconds are not zero-padded, so 65 shows "1 : 5". Once elapsed time passes
            // LevelTime the level fails, and TimeUp stops further updates.
            if (LevelTimerType == TimerType.TimeBased)
            {
                if (GameConstants.isGameStarted && !GameConstants.isGameOver)
                {
                    currentTime += Time.deltaTime;

                    remainingTime = Mathf.CeilToInt(LevelTime - currentTime);

                    seconds = remainingTime % 60;

                    min = remainingTime / 60;

                    TimerValText.text = min + " : " + seconds;

                    if (currentTime > LevelTime)
                        OnTimeUp();

                }
            }
        }


    }

}
