/*
 * Checks the map editor's save, set-up and load on scenes that Program.MapScene builds from
 * two-digit cell codes. Each test builds its own scene and then calls Save, SetUpWholeMap or Load
 * in the order the program needs. The tests then read the results back from PlayerPrefs, from the
 * debugShow text, from MapMaker's static arrays and from the children of GameSetUp's ground. Every
 * scene replaces the same statics, so a test that ran alongside another would read the other's
 * camera and arrays.
 */
using UnityEngine;
using Xunit;

// The scenes share Unity's statics (Camera.main, MapMaker's arrays, PlayerPrefs).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MapTests
{
    [Fact]
    public void SaveKeepsTheMapUnderItsKeyAndShowsIt()
    {
        // Tiles "0112/0305" make a 2×2 map with codes 01, 12 in row 0 and 03, 05 in row 1.
        Load_Save loadSave = Program.MapScene("Level1", false, "0112/0305", "0000/0100");
        loadSave.Save();

        // The saved form puts the tile rows between # marks and the item rows between $ marks,
        // with a / after each row.
        Assert.Equal("#0112/0305/#$0000/0100/$", PlayerPrefs.GetString("DLevel1"));
        // The shown text is the key, three spaces, then the saved string.
        Assert.Equal("DLevel1   #0112/0305/#$0000/0100/$", loadSave.debugShow.text);
    }

    [Fact]
    public void SaveKeysAnOfficialMapNAndASecondSaveDoesNotAppend()
    {
        Load_Save loadSave = Program.MapScene("Level2", true, "07", "10");
        loadSave.Save();
        // Saving twice still shows a single copy of the map, so each Save replaces the stored
        // value rather than adding to it.
        loadSave.Save();

        Assert.Equal("NLevel2   #07/#$10/$", loadSave.debugShow.text);
        // An official map is stored only under the N-prefixed key, so its D-prefixed key stays
        // empty.
        Assert.Equal("", PlayerPrefs.GetString("DLevel2"));
    }

    [Fact]
    public void SetUpWholeMapReplacesTheGroundWithTheMapsInstances()
    {
        Load_Save loadSave = Program.MapScene("Level3", false, "0102/0304", "0500/0006");
        GameSetUp gameSetUp = Camera.main.GetComponent<GameSetUp>();
        gameSetUp.SetUpWholeMap();
        // A second set-up must leave the same child count, so each set-up replaces the ground's
        // previous instances rather than adding to them.
        gameSetUp.SetUpWholeMap();

        GameObject tile = MapMaker.map_Tile[1, 0], item = MapMaker.map_Item[1, 0];
        Assert.NotSame(loadSave.tiles_WithNum[3], tile);
        Assert.Equal(3, tile.GetComponent<TileState>().tileNumForSaving);
        Assert.Equal((1, 0), (tile.GetComponent<TileState>().hNumber, tile.GetComponent<TileState>().lNumber));
        // Row 1, column 0 lies at x = 1 and z = 0, and its item lies one unit higher in z, at (1,
        // 0, 1).
        Assert.Equal("(1.00, 0.00, 0.00)", tile.transform.position.ToString());
        Assert.Equal("(1.00, 0.00, 1.00)", item.transform.position.ToString());
        Assert.Same(tile.transform, item.transform.parent);
        Assert.Same(gameSetUp.ground, tile.transform.parent);
        // 4 is the 2×2 tiles only, because the items hang under their tiles and not under the
        // ground.
        Assert.Equal(4, Count(gameSetUp.ground));
    }

    [Fact]
    public void LoadRebuildsEachCellUnderItsTile()
    {
        Load_Save loadSave = Program.MapScene("Level4", false, "010203/040506", "000700/080009");
        Camera.main.GetComponent<GameSetUp>().SetUpWholeMap();
        loadSave.Save();
        loadSave.loadName = "DLevel4";
        loadSave.Load();

        int[,] tiles = { { 1, 2, 3 }, { 4, 5, 6 } }, items = { { 0, 7, 0 }, { 8, 0, 9 } };
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                TileState tile = MapMaker.map_Tile[i, j].GetComponent<TileState>();
                Transform item = MapMaker.map_Item[i, j].transform;
                Assert.Equal((tiles[i, j], i, j), (tile.tileNumForSaving, tile.hNumber, tile.lNumber));
                // Cell [i, j] sits at (i, -j, 0), so [1, 2] is at (1, -2, 0).
                Assert.Equal(new Vector3(i, -j, 0).ToString(), tile.transform.position.ToString());
                Assert.Equal(items[i, j], item.GetComponent<ItemState>().itemNumForSaving);
                Assert.Equal(new Vector3(i, -j, 1).ToString(), item.position.ToString());
                Assert.Same(tile.transform, item.parent);
            }
        }
        Assert.Equal(6, Count(Camera.main.GetComponent<GameSetUp>().ground));

        // A name with no saved map keeps the loaded one.
        GameObject[,] loaded = MapMaker.map_Tile;
        loadSave.loadName = "DMissing";
        loadSave.Load();
        // Loading an unknown key must keep the same array object and the ground's six children.
        Assert.Same(loaded, MapMaker.map_Tile);
        Assert.Equal(6, Count(Camera.main.GetComponent<GameSetUp>().ground));
    }

    /// <summary>
    /// Uses Transform's enumerator, which walks a copy of the child list.
    /// </summary>
    static int Count(Transform parent)
    {
        int count = 0;
        foreach (Transform child in parent)
        {
            count++;
        }
        return count;
    }
}
