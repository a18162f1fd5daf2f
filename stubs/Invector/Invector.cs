// Stand-in for the Invector third-person controller and shooter: the fields the game reads and writes.
using UnityEngine;

namespace Invector.CharacterController
{
    public class vThirdPersonController : MonoBehaviour
    {
        public static vThirdPersonController instance;
        public bool isDead;
        public bool triggerDieBehaviour;
        public float currentHealth;
        public int maxHealth = 100;

        void Awake() { instance = this; }
    }
}

public class vShooterWeapon : MonoBehaviour
{
    public float shootFrequency;
    public int clipSize;
    public int maxDamage;
    public int minDamage;
}

public class vShooterManager : MonoBehaviour
{
    public bool alwaysAiming;
    public bool useLockOn;
}
