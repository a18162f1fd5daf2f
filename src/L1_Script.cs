/*
 * Runs a fixed chain of six activities. Each unpaused frame it reads the DetectTrigger done flag
 * of an unfinished activity and, once it is set, activates the next activity. The sixth completing
 * reports one kill to Level.instance. Objectives and Activities need at least six entries, and
 * only Activities[0] is shown at Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DRAVOLIN.Managers;

public class L1_Script : MonoBehaviour
{
    bool levelComplete;
    public bool[] Objectives;

    public GameObject[] Activities;

    public string[] Objectives_Text;

    public string[] Messages;

    bool coRoutine = false;

    bool coRoutineDone = false;

    void Start()
    {
        Activities[0].SetActive(true);
    }

    void Update()
    {

        // Nothing is polled while timeScale is 0, for example behind the objective dialog.
        if (Time.timeScale > 0)
        {


            // Objective 0 sits outside the chain below, so objectives 0 and 1 are polled every
            // frame. Objectives 2 to 5 are checked one at a time, and only the first unfinished
            // one.
            if (Objectives[0] == false)
            {
                Objectives[0] = Activities[0].GetComponent<DetectTrigger>().done;
                if (Objectives[0] == true)
                {
                    Activities[1].SetActive(true);
                }

            }
            if (Objectives[1] == false)
            {
                Objectives[1] = Activities[1].GetComponent<DetectTrigger>().done;
                if (Objectives[1] == true)
                {
                    Activities[2].SetActive(true);
                }

            }
            else if (Objectives[2] == false)
            {
                Objectives[2] = Activities[2].GetComponent<DetectTrigger>().done;
                if (Objectives[2] == true)
                {
                    Activities[3].SetActive(true);
                }
            }
            else if (Objectives[3] == false)
            {
                Objectives[3] = Activities[3].GetComponent<DetectTrigger>().done;
                if (Objectives[3] == true)
                {
                    Activities[4].SetActive(true);
                }
            }
            else if (Objectives[4] == false)
            {
                Objectives[4] = Activities[4].GetComponent<DetectTrigger>().done;
                if (Objectives[4] == true)
                {
                    Activities[5].SetActive(true);
                }
            }
            else if (Objectives[5] == false)
            {
                Objectives[5] = Activities[5].GetComponent<DetectTrigger>().done;
                // Once Objectives[5] is true this branch is never entered again, so the kill is
                // reported once.
                if (Objectives[5] == true)
                {
                    if(levelComplete == false)
                    Level.instance.IncKillCount();
                }
            }

        }
    }

    IEnumerator Delayed_Objective(float time)
    {
        yield return new WaitForSeconds(time);
        coRoutineDone = true;
    }
}
