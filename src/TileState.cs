using UnityEngine;

public class TileState : MonoBehaviour
{
    public int hNumber;     // row
    public int lNumber;     // column
    /// <summary>
    /// Save writes it as two digits; Load uses it as an index into tiles_WithNum.
    /// </summary>
    public int tileNumForSaving = 0;
}
