/*
 * Tracks an NPC's health, shrinks a fill bar along x as damage lands and raises local and global
 * death events at zero. Enabling the object restores full health, so a re-enabled NPC starts over.
 * TakeDamage subtracts the hit, records the weapon, updates the bar and then notifies damage
 * listeners.
 */
using UnityEngine;
using UnityEngine.Events;

namespace DalbeNix
{
    [DevClassHeader("NPC Health Handler", true,"icon_v2")]
    public class NPCHealthHandler: DevMonoBehaviour
    {
        [Header("--- Health & Stamina ---")]
        public float maxHealth = 100f;
        public float healthRecovery;

        [HideInInspector]
        public Transform lookAtTarget;
        [Tooltip("Check this if you want Health Bar to lookAt some Target, most prefrebaly Main Camera")]
        public bool useLookAtFeature;

        public GameObject fillBar;
        Vector3 barScale;
        public float currentHealth;

        [HideInInspector]
        public bool isDead;
      

        [HideInInspector]
        public OnReceiveDamage onReceiveDamage = new OnReceiveDamage();
        [HideInInspector]
        public OnDead onDead = new OnDead();

        NonConsumableWeaponTypes killedByWeapon;
        
        private void OnEnable()
        {
            SetCurrentHealth();
        }

        /// <summary>
        /// Caches the bar's current scale so that only its x component changes later; y and z keep
        /// their authored values. The bar is shown full again, as a death left it hidden and empty.
        /// </summary>
        public void SetCurrentHealth()
        {          
            currentHealth = maxHealth;
            barScale = fillBar.transform.localScale;
            isDead = false;
            barScale.x = 1;
            fillBar.transform.localScale = barScale;
            fillBar.transform.parent.gameObject.SetActive(true);
        }

        public void TakeDamage(DevDamage damage, NonConsumableWeaponTypes weaponType)
        {
            // Hits after death are dropped, so the death events fire once per life.
            if(isDead)
            {
                return;
            }

            // The hit point is moved onto the NPC's vertical axis at the hit's height, so the
            // effect faces horizontally from the hit toward the NPC.
            Quaternion hitRotation = Quaternion.LookRotation(new Vector3(transform.position.x, damage.hitPosition.y, transform.position.z) - damage.hitPosition);
            SendMessage("TriggerHitParticle", new DevHittEffectInfo(new Vector3(transform.position.x, damage.hitPosition.y, transform.position.z), hitRotation, damage.attackName), SendMessageOptions.DontRequireReceiver);

            currentHealth -= damage.value;
            // Stored before UpdateDamageUI, which sends it with the kill event when health runs
            // out.
            killedByWeapon = weaponType;
            UpdateDamageUI();

            if(damage.sender != null)
            damage.sender.SendMessage("PlayHitSound", SendMessageOptions.DontRequireReceiver);

            // Runs after the bar update, so on a killing hit damage listeners hear of it after
            // onDead and the global death events.
            onReceiveDamage.Invoke(damage);
        }

        void UpdateDamageUI()
        {
            // Health is not clamped; with 100 max and 40 left the bar scale is 0.4, and any value
            // at or below zero counts as death.
            if (currentHealth > 0)
            {
                barScale.x = (currentHealth / maxHealth);
            }
            else
            {
                isDead = true;
                barScale.x = 0;
                fillBar.transform.parent.gameObject.SetActive(false);
                onDead.Invoke();
                EventHandler.OnWeaponKill.Send(killedByWeapon);
                EventHandler.OnEnemyDead.Send();
            }
            fillBar.transform.localScale = barScale;
        }     
    }
}
