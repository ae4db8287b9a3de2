/*
 * A Behavior Designer task that keeps running and periodically lengthens Jumper's jump window by
 * two steps.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

public class JumpHpld : Action
{
    public JumpOnObj Jumper;
    public int addFlames = 3;
    int repeatFlames;

    public override void OnStart()
    {
        
    }

    public override TaskStatus OnUpdate()
    {
        repeatFlames = repeatFlames - 1;

        // The counter starts at 0, so the first update adds 2 and resets it to 3; after that,
        // every fourth update adds 2.
        if(repeatFlames < 0)
        {
            Jumper.addFlames = Jumper.addFlames + 2;
            repeatFlames = addFlames;
        }

        return TaskStatus.Running;
    }
}
