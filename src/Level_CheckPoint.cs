/*
 * A checkpoint that completes once, through kills, arrests, both, or the player entering its
 * trigger, depending on CompleteOn. On completion it sets Status, then after WaitBeforeCompletion
 * seconds sends OnCheckPointComplete up the hierarchy to Level and fires its UnityEvent. Level
 * enabling and disabling it fires the start and end events.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class Level_CheckPoint : MonoBehaviour
{

	public CheckPointStatus Status;

	public Reason CompleteOn;
	public int  ArrestToComplete=0;
	public int  KillsToComplete;
	public int WaitBeforeCompletion = 0;
    [Space(10)]
	public UnityEvent OnCheckPointComplete;
	public UnityEvent OnCheckPointSTART;
	public UnityEvent OnCheckPointEND;

	int kills= 0;
	int arrests = 0;

	void OnEnable()
	{
		if (OnCheckPointSTART != null)
			OnCheckPointSTART.Invoke ();
	}
	void OnDisable()
	{
		if (OnCheckPointEND != null)
			OnCheckPointEND.Invoke ();
	}

	public void CheckPointComplete()
	{
		// Status changes immediately, so kills or triggers during the wait do not schedule a
		// second message.
		if(Status == CheckPointStatus.Idle)
		{
			Status = CheckPointStatus.Completed;
			Invoke ("SendCompleteMSG" , WaitBeforeCompletion);
		}

	}

	void SendCompleteMSG()
	{
		// DontRequireReceiver means no error if no ancestor has the method.
		gameObject.SendMessageUpwards ("OnCheckPointComplete",SendMessageOptions.DontRequireReceiver);
		if (OnCheckPointComplete != null)
			OnCheckPointComplete.Invoke ();
	}

	public void KillInCheckPoint()
	{
		kills ++;
		if (CompleteOn == Reason.Kill)
		{

			// The comparisons use >=, so a threshold of 0 completes on the first kill or arrest.
			// Kill_Capture is checked from both counters.
			if (kills >= KillsToComplete)
			{	
				CheckPointComplete ();
			}
		}
		else if (CompleteOn == Reason.Kill_Capture)
		{

			if ((kills >= KillsToComplete) && (arrests >= ArrestToComplete))
			{	
				CheckPointComplete();
			}
		}
	}

	public void ArrestInCheckPoint()
	{
		arrests ++;
		if (CompleteOn == Reason.Capture)
		{

			if (arrests >= ArrestToComplete)
			{	
				CheckPointComplete ();
			}
		}
		else if (CompleteOn == Reason.Kill_Capture)
		{

			if ((kills >= KillsToComplete) && (arrests >= ArrestToComplete))
			{	
				CheckPointComplete();
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (CompleteOn != Reason.CheckPointCompleted)

			return;
		
		// Any tag containing "Player", not just an exact match, completes the checkpoint.
		if (other.tag.Contains ("Player"))
		{
			CheckPointComplete ();
		}
	}
}
