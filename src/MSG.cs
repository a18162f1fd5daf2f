using UnityEngine;
using UnityEngine.UI;

public class MSG : MonoBehaviour {
    public float delay = 4f;

    /// <summary>
    /// Hides itself delay seconds after every enable.
    /// </summary>
    void OnEnable()
    {
        Invoke("hide", delay);
    }
    void hide()
    {
        gameObject.SetActive(false);
    }
}
