/*
 * Loads the MainMenu scene asynchronously two seconds after the splash scene starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour {

	void Start () {
        Invoke ("LoadMainMenu", 2f);      

	}
	void LoadMainMenu()
	{
		SceneManager.LoadSceneAsync ("MainMenu");
	}
}
