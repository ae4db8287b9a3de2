using UnityEngine;

public class ItemState : MonoBehaviour
{
    public GameObject itemCouldDestoryThis;
    /// <summary>
    /// Save writes it as two digits; Load uses it as an index into items_WithNum.
    /// </summary>
    public int itemNumForSaving = 0;
    public int tubeNumForCheck = 0;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
