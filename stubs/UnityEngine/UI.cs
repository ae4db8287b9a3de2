// A plain stand-in for Unity's UI components: only the values that the project reads and writes.
namespace UnityEngine.UI
{
    public class InputField : MonoBehaviour
    {
        public string text;
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }
}
