/*
 * Carries one level's authored heading, time limit, start position and enemy list, plus two enemy
 * counters that start at zero; no method here changes them.
 */
using DevPlayerControll;
using System.Collections.Generic;
using UnityEngine;

namespace DalbeNix
{
    public class LevelDataHandler : DevMonoBehaviour
    {
        [DevEditorToolbar("Level Objectives")]
        public string levelHeading;
        public int levelTotalTime;

        [Header("Enemy Details")]
        public int activeEnemyNumber=0;
        public int deadEnemiesCounter=0;
        public List<GameObject> enemiesInLevel;

        public eChapters _currentLevel;
        public Transform levelStartingPosition;
        [HideInInspector]
        public GameObject currentGameCharacter;
    }
}
