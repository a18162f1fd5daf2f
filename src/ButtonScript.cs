/*
 * Plays the assigned clip through this object's AudioSource on each Click and stores the latest
 * started instance statically.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class ButtonScript : MonoBehaviour
{
    public AudioClip clip;
    AudioSource audio;
    public static ButtonScript instance;
   
    // Use this for initialization
    void Start () {
        audio = GetComponent<AudioSource>();
        instance = this;
        
    }

    public void Click()
    {
        audio.PlayOneShot(clip);
    }    
}
