/*
 * One stage objective: its name, target count, current progress and whether it has been achieved.
 */
using System;
using UnityEngine;

namespace DalbeNix {
    [Serializable]
    public class StageObjectives {

        public string objectiveName;
        public int objectiveTarget;
        public int objectiveProgress;
        public bool objectiveAchieved;
    }
}
