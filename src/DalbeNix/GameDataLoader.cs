/*
 * Component that exposes a chapters asset in the inspector; it holds the reference and runs no
 * logic.
 */
using UnityEngine;
using TMPro;

namespace DalbeNix {
    [DevClassHeader("Game Data Loader", true, "icon_v2")]
    public class GameDataLoader : DevMonoBehaviour {

        [DevEditorToolbar("Assets")]
        public StageObjectivesObject StageObjectives;

    }
}
