/*
 * Types objective strings one character per physics step with a typing sound. Auto mode plays
 * every objective in order with a pause between them. Manual mode types the current one.
 * ShowObective types any string, with the panel's button disabled until typing ends.
 * currentObjective advances after every typed string, and the panel hides after reaching the end
 * of Objectives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelObjective : MonoBehaviour
{

	[System.Serializable]
	public enum  D_On
	{OnStart , OnEvent}
	public D_On DisplayOn = D_On.OnStart;

	[System.Serializable]
	public enum D_Type
	{ Auto, Manual }
	public D_Type DisplayType = D_Type.Auto;

	public string[] Objectives;

    [Space(10)]
	public GameObject Objective;
	public Text ObjectiveText;

	int  currentObjective = 0;

	bool ShowingObj = false;
	bool SingleObj = false;

	public float WaitBeforeDisplay = 2.0f;

	// Use this for initialization
	void Start () 
	{
		ShowingObj = false;
		if (DisplayOn == D_On.OnStart)
		{
			ShowCurrentObjective ();		
		}
	}

	void ShowCurrentObjective()
	{

		if (Objective != null && !Objective.activeInHierarchy)
		{
			Objective.SetActive (true);
		}
		if (DisplayType == D_Type.Auto)
		{
			StartCoroutine (AutoObjective ());

		}
		else if (DisplayType == D_Type.Manual)
		{
			StartCoroutine (ManualObjective ());

		}
	}

	public void ShowObective(string s)
	{
		Objective.SetActive (true);
		SingleObj = true;
		Objective.GetComponentInChildren <Button> ().enabled = false;
		StartCoroutine (ObjectiveRoutine (s));
	}


	public void ShowCurrentObective()
	{
		// currentObjective must still be below Objectives.Length.
		StartCoroutine (ObjectiveRoutine (Objectives[currentObjective]));
	}

	IEnumerator ManualObjective()
	{

		if (ShowingObj)
		{
			while (ShowingObj)
			{
				yield return new WaitForEndOfFrame ();
			}
		
			yield return new WaitForSeconds (WaitBeforeDisplay);
		}

		StartCoroutine (ObjectiveRoutine (Objectives [currentObjective]));
		yield return null;

	}

	IEnumerator AutoObjective()
	{
		for (int i = 0; i < Objectives.Length; i++)
		{
			// Yielding the started coroutine waits until typing finishes before the pause begins.
			yield return StartCoroutine (ObjectiveRoutine (Objectives [i]));
			yield return new WaitForSeconds (WaitBeforeDisplay);

		}
		yield return null;
	}

	IEnumerator ObjectiveRoutine(string Obj)
	{
		ShowingObj = true;
		// ObjectiveText needs an AudioSource that has a clip.
		AudioSource TypeAudio = ObjectiveText.GetComponent <AudioSource> ();
		AudioClip typeclip = TypeAudio.clip;
		ObjectiveText.text = string.Empty;
		for (int i = 0; i < Obj.Length; i++)
		{
			// A new sound starts only after the previous one ends, so the typing sounds do not
			// stack.
			if (!TypeAudio.isPlaying)
			{
				TypeAudio.PlayOneShot (typeclip);
			}

			ObjectiveText.text += Obj [i];
			// With the default 0.02 s fixed step this types about 50 characters per second. Typing
			// halts while timeScale is 0.
			yield return new WaitForFixedUpdate ();
		}

		if (SingleObj)
		{
			Objective.GetComponentInChildren <Button> ().enabled = true;
			SingleObj = false;
		}

		// ShowObective strings also advance the counter. After the last entry the panel hides
		// after twice WaitBeforeDisplay, which is 4 s by default.
		currentObjective++;
		if (currentObjective >= Objectives.Length)
		{
			yield return new WaitForSeconds (WaitBeforeDisplay * 2.0f);
			Objective.SetActive (false);
		}

		yield return null;

	}

}
