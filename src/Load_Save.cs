/*
 * Saves the map held in MapMaker's static arrays as a PlayerPrefs string and rebuilds the scene
 * from one. The string stores each cell as two digits, ends each row with '/', wraps the tile grid
 * in '#' and the item grid in '$'. Load walks that layout and builds tiles before items, because
 * each item is parented to its tile.
 */
using UnityEngine;
using UnityEngine.UI;

public class Load_Save : MonoBehaviour
{
    public InputField inputCostumName;  // 自訂存檔名

    public Text debugShow;              // 測試顯示mapString用

    public Toggle officalCheck;         // 開關
    public bool isOffical;              // 是否官方圖
    public string costumName;           // 自訂存檔名宣告
    public string map_Costum;           // 自訂圖
    string saveName;                    // 占存檔名

    public GameObject[] tiles_NoNum;    // 塊類物件包娃娃
    public GameObject[] items_NoNum;    // 物件類物件包娃娃

    public GameObject[] tiles_WithNum;    // 塊類物件包娃娃(有號碼的)
    public GameObject[] items_WithNum;    // 物件類物件包娃娃(有號碼的)

    public string loadName;           // 讀取檔名
    public string loadMapString;        // 讀取字串位置
    string objNumString;                // 物件載入字串

    public float objInterval = 1f;
    int height = 0;
    int length = 0;



    // Use this for initialization
    void Start ()
    {
    }

    public void Save()
    {
        isOffical = officalCheck.isOn;
        costumName = inputCostumName.text;

        saveName = null;
        map_Costum = null;

        //1.命名是否為官方或自訂地圖
        if (isOffical)
        {
            // With the toggle on and the name "Map1", the key becomes "NMap1"; Load only finds it
            // if loadName carries the same prefix.
            saveName += "N";
        }
        else
        {
            saveName += "D";
        }

        //2.接檔名
        saveName += costumName;

        //3.接原地圖陣列字串
        map_Costum += "#";
        for (int i = 0; i < Camera.main.GetComponent<MapMaker>().mapHeight; i++)
        {
            for (int j = 0; j < Camera.main.GetComponent<MapMaker>().mapLength; j++)
            {
                // A leading zero makes 7 into "07" while 12 stays "12"; Load reads exactly two
                // characters per cell, so numbers must stay between 0 and 99.
                if (MapMaker.map_Tile[i, j].GetComponent<TileState>().tileNumForSaving < 10)
                {
                    map_Costum += "0";
                }
                map_Costum += MapMaker.map_Tile[i, j].GetComponent<TileState>().tileNumForSaving.ToString();
            }
            map_Costum += "/";
        }
        map_Costum += "#";

        //4.接物件地圖陣列字串
        map_Costum += "$";
        for (int i = 0; i < Camera.main.GetComponent<MapMaker>().mapHeight; i++)
        {
            for (int j = 0; j < Camera.main.GetComponent<MapMaker>().mapLength; j++)
            {
                if (MapMaker.map_Item[i, j].GetComponent<ItemState>().itemNumForSaving < 10)
                {
                    map_Costum += "0";
                }
                map_Costum += MapMaker.map_Item[i, j].GetComponent<ItemState>().itemNumForSaving.ToString();
            }
            map_Costum += "/";
        }
        // For a 2 by 2 map with tiles 1 to 4 and items 5 to 8, the value is
        // "#0102/0304/#$0506/0708/$".
        map_Costum += "$";

        //5.顯示字串至DebugText
        debugShow.text = saveName + "   " + map_Costum;

        //6.保存在遊戲裡
        PlayerPrefs.SetString(saveName, map_Costum);
    }

    public void Load()
    {
        // A name with no saved map loads nothing and leaves the scene as it is.
        if (PlayerPrefs.GetString(loadName) == "")
        {
            return;
        }

        // Items are children of tiles, so destroying ground's children also removes them.
        foreach (Transform child in Camera.main.GetComponent<GameSetUp>().ground)
        {
            Destroy(child.gameObject);
        }

        height = 0;
        length = 0;

        // The saved grid has to fit these dimensions, or indexing throws.
        MapMaker.map_Tile = new GameObject[Camera.main.GetComponent<MapMaker>().mapHeight, Camera.main.GetComponent<MapMaker>().mapLength];
        MapMaker.map_Item = new GameObject[Camera.main.GetComponent<MapMaker>().mapHeight, Camera.main.GetComponent<MapMaker>().mapLength];

        //1.讀取字串
        loadMapString = PlayerPrefs.GetString(loadName);

        //2.取得地圖陣列字串，生成物件於遊戲中
        int i = 0;

        for (i = 0; i < loadMapString.Length; i++)
        {
            if (loadMapString.Substring(i, 1) == "#")
            {
                break;
            }
        }

        Debug.Log(i + "  B" + loadMapString.Substring(0, 1));

        

        // Tracing the example: "01" is read at indices 1 and 2, "02" at 3 and 4, the '/' at 5
        // starts row 1 at column 0, and the '/' at 10 followed by '#' stops the loop with i at 10.
        i++;
        for (; i < loadMapString.Length; i++)
        {  
            if (loadMapString.Substring(i, 1) == "#")
            {
                break;
            }
            if(DebugTrigger.debugBool) Debug.Log(i + "  C");
            if (loadMapString.Substring(i, 1) == "/")
            {
                if (loadMapString.Substring(i + 1, 1) == "#")
                {
                    break;
                }
                if(DebugTrigger.debugBool) Debug.Log(i + "  _/is");
                i++;
                height++;
                length = 0;
            }
            if(DebugTrigger.debugBool) Debug.Log(i + "  D");
            objNumString += loadMapString.Substring(i, 1);
            i++;
            objNumString += loadMapString.Substring(i, 1);
            if(DebugTrigger.debugBool) Debug.Log(objNumString + "  E1");
            // The two digits index tiles_WithNum, so the saved numbers must follow that array's
            // order.
            GameObject map_Tile = Instantiate(tiles_WithNum[int.Parse(objNumString)],
                new Vector3(height * objInterval, -length * objInterval, 0),
                new Quaternion(0, 0, 0, 0),
                Camera.main.GetComponent<GameSetUp>().ground);

            MapMaker.map_Tile[height, length] = map_Tile;
            map_Tile.GetComponent<TileState>().lNumber = length;
            map_Tile.GetComponent<TileState>().hNumber = height;
            if(DebugTrigger.debugBool) Debug.Log("map_Tile");
            objNumString = null;

            length++;
        }

        height = 0;
        length = 0;

        // Skipping '/', '#' and '$' moves from 10 to 13, which is the first item digit.
        i += 3;
        for (; i < loadMapString.Length; i++)
        {
            if (loadMapString.Substring(i, 1) == "$")
            {
                break;
            }
            if(DebugTrigger.debugBool) Debug.Log(i + "  C2");
            if (loadMapString.Substring(i, 1) == "/")
            {
                if (loadMapString.Substring(i + 1, 1) == "$")
                {
                    break;
                }
                if (DebugTrigger.debugBool) Debug.Log(i + "  _/is");
                i++;
                height++;
                length = 0;
            }
            if(DebugTrigger.debugBool) Debug.Log(i + "  D2");
            objNumString += loadMapString.Substring(i, 1);
            i++;
            objNumString += loadMapString.Substring(i, 1);
            if(DebugTrigger.debugBool) Debug.Log(objNumString + "  E2");
            // Each item is placed under the tile at the same cell, one unit further along z.
            GameObject map_Item = Instantiate(items_WithNum[int.Parse(objNumString)],
                new Vector3(height * objInterval, -length * objInterval, 1),
                new Quaternion(0, 0, 0, 0),
                MapMaker.map_Tile[height, length].transform);

            MapMaker.map_Item[height, length] = map_Item;
            if (DebugTrigger.debugBool) Debug.Log("map_Item");
            objNumString = null;

            length++;
        }
    }

    // Update is called once per frame
    void Update ()
    {
        
    }

}
