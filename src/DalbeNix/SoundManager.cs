/*
 * Keeps one SoundManager that survives scene loads and looks clips up by name each time a sound is
 * requested. Effects either layer as one-shots or replace the effect source's clip.
 */
using System.Linq;
using UnityEngine;

namespace DalbeNix
{
    public enum SoundsEnum
    {
        Button,
        LevelComplete,
        LevelFail,
        Death
    }

    /// <summary>
    /// Plays the clips of SoundHandler by name: effects on one source, the background on its own.
    /// </summary>
    [DevClassHeader("Sound Manager", true, "icon_v2")]
    public class SoundManager : DevMonoBehaviour
    {
        public static SoundManager instance;
        public AudioSource soundEffectSource;
        public AudioSource backGroundSource;

        void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
            else if (instance != this)
            {
                // Destroy only takes effect at the end of the frame, so the lines below still run
                // on this duplicate.
                Destroy(gameObject);
            }
            // DontDestroyOnLoad only works on root objects, so the manager is detached from any
            // parent first.
            transform.parent = null;
            DontDestroyOnLoad(gameObject);
            name = "[MANAGER]- SOUND_MANAGER";
        }

        AudioClip GetClip(string soundName)
        {
            // Gives the first clip whose name matches exactly, or null when none does.
            return SoundHandler.Instance.gameSoundsList.Where(clip => clip.name == soundName).FirstOrDefault();
        }

        public void PlaySound(string soundName, bool oneShot)
        {
            if (oneShot)
            {
                // PlayOneShot plays over whatever the source is playing and leaves its clip
                // unchanged.
                soundEffectSource.PlayOneShot(GetClip(soundName));
            }
            else
            {
                soundEffectSource.clip = GetClip(soundName);
                soundEffectSource.Play();
            }
        }

        public void ChangeBackGroundSound(string soundName)
        {
            backGroundSource.clip = GetClip(soundName);
            backGroundSource.Play();
        }
    }
}
