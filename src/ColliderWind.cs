/*
 * Pushes every Rigidbody inside this trigger along this object's forward by power each physics
 * step, and drives this object's own Rigidbody forward by speed.
 */
using UnityEngine;

public class ColliderWind : MonoBehaviour
{
    public float power;
    public float speed;
    public Vector3 forward;

    // Use this for initialization
    void Start()
    {
        
    }

    void OnTriggerStay(Collider hit)
    {
        Debug.Log(hit.name);
        // forward is refreshed on every call, so rotating the object redirects the push at once.
        forward = transform.forward;

        if(hit.gameObject.GetComponent<Rigidbody>())
        {
            hit.gameObject.GetComponent<Rigidbody>().AddForce(forward * power);
        }
    }

    private void FixedUpdate()
    {
        // Fetches the Rigidbody every step, so this object must carry one.
        GetComponent<Rigidbody>().AddForce(transform.forward * speed);
    }
}
