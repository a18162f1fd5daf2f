/*
 * ScriptableObject that holds the game's audio clips, reached through a lazily loaded static
 * instance.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DalbeNix {
    [System.Serializable]
    public class SoundHandler : ScriptableObject {

        public static SoundHandler soundHandlerInstance;

        public SoundsEnum gameSoundsEnum;

        public List<AudioClip> gameSoundsList = new List<AudioClip>();

        public static SoundHandler Instance {
            get {
                if (soundHandlerInstance == null) {
                    // On first access this loads the asset named SoundHandler from a Resources
                    // folder. If none is found, the cast yields null and the next access tries
                    // again.
                    soundHandlerInstance = Resources.Load("SoundHandler") as SoundHandler;
                }
                return soundHandlerInstance;
            }
        }

    }

}
