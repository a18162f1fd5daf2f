/*
 * ScriptableObject asset holding the chapter list; each chapter carries its stages and their
 * objectives.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DalbeNix {

    [System.Serializable]
    [CreateAssetMenu(fileName = "Chapters_Asset", menuName = "DevArchitecture/Game/Chapters")]
    public class StageObjectivesObject : ScriptableObject {

        public List<Chapter> chapterList;
    }
}
