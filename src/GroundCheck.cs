using UnityEngine;

public class GroundCheck : MonoBehaviour
{
    public bool onGround;

	// Use this for initialization
	void Start ()
    {
		
	}

    /// <summary>
    /// Only ever sets true; JumpOnObj clears it while frames remain.
    /// </summary>
    void OnTriggerStay(Collider hit)
    {
        onGround = true;
    }

    // Update is called once per frame
    void Update ()
    {
		
	}
}
