using UnityEngine;

public class GroundCheck : MonoBehaviour
{
    public bool onGround;

	// Use this for initialization
	void Start ()
    {
		
	}

    /// <summary>
    /// Set while touching the ground, cleared on leaving it; JumpOnObj also clears it while frames remain.
    /// </summary>
    void OnTriggerStay(Collider hit)
    {
        onGround = true;
    }

    void OnTriggerExit(Collider hit)
    {
        onGround = false;
    }

    // Update is called once per frame
    void Update ()
    {
		
	}
}
