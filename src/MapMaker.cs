using UnityEngine;

public class MapMaker : MonoBehaviour
{
    public int mapHeight;
    public int mapLength;
    /// <summary>
    /// The whole map, row by column; the cells are the user's input, which the start sets.
    /// </summary>
    public static GameObject[,] map_Tile;
    public static GameObject[,] map_Item;
}
