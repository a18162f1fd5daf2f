/*
 * Each frame, turns a UI arrow toward the current target as seen from a fixed camera and writes
 * the horizontal distance as whole meters. Up and down hints appear when the target is more than
 * 10 units above or below the camera, unless it is horizontally closer than MinDistance. The
 * target is set by SetTarget or SetEnemyTarget, or cleared by ResetTarget, after which the next
 * Update hides both hints and changes nothing else.
 */
using UnityEngine;
using UnityEngine.UI;

public class Navigator : MonoBehaviour {
    
    //    				 'tpsCamera' should be an object
    //			whose Position will not be changed or rotated during level,
    //				it "should" not be using "Smooth Follow" script too.

    public GameObject    playerTargetDestination,
                        
                        tpsCamera,
                        targetPointing_Arrow;

    /// <summary>
    /// Horizontal distance below which both height hints are hidden; SetTargetDistance replaces it.
    /// </summary>
    public float MinDistance = 15f;

    public Text distance_Text;

    /// <summary>
    /// Target_T is the starting target set in the Inspector, and the setters keep it equal to
    /// playerTargetDestination.
    /// </summary>
    public GameObject Target_T, UpMSG, DownMSG;

    void Update()
    {
        ArrowRotation_To_TargetDirection();
    }
    public void SetTarget(GameObject target)
    {
        playerTargetDestination = target;
        Target_T = target;
    }
    public void SetEnemyTarget()
    {
        // FindGameObjectWithTag returns one object tagged Enemy, or null if there is none; a null
        // target makes the next Update hide both hints.
        GameObject enemy = GameObject.FindGameObjectWithTag("Enemy");
        playerTargetDestination = enemy;
        Target_T = enemy;
    }
    public void SetTargetDistance(float dis)
    {
        MinDistance = dis;
    }
    public void ResetTarget()
    {
        playerTargetDestination = null;
        Target_T = null;
    }
    void Start()
    {
        // Copies the starting Target_T into playerTargetDestination, so a target set in the
        // Inspector is tracked from the first frame.
        SetTarget(Target_T);
        playerTargetDestination = Target_T;
    }
    void OnDisable()
    {
        // The hints are hidden on disable only when a distance text is assigned.
        if (distance_Text)
        {
            if (UpMSG != null)
            {
                UpMSG.SetActive(false);
            }
            if (DownMSG != null)
            {
                DownMSG.SetActive(false);
            }
        }
    }
    void ArrowRotation_To_TargetDirection()
    {
        if (playerTargetDestination == null)
        {
            if (UpMSG != null)
            {
                UpMSG.SetActive(false);
            }
            if (DownMSG != null)
            {
                DownMSG.SetActive(false);
            }
                return;
        }

        Transform   camera_Transform = tpsCamera.transform;
        Vector3     toTarget = playerTargetDestination.transform.position - camera_Transform.position;
        // Vector3.Angle is unsigned, from 0 to 180; the sign of the cross product along the
        // camera's up axis tells left from right. A target straight ahead gives 0, and one at 90
        // degrees to the camera's right gives -90, turning the arrow clockwise.
        float       angle = Vector3.Angle(toTarget, camera_Transform.forward);
        Vector3     cross = Vector3.Cross(toTarget, camera_Transform.forward);
        angle *= Mathf.Sign(Vector3.Dot(cross, camera_Transform.up));
        targetPointing_Arrow.transform.localEulerAngles = new Vector3(0, 0, angle);

        //--- Show Distance Text in Canvas ---//
        Vector3 PlayerPos = new Vector3(playerTargetDestination.transform.position.x - camera_Transform.position.x, 0, playerTargetDestination.transform.position.z - camera_Transform.position.z);
        // Height is left out. For example, an offset of (3, 20, 4) gives a Distance of 5 and a
        // Distance_Y of 20, which shows the up hint.
        float Distance = PlayerPos.magnitude;

        Vector3 PlayerPos_Y = new Vector3(0, playerTargetDestination.transform.position.y - camera_Transform.position.y, 0);
        float Distance_Y = PlayerPos_Y.magnitude;

        // A height difference of 10 or less hides both hints; a larger one shows the up or the
        // down hint.
        if (!(Distance_Y > 10f))
        {
            if (UpMSG != null)
            {
                UpMSG.SetActive(false);
            }
            if (DownMSG != null)
            {
                DownMSG.SetActive(false);
            }
        }
        else
        {
            if (UpMSG != null)
            {
                UpMSG.SetActive(PlayerPos_Y.y > 0);
            }
            if (DownMSG != null)
            {
                DownMSG.SetActive(PlayerPos_Y.y < 0);
            }
        }
        // The cast cuts off the fraction, so 7.9 shows as "7m".
        distance_Text.text = ((int)Distance) + "m";

        // Checked after the height test, so when the target is close the hints stay hidden
        // whatever the height difference.
        if (Distance < MinDistance)
        {
            if (UpMSG != null)
            {
                UpMSG.SetActive(false);
            }
            if (DownMSG != null)
            {
                DownMSG.SetActive(false);
            }
        }

    }
}
