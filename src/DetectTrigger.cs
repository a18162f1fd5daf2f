/*
 * Disables itself and the optional Elemental object the first time a Player-tagged collider
 * enters, and done prevents any repeat; Check_Completed reaches the same end state without hiding
 * Elemental.
 */
using UnityEngine;
using UnityEngine.UI;

public class DetectTrigger : MonoBehaviour {

	public GameObject Elemental;
	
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
        
    }

    void OnTriggerEnter(Collider other)
	{
		
	 if(other.CompareTag("Player"))
	 {
		  
	     if(!done && gameObject.activeInHierarchy)
		 {
			 done = true;
			 
			 gameObject.SetActive(false);
			 if(Elemental != null)
			 {
				 Elemental.SetActive(false);				 
			 }

            
          }
			 
	  }
	 }
}
