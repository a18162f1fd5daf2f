// Stand-in for the EVP vehicle camera: a component that is switched on and off.
using UnityEngine;

namespace EVP
{
    public class VehicleCameraController : MonoBehaviour { }
}
