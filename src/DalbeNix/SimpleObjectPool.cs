using UnityEngine;

namespace DalbeNix
{
    /// <summary>
    /// Hands out instances of the button prefab.
    /// </summary>
    public class SimpleObjectPool : DevMonoBehaviour
    {
        public GameObject prefab;

        public GameObject GetObject()
        {
            return Instantiate(prefab);
        }
    }
}
