/*
 * Handles a breakable security camera. On Start it reads PlayerPrefs under the camera's name and
 * applies the damaged state at once if the stored value is 1. DamageCamera stops animation and
 * collision, hides every child, swaps in the damaged material, adds the name to
 * GameConstants.prefNames and fires OnCameraDestroy.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using DalbeNix;
using DRAVOLIN.Managers;

public class SecurityCamerasHandler : MonoBehaviour {

    private Animator cameraAnimator;
    private BoxCollider cameraBoxCollider;

    public string cameraName;
    public Material cameraDamagedMaterial;
    public UnityEvent OnCameraDestroy;

    // Use this for initialization
    void Start() {

        cameraBoxCollider = GetComponent<BoxCollider>();
        cameraAnimator = GetComponent<Animator>();

        // GetInt returns 0 for a missing key, so a camera with no saved entry starts intact.
        if (PlayerPrefs.GetInt(cameraName) == 1) {
            DamageCamera();
        }

    }

    public void DamageCamera() {

        if (cameraAnimator != null) {
            cameraAnimator.enabled = false;
        }

        if (cameraBoxCollider != null) {
            cameraBoxCollider.enabled = false;
        }

        if (GetComponent<Animation>() != null) {
            GetComponent<Animation>().enabled = false;
        }

        for (int i = 0; i < transform.childCount; i++) {
            transform.GetChild(i).gameObject.SetActive(false);
        }

        // This line requires a MeshRenderer on the same object.
        GetComponent<MeshRenderer>().material = cameraDamagedMaterial;

        // A completed level saves every name in prefNames, so the camera stays destroyed.
        GameConstants.prefNames.Add(cameraName);

        // Listeners also fire when the damaged state is restored on Start.
        OnCameraDestroy.Invoke();
    }
}
