/*
 * Task zones for the player: a SimpleTrigger completes its task through L2_Script on entry, while
 * a BombTrigger only records that the player is inside and starts the GameManager fill. A bomb
 * zone completes its task later, in Update, once the static TaskUpdate flag is raised while the
 * player is inside it. Completion marks done, disables the zone and hides Elemental.
 */
using UnityEngine;
using UnityEngine.UI;
using DRAVOLIN.Managers;

public class DetectTriggera : MonoBehaviour
{

    public TriggerType Trigger;
    public int TaskNo;
    public GameObject Elemental;
    bool playerInBomb;
    /// <summary>
    /// Shared by every zone. The bomb zone the player is in clears TaskUpdate, so only that zone
    /// completes its task.
    /// </summary>
    public static bool bombEnter;
    public static bool TaskUpdate=false;

    public GameObject[] TriggerableObject;

    public AudioSource _referenctoaudio;

    public bool done;
	
	 public bool HasDirection = true;

	//----------------------------------------
	public void Check_Completed()
	{
		done = true;
		gameObject.SetActive(false);
	}

    void OnEnable()
    {
        if(TriggerableObject!=null)
        {
            for (int i = 0; i < TriggerableObject.Length; i++)
            {
                // Each TriggerableObject needs a BoxCollider; a missing one makes GetComponent
                // return null and this line throw.
                TriggerableObject[i].GetComponent<BoxCollider>().enabled = true;
            }
        }
        
    }


    void OnTriggerEnter(Collider other)
	{
		
	 if(other.CompareTag("Player"))
	 {
	     if(!done && gameObject.activeInHierarchy)
		 {
            
            if (Trigger == TriggerType.SimpleTrigger)
            {
                done = true;
                L2_Script.instance.UpdateTask(TaskNo);
                gameObject.SetActive(false);

                if (Elemental != null)
                {
                    Elemental.SetActive(false);
                }
            }
            else if(Trigger==TriggerType.BombTrigger)
            {
                bombEnter = true;
                playerInBomb = true;
                GameManager.instance.ActiveFill();

            }

            // Plays for either trigger type, on every qualifying entry.
            _referenctoaudio.Play();
         }
			 
	  }
	 }
   void OnTriggerExit(Collider other)
    {

        if (other.CompareTag("Player"))
        {
            if (!done && gameObject.activeInHierarchy)
            {
                if (Trigger == TriggerType.BombTrigger)
                {
                    bombEnter = false;
                    playerInBomb = false;
                }            
            }

        }
    }

    public void BombTaskUpdate()
    {
        done = true;
        L2_Script.instance.UpdateTask(TaskNo);

        gameObject.SetActive(false);

        if (Elemental != null)
        {
            Elemental.SetActive(false);
        }
    }

    public void Update()
    {
        // TaskUpdate is not cleared when no zone holds the player, so it stays raised and the next
        // bomb zone the player enters completes on its first Update.
        if(TaskUpdate && playerInBomb)
        {
            TaskUpdate = false;
            BombTaskUpdate();
        }
    }
}
