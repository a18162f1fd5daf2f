/*
 * Blows a vault door apart. InvokeBlastVault schedules BlastVault after timeToBlast seconds.
 * BlastVault shows the explosion object, makes every child Rigidbody non-kinematic and pushes each
 * one away. The Rigidbody list is collected from the children on Start.
 */
using UnityEngine;
using DRAVOLIN.Managers;

public class VaultDoorHandler : MonoBehaviour {

    public Rigidbody[] vaultRigidbodyList;

    public float force;
    public float radious;
    public float timeToBlast;

    public GameObject explosionObject;

    private void OnEnable() { }

    // Use this for initialization
    void Start() {

        vaultRigidbodyList = GetComponentsInChildren<Rigidbody>();
    }

    public void BlastVault() {

        ActiveExplosion();
        

        foreach (Rigidbody vaultRigidBody in vaultRigidbodyList) {
            // Kinematic bodies ignore forces, so this has to come before AddExplosionForce.
            vaultRigidBody.isKinematic = false;
            // The blast centre is the door's position, so the radius is measured from there.
            vaultRigidBody.AddExplosionForce(force, transform.position, radious);
        }
    }

    public void InvokeBlastVault() {

        Debug.Log("Blast Vault");
        // Invoke finds BlastVault by its name string, so renaming the method stops the delayed
        // blast.
        Invoke("BlastVault", timeToBlast);
    }

    void ResetFillBarImage() {

    }

    void ActiveExplosion()
    {
        explosionObject.SetActive(true);

        // The death sound plays only when the player is outside the safe zone.
        if (!GameConstants.IN_SAFE_ZONE)
        {
            GameConstants.IN_SAFE_ZONE = false;
            DalbeNix.GamePlayManager.instance.PlayDeathSound();
        }
    }
}
