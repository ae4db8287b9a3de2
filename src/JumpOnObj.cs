/*
 * While addFlames is zero or more, each physics step clears groundCheck.onGround and counts down;
 * after that, canJump is cleared.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

public class JumpOnObj : MonoBehaviour
{
    public int addFlames;
    public Vector3 setVelocity;
    public Rigidbody rigidbody;
    public bool canJump;

    public GroundCheck groundCheck;
    
	// Use this for initialization
	void Start ()
    {
	}

    void FixedUpdate()
    {
        // For example, addFlames = 3 holds onGround false for four steps (3, 2, 1, 0).
        if (addFlames >= 0)
        {
            groundCheck.onGround = false;
            addFlames--;
        }
        else
        {
            canJump = false;
        }

    }
}
