/*
 * Opens a door by enabling its animator; an unlock is saved under the door's name, and on later
 * loads the door starts open only when the saved level number is past this door's level index.
 */
using UnityEngine;
using UnityEngine.UI;


public class DoorUnlocker : MonoBehaviour
{
    public Animator doorAnimator;
    public string doorName;
    public int levelIndex;
    // Start is called before the first frame update
    void Start()
    {
        doorAnimator = GetComponent<Animator>();
    
        if (PlayerPrefs.GetInt(doorName) == 1 && PrefsHandler.GetInstance().CURRENT_LEVEL_NO> levelIndex)
        {
            doorAnimator.enabled = true;
        }
    }

    void PlayDoorAnimation()
    {
        doorAnimator.enabled = true;     
    }

    public void UnLockDoor()
    {
        PlayerPrefs.SetInt(doorName, 1); PlayDoorAnimation();        
    }
}
