/*
 * Deactivates every EnvForLevel entry except the one at index GameConstants.LEVELNO and other
 * slots holding that same object. LEVELNO must be a valid index.
 */
using UnityEngine;
using DRAVOLIN.Managers;

public class EnvironmentManager : MonoBehaviour
{
    public GameObject[] EnvForLevel;
    // Use this for initialization
    void Start () {

        for (int i = 0; i < EnvForLevel.Length; i++)
        {
            if (i == GameConstants.LEVELNO)
                continue;
            else
            {
                if (EnvForLevel[i] != EnvForLevel[GameConstants.LEVELNO])
                {
                    EnvForLevel[i].SetActive(false);
                }
            }
        }
    }
}
