using UnityEngine;
using UnityEngine.Events;

namespace DalbeNix
{
    /// <summary>
    /// One hit: how much, where, by which attack and from whom.
    /// </summary>
    [System.Serializable]
    public class DevDamage
    {
        public float value;
        public Vector3 hitPosition;
        public string attackName;
        public Transform sender;
    }

    /// <summary>
    /// Where and how a hit effect is shown, sent with the TriggerHitParticle message.
    /// </summary>
    public class DevHittEffectInfo
    {
        public Vector3 position;
        public Quaternion rotation;
        public string attackName;

        public DevHittEffectInfo(Vector3 position, Quaternion rotation, string attackName)
        {
            this.position = position;
            this.rotation = rotation;
            this.attackName = attackName;
        }
    }

    [System.Serializable]
    public class OnReceiveDamage : UnityEvent<DevDamage> { }

    [System.Serializable]
    public class OnDead : UnityEvent { }
}
