// Stand-in for the Cover Shooter actor component.
using UnityEngine;

namespace CoverShooter
{
    public class Actor : MonoBehaviour { }
}
