// A small replacement of Behavior Designer's runtime types: shared variables and the Action task
// that the project's tasks extend. The start ticks the tasks itself, as the behaviour tree would.
namespace BehaviorDesigner.Runtime
{
    public class SharedVariable<T>
    {
        public string Name { get; set; }
        public T Value { get; set; }
    }

    public class SharedInt : SharedVariable<int> { }
    public class SharedFloat : SharedVariable<float> { }
    public class SharedVector3 : SharedVariable<UnityEngine.Vector3> { }
    public class SharedGameObject : SharedVariable<UnityEngine.GameObject> { }
}

namespace BehaviorDesigner.Runtime.Tasks
{
    public enum TaskStatus { Running }

    public abstract class Action
    {
        public virtual void OnStart() { }

        public abstract TaskStatus OnUpdate();
    }
}
