/*
 * Advances a sequence of objective activities through calls to UpdateTask. Each call reports a
 * kill to Level, records the finished objective, hides all finished activities, and shows the next
 * one with its text in the CurrentObjective panel. Level subtracts Activities.Length from MaxKills
 * to get its displayed enemy count.
 */
using UnityEngine;
using UnityEngine.UI;
using DRAVOLIN.Managers;

public class L2_Script : MonoBehaviour {
    public static L2_Script instance;

    public static int LastDoneObjective=0;
    bool levelComplete;
    public bool[] Objectives;

    public GameObject[] Activities;

    public string[] Objectives_Text;

    public string[] Messages;

    public GameObject CurrentObjective;

    void Awake()
    {
    }

    void Start () 
	{
        if (!instance)
        {
            instance = this;
        }
    
        Activities[0].SetActive(true);
        // CurrentObjective's second child must carry a Text for the objective label.
        CurrentObjective.transform.GetChild(1).GetComponent<Text>().text = Objectives_Text[0];

    }

    public void UpdateTask(int objectiveindex)
    {
        // The kill is reported on every call, including for the last objective, before the index
        // check.
        if(levelComplete == false)
        Level.instance.IncKillCount();
        
        // For the last index nothing else changes, since there is no next activity to show.
        if(objectiveindex != Objectives.Length-1)
        {
            // Takes the done flag from the DetectTriggera component on that activity, before the
            // done activities are hidden.
            Objectives[objectiveindex] = Activities[objectiveindex].GetComponent<DetectTriggera>().done;
            //DisableObjectives
            for(int i=0;i<Objectives.Length; i++)
            {
                if (Objectives[i])
                {
                    Activities[i].SetActive(false);
                }
            }

            Debug.Log(objectiveindex);
            // Being static, the value is shared by all instances and survives scene loads.
            LastDoneObjective = objectiveindex;
            UpdateNextObjectivenow(objectiveindex);
        }
    }



    public void UpdateNextObjectivenow(int objectiveindex)
    {
        // The next activity and text are shown only if that objective is not already done.
        // objectiveindex + 1 must be valid in all three arrays.
        if (!Objectives[objectiveindex + 1])
        {
            Activities[objectiveindex + 1].SetActive(true);
            CurrentObjective.transform.GetChild(1).GetComponent<Text>().text = Objectives_Text[objectiveindex + 1];

        }
        
    }
    void Update () 
	{	
	}
	}
