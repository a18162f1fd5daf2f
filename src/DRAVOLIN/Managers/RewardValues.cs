/*
 * Inspector-set reward amounts for a level; Level copies LevelAttemptReward into
 * GameConstants.LevelReward at start.
 */
using UnityEngine;
namespace DRAVOLIN.Managers
{
    [System.Serializable]

    public class RewardValues
    {
        public int ObjectiveReward = 0;
        public int LevelCompleteReward = 0;
        public int LevelAttemptReward = 0;
        public int KillReward = 0;
        public int CivilianDeathPenalty = 0;
        public int RemainingTimeReward = 0;
    }
}
