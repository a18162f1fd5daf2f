/*
 * Serializable data holder pairing one text string with two float timing values, with no
 * behaviour.
 */
using System;
using DalbeNix;
using UnityEngine;

namespace DRAVOLIN.CutScene {
    [Serializable]
    public class StateText {
        #region FIELDS

        public float TimeToShow;

        public float TimeBeforeShow;

        public string sText;

        #endregion
    }
}
