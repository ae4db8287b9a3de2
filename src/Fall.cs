/*
 * While not grounded, velocity is set straight down at fallSpeed, replacing any horizontal motion.
 */
using UnityEngine;

public class Fall : MonoBehaviour
{
    public float fallSpeed;
    public Rigidbody rigidbody;
    public GroundCheck groundCheck; 

	// Use this for initialization
	void Start ()
    {
		
	}

    void FixedUpdate()
    {
        if(groundCheck.onGround == false)
        {
            rigidbody.velocity = new Vector3(0, -fallSpeed, 0);
        }
    }
}
