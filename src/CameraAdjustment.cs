/*
 * Moves a camera between a vehicle-follow controller and a fixed viewpoint where touch input
 * orbits it. shiftCamera saves the current pose, disables VehicleCameraController and starts a
 * coroutine that eases m_transform toward cameraPoint. After stopTime seconds that coroutine
 * stops, and orbit limits are set up around the angles reached, which turns on per-frame orbiting
 * in Update. shiftToVCC reverses this: orbiting stops, the camera eases back to the saved pose,
 * the gun returns to its rest angles, and two seconds later the vehicle controller is enabled
 * again.
 */
using EVP;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraAdjustment : MonoBehaviour {

    public GameObject cameraPoint;
    public GameObject cameraPointBack;
    private VehicleCameraController vCC;
    public float smoothingFactor;
    public float stopTime;
    public Transform m_transform;
    public Transform gun_transform;
    private Vector3 cameraBackPos;
    private Quaternion cameraBackAngle;
    private bool canOrbit;
    public CameraOrbitSettings orbitSettings = new CameraOrbitSettings();

    private float m_orbitX;
    private float m_orbitY;
    private float gun_orbitX;
    private float gun_orbitY;
    private float m_orbitDistance;

    /// <summary>
    /// Holds Vector3.zero until InitializeGunOrbit first runs, so calling shiftToVCC before any
    /// orbit setup puts the gun at zero local angles.
    /// </summary>
    private Vector3 gunrest;

    void Start()
    {
        vCC = GetComponent<VehicleCameraController>();
    }

    public void shiftCamera()
    {
        cameraBackPos = this.gameObject.transform.position;
        cameraBackAngle = Quaternion.Euler(this.gameObject.transform.eulerAngles);
        vCC.enabled = false;
        // Started by name because StopCoroutine with a string only stops coroutines that were
        // started with the same string.
        StartCoroutine("CameraSmoothing");
        Invoke("StopCameraSmoothing",stopTime);
    }

    public void StopCameraSmoothing()
    {
        StopCoroutine("CameraSmoothing");
        InitializeMouseOrbit();
    }
    IEnumerator CameraSmoothing()
    {
       while (true)
       {
            // Lerp by Time.deltaTime times smoothingFactor covers a fixed share of the remaining
            // gap each frame: with a factor of 5 and 0.02 s frames that is 10 percent, so the
            // camera slows as it nears and does not arrive exactly before it is stopped.
            m_transform.rotation = Quaternion.Slerp(m_transform.rotation , cameraPoint.transform.rotation, Time.deltaTime * smoothingFactor);
            m_transform.position = Vector3.Lerp(m_transform.position, cameraPoint.transform.position, Time.deltaTime * smoothingFactor);
            yield return null;
        }


    }

    IEnumerator CameraSmoothingBack()
    {
        while (true)
        {
            // Uses double smoothingFactor, so the return closes the gap twice as fast per frame as
            // the move out.
            m_transform.rotation = Quaternion.Slerp(m_transform.rotation, cameraBackAngle, Time.deltaTime * smoothingFactor * 2f);
            m_transform.position = Vector3.Lerp(m_transform.position, cameraBackPos, Time.deltaTime * smoothingFactor * 2f);

            yield return null;
        }
    }

    public void shiftToVCC()
    {
        canOrbit = false;
        StopCoroutine("CameraSmoothing");
        StartCoroutine("CameraSmoothingBack");
        gun_transform.localEulerAngles = gunrest;
        Invoke("stopCameraBackSmoothing",2f);
    }

    public void stopCameraBackSmoothing()
    {
        StopCoroutine("CameraSmoothingBack");
        vCC.enabled = true;
    }

   
    void Update()
    {
        if (canOrbit)
        {
            Orbit();
        }
      
    }

    private void InitializeMouseOrbit()
    {
        Vector3 angles = m_transform.eulerAngles;
        this.m_orbitX = angles.y;
        this.m_orbitY = angles.x;

        // Limits yaw to 25 degrees either side of the angle reached on arrival, replacing the
        // inspector defaults; for a yaw of 90 the range becomes 65 to 115.
        orbitSettings.maxRotation = angles.y + 25;
        orbitSettings.minRotation = angles.y - 25;
        InitializeGunOrbit();
    }

    private void InitializeGunOrbit()
    {
        gun_transform.localEulerAngles = new Vector3(20.5f,-0.159f, 0);
        Vector3 angles = gun_transform.localEulerAngles;
        gunrest = gun_transform.localEulerAngles;
        this.gun_orbitX = angles.y;
        this.gun_orbitY = angles.x;

        orbitSettings.gunmaxRotation = angles.y + 25;
        orbitSettings.gunminRotation = angles.y - 25;
        // Set last, after all limits exist, so Update never orbits with stale bounds.
        canOrbit = true;
    }
    public void Orbit()
    {
        {

            m_orbitX += CnControls.CnInputManager.GetAxis("Touch Horizontal") * this.orbitSettings.horizontalSpeed;
            // Input accumulates into stored angles rather than into the transform, and vertical
            // input is subtracted, so positive Touch Vertical lowers the pitch value; at
            // horizontalSpeed 5, an axis value of 0.5 adds 2.5 degrees per frame.
            m_orbitY -= CnControls.CnInputManager.GetAxis("Touch Vertical") * this.orbitSettings.verticalSpeed;

            m_orbitY = Mathf.Clamp(this.m_orbitY, this.orbitSettings.minVerticalAngle, this.orbitSettings.maxVerticalAngle);
            m_orbitX = Mathf.Clamp(this.m_orbitX, this.orbitSettings.minRotation, this.orbitSettings.maxRotation);

            m_transform.rotation = Quaternion.Slerp(m_transform.rotation, Quaternion.Euler(m_orbitY, m_orbitX, 0), Time.deltaTime * this.orbitSettings.orbitDamping);

        }
    }

    public void GunRotation()
    {
        {

            gun_orbitX += CnControls.CnInputManager.GetAxis("Touch Horizontal") * this.orbitSettings.horizontalSpeed;
            gun_orbitY -= CnControls.CnInputManager.GetAxis("Touch Vertical") * this.orbitSettings.verticalSpeed;

            gun_orbitY = Mathf.Clamp(this.gun_orbitY, this.orbitSettings.minVerticalAngle, this.orbitSettings.maxVerticalAngle);
            gun_orbitX = Mathf.Clamp(this.gun_orbitX, this.orbitSettings.gunminRotation, this.orbitSettings.gunmaxRotation);

            gun_transform.localRotation = Quaternion.Slerp(gun_transform.localRotation, Quaternion.Euler(gun_orbitY, gun_orbitX, 0), Time.deltaTime * this.orbitSettings.orbitDamping);

        }
    }

    [System.Serializable]
    public class CameraOrbitSettings
    {
        public float distance = 10.0F;

        [Space(5)]
        public float horizontalSpeed = 5.0F;
        public float verticalSpeed = 2.5F;
        public float distanceSpeed = 10.0F;

        [Space(5)]
        public float minVerticalAngle = -20.0F;
        public float maxVerticalAngle = 80.0F;
        public float minDistance = 5.0F;
        public float maxDistance = 50.0F;

        [Space(5)]
        public float orbitDamping = 4.0F;
        public float distanceDamping = 4.0F;

        [Space(5)]
        public float minRotation = -90;
        public float maxRotation = 90;

        public float gunminRotation = -90;
        public float gunmaxRotation = 90;
    }
}
