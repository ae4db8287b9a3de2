using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

public class JumpHpld : Action
{
    public JumpOnObj Jumper;
    public int addFlames = 3;
    int rpeatFlames;

    public override void OnStart()
    {
        
    }

    public override TaskStatus OnUpdate()
    {
        rpeatFlames = rpeatFlames - 1;

        // Fires on the first update and then every addFlames+1 updates, adding two frames to the
        // jumper.
        if(rpeatFlames < 0)
        {
            Jumper.addFlames = Jumper.addFlames + 2;
            rpeatFlames = addFlames;
        }

        return TaskStatus.Running;
    }
}
