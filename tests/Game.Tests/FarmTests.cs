/*
 * Drives the game through the test harness for two farm scenarios, checking results in the StandIn
 * log, the live scene objects and the saved GameData. In the first, ground is tilled, a carrot is
 * planted, it ripens over two nights and is picked. In the second, a house is placed, moved and
 * kept where it was put down through a save and a restart.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FarmTests
{
    /// <summary>
    /// Only exact log lines for a single item in notification slot 0 are counted, so a "+2" pickup
    /// or one shown in another slot is not.
    /// </summary>
    static int Pickups(string item)
    {
        return StandIn.Log.Count(l => l == "[txtPickupNotification 0] +1 " + item);
    }

    [Fact]
    public void TilledCarrotRipensOverTwoNightsAndIsPicked()
    {
        GameScript game = Engine.FreeInTown("Fern");
        Engine.Gift(2, 20);
        // The first carrot seeds unlock the carrot crop.
        Engine.Gift(140, 6);
        Engine.TakeUnlock();
        Engine.Unlock(720);
        Vector3 at = game.playerTransform.position;
        // The soil cell just under the player, found 0.05 below their position; tilling should add
        // a tile to exactly this cell.
        Vector3Int cell = game.tilemapTilledSoil.WorldToCell(at - new Vector3(0f, 0.05f, 0f));

        // Edit mode: till the ground under the cursor, then plant a carrot on it.
        Program.Click("EditMode", null);
        Engine.Play("wait 60\n");
        Program.Click("SelectAction", "2");
        Program.Click("SelectBuildOption", "1");
        // Two Submit presses on the tilling option, with the cursor left on the player's own cell.
        Engine.Play("button Submit 3\nwait 10\nbutton Submit 3\nwait 10\n");
        Assert.True(game.tilemapTilledSoil.HasTile(cell));
        Engine.Play("button Cancel\nwait 20\n");
        Program.Click("SelectAction", "3");
        Program.Click("HoverTopBuildButton", "1");
        Program.Click("SelectTopBuildButton", "1");
        Program.Click("SelectBuildOption", "0");
        Engine.Play("button Submit 3\nwait 10\nbutton Submit 3\nwait 10\n");
        // Four Cancels back out of edit mode; the last gets the longer wait.
        Engine.Play(Engine.Repeat("button Cancel\nwait 20\n", 3) + "button Cancel\nwait 80\n");
        Assert.Contains(StandIn.SceneObjects, o => o.name == "Carrot" && o.activeInHierarchy && Vector3.Distance(o.transform.position, at) < 0.01f);

        // Step beside it, face it: not ripe yet.
        Engine.Play("key D 3\nwait 20\nkey W 3\nwait 20\nbutton Submit\nwait 60\n");
        Assert.Equal(0, Pickups("Carrot"));

        // Each night is an end-of-day click followed by 400 frames for the new day to run.
        for (int night = 0; night < 2; night++)
        {
            Program.Click("EndOfDayNext", null);
            StandIn.Frames(400);
        }
        // The player is still facing the carrot from the earlier step, so this Submit picks it.
        Engine.Play("button Submit\nwait 60\n");
        Engine.NoExceptions();
        Assert.Equal(1, Pickups("Carrot"));
        GameData saved = Engine.Saved();
        // Item 2 ends one below the 20 gifted, while the carrot seeds (item 140) stay at the 6
        // gifted.
        Assert.Equal(19, saved.inventory[2]);
        Assert.Equal(6, saved.inventory[140]);
        // The saved map still holds a Carrot cell after the pick.
        Assert.Contains("Carrot", saved.mapObjectString.Split('/'));
    }

    [Fact]
    public void HousePlacedAndMovedIsSavedWhereItWasPutDown()
    {
        Engine.FreeInTown("Hal");
        Engine.Unlock(123);
        Engine.Gift(60, 8);
        Engine.Gift(100, 8);

        // The axis string moves the cursor five steps down before the house is placed.
        Engine.Place(0, 3, Engine.Repeat("axis Vertical -1 3\nwait 12\n", 5));
        GameObject house = StandIn.SceneObjects.Single(o => o.name == "Dudley's House");
        Vector3 placed = house.transform.position;

        // Move: pick it up, carry it three cells right, put it down; then leave edit mode.
        Program.Click("SelectAction", "0");
        // Each Horizontal step moves the cursor one cell of 0.1, so three steps carry the house
        // 0.3 to the right.
        Engine.Play("button Submit 3\nwait 10\nbutton Submit 3\nwait 30\n" + Engine.Repeat("axis Horizontal 1 3\nwait 12\n", 3) + "button Submit 3\nwait 30\n");
        Engine.Play("button Cancel\nwait 20\nbutton Cancel\nwait 80\n");
        Vector3 moved = house.transform.position;
        Assert.Equal(0.3f, moved.x - placed.x, 3);
        Assert.Equal(placed.y, moved.y, 3);

        GameData saved = Engine.Saved();
        Engine.NoExceptions();
        Assert.Equal(0, saved.inventory[60]);
        // Placing the house raised its discover entry 123 from the unlock to level 2.
        Assert.Equal(2, saved.discoverLevel[123]);
        string[] map = saved.mapObjectString.Split('/');
        // Exactly one cell holds the house, so the move left no copy at its old cell.
        Assert.Equal(1, map.Count(n => n == "Dudley's House"));
        // The map scan's cell: x from -2.4, y from -2.5, 50 cells a row.
        int cellOf = (int)System.Math.Round((moved.x + 2.4f) * 10f) + (int)System.Math.Round((moved.y + 2.5f) * 10f) * 50;
        // For example, a house at (0.1, -0.2) gives 25 + 23 * 50 = 1175.
        Assert.Equal("Dudley's House", map[cellOf]);

        Engine.RestartProgram();
        Program.Click("ContinueGame", "0");
        StandIn.Frames(300);
        // The reloaded house is matched by a name prefix at the moved position.
        Assert.Contains(StandIn.SceneObjects, o => o.name.StartsWith("Dudley's House") && o.activeInHierarchy && Vector3.Distance(o.transform.position, moved) < 0.01f);
    }
}
