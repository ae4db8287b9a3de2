/*
 * A Behavior Designer task that starts a jump whenever the ground check reports contact, and it
 * always returns Running.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

public class JumpTrigger : Action
{
    public SharedInt addFlames;
    public SharedFloat setVelocity;
    public JumpOnObj Jumper;
    public SharedVector3 velocity;
    public SharedFloat jumpVelocity;

    public GroundCheck groundCheck;

    // Use this for initialization
    public override void OnStart()
    {
        
    }

    // Update is called once per frame
    public override TaskStatus OnUpdate()
    {
        if(groundCheck.onGround == true)
        {
            // This runs on every update while grounded, so the shared jumpVelocity grows by the
            // scale each time; for example, scale 1 over three grounded updates adds 3.
            jumpVelocity.Value += Jumper.transform.localScale.x;
            // Giving JumpOnObj a frame count makes it clear onGround for those steps.
            Jumper.addFlames = addFlames.Value;
            Jumper.canJump = true;
        }

        return TaskStatus.Running;
    }
}
