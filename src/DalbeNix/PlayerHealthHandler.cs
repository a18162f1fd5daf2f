/*
 * Links the player's health image to DevPlayerHealth. Damage goes through DevPlayerHealth, which
 * applies armor. When the returned health reaches 0, or the player touches water, OnLevelFail is
 * sent. The isDead flag stops repeat damage and a second fail. GamePlayManager.PlayerRevive calls
 * ReviveHealth to refill both components.
 */
using UnityEngine;
using UnityEngine.UI;
using DalbeNix;
using DG.Tweening;


namespace DalbeNix
{
    [DevClassHeader("Player Health Handler", true, "icon_v2")]
    public class PlayerHealthHandler : DevMonoBehaviour
    {
        
            
        
        public Image playerHealthImage;
        public float currentHealth;
        [HideInInspector] public bool isDead;
        /// <summary>
        /// Assigned on each OnEnable, so the most recently enabled handler wins.
        /// </summary>
        public static PlayerHealthHandler instance;
        public DevPlayerHealth playerHealth;


        [Header("--- Health & Stamina ---")]
        [Range(1f, 100f)]
        public float maxHealth = 100f;

        #region Unity Functions
        private void OnEnable()
        {
            instance = this;
            SetCurrentHealth();
        }

        #endregion



        public void SetCurrentHealth()
        {
            // Health comes from the image's current fill, so a fill of 0.75 gives 75. The tween
            // then runs to that same fill over one second. Enabling the handler also clears
            // isDead.
            currentHealth = playerHealthImage.fillAmount * 100;            
            playerHealthImage.DOFillAmount(currentHealth / 100, 1);
            isDead = false;
        }


        public void ReviveHealth()
        {
            playerHealthImage.fillAmount = 1;
                currentHealth = 100;

            // Resets to fixed values, 100 health and 70 armor. The totals are set too, so the bar
            // fractions use them. A later 40-damage hit takes 20 from each, leaving 50 armor and
            // 80 health.
            playerHealth.healthAmount = 100;
            playerHealth.totalHealth = 100;
            playerHealth.totalArmor = 70;
            playerHealth.armorAmount = 70;
            playerHealth.isdead = false;
            playerHealth.healthBar.fillAmount = 1;
            playerHealth.armorBar.fillAmount = 1;
            isDead = false;
           
        }
        public void TakeDamage(DevDamage damage, bool hitReaction)
        {
            if (isDead) return;

            // The hit point is moved to the player's x and z at the hit's height. The rotation
            // points from the hit toward the player.
            var rot = Quaternion.LookRotation(new Vector3(transform.position.x, damage.hitPosition.y, transform.position.z) - damage.hitPosition);
            SendMessage("TriggerHitParticle", new DevHittEffectInfo(new Vector3(transform.position.x, damage.hitPosition.y, transform.position.z), rot, damage.attackName), SendMessageOptions.DontRequireReceiver);

            {
                // Takes the remaining health returned by DevPlayerHealth. That component has
                // already updated its own bars.
                currentHealth = playerHealth.TakeDamage(damage.value); 
            }
            UpdateDamageUI();
           
            if (damage.sender != null) damage.sender.SendMessage("PlayHitSound", SendMessageOptions.DontRequireReceiver);
        }
        private void UpdateDamageUI()
        {
            // Only the death case is handled here. Other health changes are shown by
            // DevPlayerHealth's bars.
            if (currentHealth <= 0)
            {
                isDead = true;
                playerHealthImage.fillAmount = 0;
                EventHandler.OnLevelFail.Send();
            }
        }



        private void OnCollisionEnter(Collision col)
        {
            // Matches any tag that contains "Water", not only an exact match. Like a death by
            // damage, it fails the level once.
            if (col.gameObject.tag.Contains("Water") && !isDead)
            {
                isDead = true;
                EventHandler.OnLevelFail.Send();
            }

        }
  
    }
}
