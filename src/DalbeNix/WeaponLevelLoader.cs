/*
 * Applies a weapon's stored current level to a vShooterWeapon on Awake. It copies fire rate into
 * shootFrequency, magazine size into clipSize, and damage into both minDamage and maxDamage, so
 * every shot deals the same damage.
 */
namespace DalbeNix {
    using System.Linq;
    using UnityEngine;

    public class WeaponLevelLoader : MonoBehaviour {

        public int weaponID;
        public vShooterWeapon vShooterWeapon;

        private NonConsumableWeapon weapon;
        private NonConsumableWeaponsLevel weaponLevel;

        private void Awake() {
            LoadWeaponAttibutes();
        }

        public void LoadWeaponAttibutes() {
            weapon = WeaponsInventoryManager.instance.GetNonConsumableWeaponByID(weaponID);
            weaponLevel = weapon.weaponLevelsList.Where(a => a.levelNo == weapon.currentLevelNo).FirstOrDefault();
            LoadWeaponData();
        }

        private void LoadWeaponData() {
            this.vShooterWeapon.shootFrequency = weaponLevel.bulletFireRate;
            this.vShooterWeapon.clipSize = weaponLevel.weaponMagazineSize;
            // Convert.ToInt32 rounds half to even, so 12.5 damage becomes 12 and 13.5 becomes 14.
            this.vShooterWeapon.minDamage = System.Convert.ToInt32(weaponLevel.bulletDamage);
            this.vShooterWeapon.maxDamage = System.Convert.ToInt32(weaponLevel.bulletDamage);
        }
    }
}
