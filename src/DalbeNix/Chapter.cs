/*
 * Serializable chapter record: a name, numeric ID, completion flag and the chapter's ordered list
 * of stages.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DalbeNix {
    [Serializable]
    public class Chapter {
            
        public string chapterName;
        public int chapterID;
        public bool chapterCompleted;

        public List<Stage> chapterStages;
    }
}
