/*
 * SpawnPrefab puts a copy of prefab at a fixed world position, activates it and sends it OnSpawn
 * with the prefab's Actor. AimWeapon flips always-aiming and lock-on on the shooter manager
 * together.
 */
using CoverShooter;
using UnityEngine;


public class SpawnEnemyDummy : MonoBehaviour{

    public string RightStickClick;

    public GameObject prefab;
    public Vector3 position;
    public vShooterManager shooterManager;

  public void SpawnPrefab()
    {
        Debug.Log("Enemy Spawned");
        var inst = Instantiate(prefab);
        inst.transform.parent = null; //We're unparenting these after instantiating so they don't inherit their spawnpoints' transforms
        inst.transform.position = position;
        inst.SetActive(true);

        inst.SendMessage("OnSpawn", prefab.GetComponent<Actor>());
    }

 public void AimWeapon()
    {
        // The two flags are flipped separately, so if they start out different they stay
        // different.
        shooterManager.alwaysAiming=!shooterManager.alwaysAiming;
        shooterManager.useLockOn = !shooterManager.useLockOn;
    }

}
