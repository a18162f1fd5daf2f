/*
 * Mutes and unmutes sound across the scene. StopSound mutes every AudioSource found, then unmutes
 * the button, fail and complete sources so that UI and result sounds still play; ResumeSound
 * unmutes every source. Start needs at least two children, child 0 holding the button source and
 * child 1 the background source, and sets the static instance, which stays null until then.
 * Startplay sets the time scale back to normal speed.
 */
using UnityEngine;


public class SoundController : MonoBehaviour {

	[HideInInspector]
	public AudioSource[] temp;

	AudioSource backGroundSound;
	AudioSource buttonSound;

	[Space(5)]
	[Header("Audio Sources")]
	public AudioSource faild;
	public AudioSource complete;

	[Space (5)]
	[Header("Audio Sources")]
	public AudioClip FailedClip;
	public AudioClip CompleteClip;

	public static SoundController instance;

	void Start()
	{

		faild.clip = FailedClip;
		complete.clip = CompleteClip;
		backGroundSound = transform.GetChild (1).GetComponent<AudioSource> ();
		buttonSound = transform.GetChild (0).GetComponent<AudioSource> ();
		instance = this;
	
	}

	public void StopSound () 
	{
		backGroundSound.mute = true;
		// The scene is searched on every call, so sources created after Start are muted too.
		temp = FindObjectsOfType<AudioSource> ();
		for (int i = 0; i < temp.Length; i++) {
			temp [i].mute = true;
		}
		buttonSound.mute = false;
		faild.mute = false;
		complete.mute = false;
	}

	public void ResumeSound()
	{
		backGroundSound.mute = false;
		temp = FindObjectsOfType<AudioSource> ();
		for (int i = 0; i < temp.Length; i++) {
			temp [i].mute = false;
		}
	}
	public void Startplay()
	{
		Time.timeScale = 1;
	}
}
