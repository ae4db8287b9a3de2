using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

public class TurnStoneRenew : Action
{
    public SharedGameObject stoneObj;

    // Use this for initialization
    public override void OnStart()
    {
        
    }

    // Update is called once per frame
    public override TaskStatus OnUpdate()
    {
        Debug.Log(stoneObj.Name);
        // Runs on every update while the task is running, not once; needs an Interactable
        // component.
        stoneObj.Value.GetComponent<Interactable>().Interact();

        return TaskStatus.Running;
    }
}
