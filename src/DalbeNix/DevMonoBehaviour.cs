using UnityEngine;

namespace DalbeNix
{
    /// <summary>
    /// Base of the DalbeNix components.
    /// </summary>
    public class DevMonoBehaviour : MonoBehaviour
    {
    }
}
