/*
 * Rebuilds the whole map in the scene from MapMaker's static tile and item grids after clearing
 * every child of ground.
 */
using UnityEngine;

public class GameSetUp : MonoBehaviour
{
    public Transform ground;
    GameObject[,] tiles;
    GameObject[,] items;
    public float objInterval = 1f;

    // Use this for initialization
    void Start ()
    {
    }

    public void SetUpWholeMap()
    {
        tiles = MapMaker.map_Tile;
        items = MapMaker.map_Item;

        // 刪除所有在畫面中的Object
        foreach (Transform child in ground)
        {
            Destroy(child.gameObject);
        }

        // 根據全地圖陣列來生成物件
        for (int i = 0; i < Camera.main.GetComponent<MapMaker>().mapHeight; i++)
        {
            for (int j = 0; j < Camera.main.GetComponent<MapMaker>().mapLength; j++)
            {

                // Row i and column j map to x = i × objInterval and y = −j × objInterval, and each
                // tile is parented under ground.
                GameObject map_Tile = Instantiate(MapMaker.map_Tile[i, j], new Vector3(i * objInterval, -j * objInterval, 0), new Quaternion(0, 0, 0, 0), ground);

                // The grid entry now points at the scene object, and TileState records the column
                // in lNumber and the row in hNumber.
                MapMaker.map_Tile[i, j] = map_Tile;
                map_Tile.GetComponent<TileState>().lNumber = j;
                map_Tile.GetComponent<TileState>().hNumber = i;

                // Items sit at z = 1 over their tile and are then parented to it; for example, row
                // 2, column 3 with interval 1 lands at (2, −3, 1).
                GameObject map_Item = Instantiate(MapMaker.map_Item[i, j], new Vector3(i * objInterval, -j * objInterval, 1), new Quaternion(0, 0, 0, 0));

                MapMaker.map_Item[i, j] = map_Item;
                map_Item.transform.parent = map_Tile.transform;
            }
        }
    }

    public void SetUpOneTile(int tileNum)
    {
    }

	// Update is called once per frame
	void Update ()
    {

	}
}
