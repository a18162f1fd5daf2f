/*
 * Counts hits and fires UnityEvents when tagged colliders enter this trigger, with a one-shot
 * completed flag guarding each path. With checkLayer set, only objects on the Enemy layer that
 * also carry the Enemy tag count; otherwise Player and blaster tags are handled.
 */
using UnityEngine;
using UnityEngine.Events;

public class ActionDone_OnTrigger : MonoBehaviour
{
    public UnityEvent onTrigger;
    public UnityEvent onHit;
    /// <summary>
    /// Static, so every instance adds to and reads one shared total; each instance's Start zeroes
    /// it, and both blaster triggers and Bullet collisions raise it.
    /// </summary>
    public static int hitCount = 0;
    public bool checkLayer;
    private bool completed;


    // Start is called before the first frame update
    void Start()
    {
        hitCount = 0;
    }

    private void InvokeCallBack()
    {
        if (onTrigger != null)
        {
            onTrigger.Invoke();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (checkLayer)
        {
            if (other.gameObject.layer == LayerMask.NameToLayer("Enemy") && other.gameObject.CompareTag("Enemy"))
            {
                if (completed)
                    return;
                completed = true;
                InvokeCallBack();
            }
        }
        else
        {
            if (other.CompareTag("Player"))
            {
                if (completed)
                    return;
                completed = true;
                // Only this branch schedules reset, so the flag reopens two seconds after a Player
                // entry; the other branches leave it set until reset is called.
                Invoke("reset", 2f);
                InvokeCallBack();
            }

            else if (other.CompareTag("blaster"))
            {
                if (completed)
                    return;
                completed = true;
                hitCount++;
                if (onHit != null)
                    onHit.Invoke();
                // The callback fires once the count has reached two, also when a bullet hit has
                // already taken it past two.
                if (hitCount>=2)
                {
                    InvokeCallBack();
                }
            }
        }
    }



    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.gameObject.CompareTag("Bullet"))
        {
            // Adds to the shared count without setting completed or invoking any event, so a
            // Bullet hit only takes effect at the next blaster check.
            hitCount++;
        }
    }

    public void reset()
    {
        completed = false;
    }

    public void remove_autoTrigger()
    {
        Destroy(gameObject);
    }
}
