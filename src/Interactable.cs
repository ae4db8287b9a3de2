using UnityEngine;

public class Interactable : MonoBehaviour
{
    public Vector3 turnEulers;  // Euler degrees turned on each call

    public void Interact()
    {
        transform.Rotate(turnEulers);
    }
}
