/*
 * Serializable per-stage data: identity, description, kill and survival rewards, unlock and
 * survived flags, and the stage's objectives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DalbeNix {
    [Serializable]
    public class Stage {
        
        public string stageName;
        public int stageID;
        public string stageDiscription;
        public int rewardPerKill;
        public int survivalReward;
        public bool stageUnlocked;
        public bool survived;

        /// <summary>
        /// PauseObjectiveLoader reads this in order and shows at most the first four entries.
        /// </summary>
        public List<StageObjectives> StageObjectives;
    }
}
