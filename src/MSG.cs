using UnityEngine;
using UnityEngine.UI;

public class MSG : MonoBehaviour {
    public float delay = 4f;

    /// <summary>
    /// Hides itself delay seconds after every enable; either branch waits delay.
    /// </summary>
    void OnEnable()
    {
        if(delay == 4f)
        {
            Invoke("hide", delay);
        }else
            Invoke("hide", delay);
    }
    void hide()
    {
        gameObject.SetActive(false);
    }
}
