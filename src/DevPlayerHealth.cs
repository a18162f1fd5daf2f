/*
 * Keeps health and armor values with their UI bars. Start records the starting amounts as totals,
 * so the bars show fractions of them. While any armor remains, each hit is halved, and that half
 * is taken from armor and also from health. For example, armor 70, health 100 and damage 40 leave
 * armor 50 and health 80. With no armor left, the full damage goes to health. The remaining health
 * is returned to the caller, and when it is exactly 0 isdead is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class DevPlayerHealth : MonoBehaviour
{

    public Image healthBar, armorBar;


    public float healthAmount, armorAmount, totalHealth,totalArmor;
    public float damageToDone;
    public bool isdead;
    // Start is called before the first frame update
    void Start()
    {
        totalArmor = armorAmount;
        totalHealth = healthAmount;
    }

    public float TakeDamage(float damageAmount)
    {
        if (isdead== false)
        {
            damageToDone = damageAmount;
            if (armorAmount > 0)
            {
                damageToDone = damageAmount * 0.5f;
                armorAmount -= damageToDone;
                armorAmount = (armorAmount > 0) ? armorAmount : 0;
                armorBar.fillAmount = (armorAmount / totalArmor);
            }
            if (healthAmount > 0)
            {
                healthAmount -= damageToDone;
                healthAmount = (healthAmount > 0) ? healthAmount : 0;
                healthBar.fillAmount = (healthAmount / totalHealth);

                if (healthAmount == 0)
                {

                    isdead = true;
                    Debug.Log("Dead");
                }
            }
            // After death, later calls change nothing and return the health left, which is 0.
            return healthAmount;
        }
        else
        {
            return healthAmount;
        }


    }
    public void stopTimeOnDeath()
    {
        Time.timeScale = 0f;
    }
}
