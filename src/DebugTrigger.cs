using UnityEngine;

public class DebugTrigger : MonoBehaviour
{
    // Turns on Load's step-by-step log.
    public static bool debugBool;
}
