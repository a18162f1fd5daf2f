using UnityEngine;

public class ControllerSwitch : MonoBehaviour {
    /// <summary>
    /// Static, so its value survives ReloadLevel. Every load shows the second layout and Awake
    /// sets it to match that; each switch flips it once more.
    /// </summary>
    public static bool con=false;
    public GameObject[] Controller1;
    public GameObject[] Controller2;

	// Use this for initialization
	void Awake ()
    {
        con = false;
        ChangeController();
    }
	
	void Start ()
    {
    	
	}

    // Update is called once per frame
    void Update()
    {

    }

    public void ControllerChanger()
    {
        if (con)
        {
            ChangeController1();
        }
        else if (!con)
        {
            ChangeController();
        }
    }
    public void ChangeController()
    {
        for(int i=0;i<Controller1.Length;i++)
        Controller1[i].SetActive(false);
        for (int i = 0; i < Controller2.Length; i++)
            Controller2[i].SetActive(true);

        // Both arrays need at least four entries; the layout being shown takes over the positions
        // of elements 1 and 3 from the hidden one.
        Controller2[1].transform.position = Controller1[1].transform.position;
        Controller2[3].transform.position = Controller1[3].transform.position;
        con = !con;
    }

    public void ChangeController1()
    {
        for (int i = 0; i < Controller1.Length; i++)
            Controller1[i].SetActive(true);
        for (int i = 0; i < Controller2.Length; i++)
            Controller2[i].SetActive(false);

        Controller1[1].transform.position = Controller2[1].transform.position;
        Controller1[3].transform.position = Controller2[3].transform.position;
        con = !con;
    }



    public void ReloadLevel()
    {
        // Replaces the whole scene; con is the only part of this class's state that carries over.
        Application.LoadLevel("GamePlayScene");
    }
    
}
