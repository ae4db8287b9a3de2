// The start: builds what the scene would hold from the project's classes and plays Unity's part.
//   map NAME OFFICIAL TILES ITEMS   e.g. map Level1 false 0102/0305 0000/0100
//   play STEPS [hold]
using UnityEngine;
using UnityEngine.UI;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

public static class Program
{
    public static void Main(string[] args)
    {
        // Only the first word "map" selects the editor round trip, and any other first word plays
        // the stage.
        if (args[0] == "map")
        {
            // args[2] goes through bool.Parse, which accepts only "true" or "false" in any case
            // and throws FormatException otherwise.
            Map(args[1], bool.Parse(args[2]), args[3], args[4]);
            return;
        }
        Stage stage = new Stage(args.Length > 2 && args[2] == "hold");
        // args[1] is parsed again on each pass; a zero or negative count runs no steps.
        for (int step = 1; step <= int.Parse(args[1]); step++)
        {
            stage.Step();
            Debug.Log("step " + step + ": onGround " + stage.groundCheck.onGround + ", frames " + stage.jumper.addFlames
                + ", canJump " + stage.jumper.canJump + ", jumpVelocity " + stage.trigger.jumpVelocity.Value
                + ", player velocity " + stage.player.velocity + ", wind velocity " + stage.wind.velocity
                + ", stone facing " + stage.stone.forward);
        }
    }

    static void Map(string name, bool official, string tiles, string items)
    {
        Load_Save loadSave = MapScene(name, official, tiles, items);
        // The call finds GameSetUp through Camera.main, which MapScene has just set, so MapScene
        // must run first.
        Camera.main.GetComponent<GameSetUp>().SetUpWholeMap();
        loadSave.Save();
        Debug.Log(loadSave.debugShow.text);

        // Save keys the map by the name with N for an official map and D for any other, so "map
        // Level1 false" reloads from "DLevel1".
        loadSave.loadName = (official ? "N" : "D") + name;
        loadSave.Load();
        // Load may replace MapMaker's static arrays, so the loop reads them afresh. Both arrays
        // are indexed with map_Tile's bounds, so ITEMS needs at least as many rows and columns as
        // TILES.
        for (int i = 0; i < MapMaker.map_Tile.GetLength(0); i++)
        {
            for (int j = 0; j < MapMaker.map_Tile.GetLength(1); j++)
            {
                GameObject tile = MapMaker.map_Tile[i, j], item = MapMaker.map_Item[i, j];
                Debug.Log("row " + i + ", column " + j + ": " + tile.name + " at " + tile.transform.position
                    + ", " + item.name + " under " + item.transform.parent.name);
            }
        }
    }

    // The scene of the map editor: the main Camera with MapMaker and GameSetUp, the Load_Save with
    // its UI and numbered prefabs, and MapMaker's arrays filled with the prefabs that TILES and
    // ITEMS name.
    public static Load_Save MapScene(string name, bool official, string tiles, string items)
    {
        // Camera.main is static, so each call replaces the previous scene's camera, and the tests
        // run one at a time for this reason.
        Camera.main = new GameObject("Main Camera").AddComponent<Camera>();
        MapMaker mapMaker = Camera.main.gameObject.AddComponent<MapMaker>();
        Camera.main.gameObject.AddComponent<GameSetUp>().ground = new GameObject("Ground").transform;

        Load_Save loadSave = new GameObject("Load_Save").AddComponent<Load_Save>();
        // Save reads the name and the official flag from these UI fields and writes its report to
        // debugShow.
        loadSave.inputCostumName = loadSave.gameObject.AddComponent<InputField>();
        loadSave.inputCostumName.text = name;
        loadSave.officalCheck = loadSave.gameObject.AddComponent<Toggle>();
        loadSave.officalCheck.isOn = official;
        loadSave.debugShow = loadSave.gameObject.AddComponent<Text>();
        // There are 100 numbered objects so that every two-digit code 00–99 finds one, and each
        // one's index is the number it carries, so "Tile07" carries 7.
        loadSave.tiles_WithNum = new GameObject[100];
        loadSave.items_WithNum = new GameObject[100];
        for (int n = 0; n < 100; n++)
        {
            loadSave.tiles_WithNum[n] = new GameObject("Tile" + n.ToString("00"));
            loadSave.tiles_WithNum[n].AddComponent<TileState>().tileNumForSaving = n;
            loadSave.items_WithNum[n] = new GameObject("Item" + n.ToString("00"));
            loadSave.items_WithNum[n].AddComponent<ItemState>().itemNumForSaving = n;
        }

        // The cells are the numbered objects themselves, not copies, so two cells with the same
        // code hold the same object.
        MapMaker.map_Tile = Cells(tiles, loadSave.tiles_WithNum);
        MapMaker.map_Item = Cells(items, loadSave.items_WithNum);
        // mapHeight is the row count and mapLength the column count, so "0102/0305" gives 2 and 2.
        mapMaker.mapHeight = MapMaker.map_Tile.GetLength(0);
        mapMaker.mapLength = MapMaker.map_Tile.GetLength(1);
        return loadSave;
    }

    static GameObject[,] Cells(string rows, GameObject[] prefabs)
    {
        string[] row = rows.Split('/');
        // Each cell takes two digits and the column count comes from the first row, so "0102/0305"
        // gives 2×2 and cell [1, 0] is prefabs[3]. A shorter later row makes Substring throw, a
        // non-digit makes int.Parse throw, and an odd last digit is dropped.
        GameObject[,] cells = new GameObject[row.Length, row[0].Length / 2];
        for (int i = 0; i < cells.GetLength(0); i++)
        {
            for (int j = 0; j < cells.GetLength(1); j++)
            {
                cells[i, j] = prefabs[int.Parse(row[i].Substring(j * 2, 2))];
            }
        }
        return cells;
    }
}

// The scene of play: a player that falls and jumps, a wind facing +x, a turning stone, and the
// behaviour tree's tasks.
public class Stage
{
    public Rigidbody player, wind;
    public Transform stone;
    public GroundCheck groundCheck;
    public JumpOnObj jumper;
    public JumpTrigger trigger;
    /// <summary>
    /// The tasks are updated in array order. Without hold, tasks[1] is the stone task, which
    /// PlayTests calls directly.
    /// </summary>
    public Action[] tasks;
    /// <summary>
    /// These objects receive Start and FixedUpdate, in this order.
    /// </summary>
    GameObject[] objects;

    public Stage(bool hold)
    {
        player = new GameObject("Player").AddComponent<Rigidbody>();
        player.gameObject.AddComponent<Collider>();
        groundCheck = new GameObject("GroundCheck").AddComponent<GroundCheck>();
        // The ground check hangs under the player but is messaged on its own object.
        groundCheck.transform.parent = player.transform;
        Fall fall = player.gameObject.AddComponent<Fall>();
        fall.fallSpeed = 5;
        fall.rigidbody = player;
        fall.groundCheck = groundCheck;
        jumper = player.gameObject.AddComponent<JumpOnObj>();
        jumper.rigidbody = player;
        jumper.groundCheck = groundCheck;

        wind = new GameObject("Wind").AddComponent<Rigidbody>();
        ColliderWind colliderWind = wind.gameObject.AddComponent<ColliderWind>();
        colliderWind.power = 10;
        colliderWind.speed = 1;
        // Turning 90° about y makes forward (1, 0, 0).
        wind.transform.Rotate(new Vector3(0, 90, 0));

        stone = new GameObject("Stone").transform;
        stone.gameObject.AddComponent<Collider>();
        // Each Interact turns the stone 30° about y.
        stone.gameObject.AddComponent<Interactable>().turnEulers = new Vector3(0, 30, 0);

        trigger = new JumpTrigger { addFlames = new SharedInt { Value = 3 }, jumpVelocity = new SharedFloat(), Jumper = jumper, groundCheck = groundCheck };
        TurnStoneRenew turnStone = new TurnStoneRenew { stoneObj = new SharedGameObject { Name = stone.name, Value = stone.gameObject } };
        // With hold, JumpHpld runs between the jump trigger and the stone task.
        tasks = hold ? new Action[] { trigger, new JumpHpld { Jumper = jumper }, turnStone } : new Action[] { trigger, turnStone };

        objects = new[] { player.gameObject, groundCheck.gameObject, wind.gameObject, stone.gameObject };
        foreach (GameObject obj in objects)
        {
            // Every component's Start runs before any task's OnStart.
            obj.SendMessage("Start");
        }
        foreach (Action task in tasks)
        {
            task.OnStart();
        }
        // The ground touches the ground check once, at the start.
        groundCheck.gameObject.SendMessage("OnTriggerStay", new GameObject("Ground").AddComponent<Collider>());
    }

    public void Step()
    {
        // Each step runs the tasks first, then the wind's contacts, then FixedUpdate, and the
        // tests' expected values depend on this order.
        foreach (Action task in tasks)
        {
            task.OnUpdate();
        }
        // The stone gets the same contact as the player, but it has no Rigidbody.
        wind.gameObject.SendMessage("OnTriggerStay", player.GetComponent<Collider>());
        wind.gameObject.SendMessage("OnTriggerStay", stone.GetComponent<Collider>());
        foreach (GameObject obj in objects)
        {
            obj.SendMessage("FixedUpdate");
        }
    }
}
