/*
 * Plays out farming and foraging in town through the test harness: a planted fruit tree blooming,
 * weeds cleared and spreading, clover left alone, and crops and fruit picked alone or on an
 * outing. The saves are changed through ContinueChanged by editing the slash-separated
 * mapObjectString and the bloomLevel array. Both are indexed by the cell that CellOf computes from
 * a world position. Pickups counts pickup lines in the log, and Nights advances whole days.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FarmingTests
{
    static int Pickups(string item)
    {
        return StandIn.Log.Count(l => l == "[txtPickupNotification 0] +1 " + item);
    }

    /// <summary>
    /// When n is zero or less, no day passes.
    /// </summary>
    static void Nights(int n)
    {
        for (int night = 0; night < n; night++)
        {
            Program.Click("EndOfDayNext", null);
            StandIn.Frames(400);
        }
    }

    // The map scan's cell of a place: x from -2.4, y from -2.5, 50 cells a row.
    static int CellOf(Vector3 at)
    {
        // Rounding absorbs float error in positions such as 0.1. For example, (0, 0) gives 24 + 25
        // * 50 = 1274, and the cell one to the right is 1275.
        return (int)System.Math.Round((at.x + 2.4f) * 10f) + (int)System.Math.Round((at.y + 2.5f) * 10f) * 50;
    }

    [Fact]
    public void FruitTreeBloomsOnItsThirdNightAndGivesItsFruit()
    {
        GameScript game = Engine.FreeInTown("Fern");
        // The first Slimeapples unlock the Slimeapple Tree; the gloves let the player pick.
        Engine.Gift(120, 6);
        Engine.TakeUnlock();
        Engine.Unlock(720);
        Vector3 at = game.playerTransform.position;
        Program.Click("EditMode", null);
        Engine.Play("wait 60\n");
        Program.Click("SelectAction", "3");
        Program.Click("SelectBuildOption", "0");
        // The tree is put on the player's own cell, which the next check confirms.
        Engine.Play("button Submit 3\nwait 10\nbutton Submit 3\nwait 10\n");
        Engine.Play(Engine.Repeat("button Cancel\nwait 20\n", 3) + "button Cancel\nwait 80\n");
        Assert.Contains(StandIn.SceneObjects, o => o.name == "Slimeapple Tree" && Vector3.Distance(o.transform.position, at) < 0.01f);

        // Step beside it, face it: no bloom yet.
        Engine.Play("key D 3\nwait 20\nkey W 3\nwait 20\nbutton Submit\nwait 60\n");
        Assert.Equal(0, Pickups("Slimeapple"));
        Nights(3);
        Engine.Play("button Submit\nwait 60\n");
        Engine.NoExceptions();
        Assert.Equal(1, Pickups("Slimeapple"));
        // Picking the fruit yields no Wood, so the tree is not chopped.
        Assert.Equal(0, Pickups("Wood"));
        // The count equals the six gifted, even with one Slimeapple picked.
        Assert.Equal(6, Engine.Saved().inventory[120]);
    }

    [Fact]
    public void WeedIsClearedForItsItemCloverLeftAndWeedsSpreadOnNewDays()
    {
        GameScript game = Engine.FreeInTown("Ivy");
        Vector3 at = game.playerTransform.position;
        Engine.ContinueChanged(d =>
        {
            string[] map = d.mapObjectString.Split('/');
            // Plus one is the cell 0.1 to the right and minus one the cell to the left, both in
            // the same row.
            map[CellOf(at) + 1] = "Weeds";
            map[CellOf(at) - 1] = "Heart Clover";
            d.mapObjectString = string.Join("/", map);
        }, 1);
        Engine.Play("key D 1\nwait 20\nbutton Submit\nwait 60\n");
        Assert.Equal(1, Pickups("Weeds"));
        Assert.DoesNotContain(StandIn.SceneObjects, o => o.name == "Weeds" && o.activeInHierarchy);
        // Outside an outing, the faced clover stays in the scene and gives no pickup.
        Engine.Play("key A 1\nwait 20\nbutton Submit\nwait 60\n");
        Engine.NoExceptions();
        Assert.Contains(StandIn.SceneObjects, o => o.name == "Heart Clover" && o.activeInHierarchy);
        Assert.Equal(0, Pickups("Heart Clover"));

        // New days spread weeds on the grass (a night in three spreads none).
        for (int i = 0; i < 10 && GameScript.talking; i++) Engine.Press();
        // Up to ten nights pass, stopping on the first day an active Weeds object appears; the
        // cleared weed is no longer active.
        for (int night = 0; night < 10 && !StandIn.SceneObjects.Any(o => o.name == "Weeds" && o.activeInHierarchy); night++) Nights(1);
        Engine.NoExceptions();
        // The spread weed is also written into the saved map.
        Assert.Contains("Weeds", Engine.Saved().mapObjectString.Split('/'));
    }

    [Fact]
    public void HeartCloverIsPickedOnAnOuting()
    {
        Engine.FreeInTown("Hal");
        // Dalton can hang out (his level 6, his house built); a clover grows where the walk with him ends, at (0.1, -0.1).
        Engine.ContinueChanged(d =>
        {
            d.townsfolkLevel[2] = 6;
            d.discoverLevel[122] = 2;
            d.canHangOutToday = true;
            string[] map = d.mapObjectString.Split('/');
            // (0.1, -0.1) is cell 25 + 24 * 50 = 1225.
            map[CellOf(new Vector3(0.1f, -0.1f, 0f))] = "Heart Clover";
            d.mapObjectString = string.Join("/", map);
        });
        Engine.Walk("S", 6);
        Engine.Walk("D", 10);
        Engine.Play("button Submit\nwait 30\n");
        Program.Click("HangOut", null);
        // Four Submits page through the hang-out dialogue, then the outing starts.
        Engine.Play(Engine.Repeat("button Submit\nwait 40\n", 4) + "wait 60\n");
        Engine.Walk("A", 5);
        Engine.Walk("W", 3);
        // From here the player faces up to the clover one cell above.
        Engine.AssertAt(0.1f, -0.2f);
        Assert.Equal("Heart Clover", Engine.Faced().name);
        Engine.Play("button Submit\nwait 60\n");
        Engine.NoExceptions();
        Assert.Equal(1, Pickups("Heart Clover"));
        // Item 258 is where the picked clover lands in the inventory.
        Assert.Equal(1, Engine.Saved().inventory[258]);
    }

    [Fact]
    public void FruitPickedOnAnOutingWithWillowCountsTowardHerGoal()
    {
        Engine.FreeInTown("Wes");
        Engine.Unlock(720);
        // Willow can hang out; personal goal 17 (pick five fruits with her) is the third of page 3;
        // a Slimeapple Tree in bloom at (0.0, 0.0).
        Engine.ContinueChanged(d =>
        {
            d.townsfolkLevel[1] = 7;
            d.discoverLevel[121] = 2;
            d.canHangOutToday = true;
            d.curPersonalGoalPage = 3;
            string[] map = d.mapObjectString.Split('/');
            map[CellOf(Vector3.zero)] = "Slimeapple Tree";
            d.mapObjectString = string.Join("/", map);
            // A bloom level of 99 on the tree's cell means it gives fruit right away.
            d.bloomLevel[CellOf(Vector3.zero)] = 99;
        });
        Engine.Walk("D", 1);
        Engine.Walk("S", 1);
        Assert.Equal("Willow", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Program.Click("HangOut", null);
        Engine.Play(Engine.Repeat("button Submit\nwait 40\n", 4) + "wait 60\n");
        Engine.Walk("D", 1);
        Assert.Equal("Slimeapple Tree", Engine.Faced().name);
        Engine.Play("button Submit\nwait 60\n");
        Engine.NoExceptions();
        Assert.Equal(1, Pickups("Slimeapple"));
        GameData saved = Engine.Saved();
        Assert.Equal(1, saved.inventory[120]);
        // Entry 2 is the third goal of the current page, so a single fruit counts one toward it.
        Assert.Equal(1, saved.tempPersonalGoalExp[2]);
    }

    [Fact]
    public void RipeCropAndBloomingTreeOfAContinuedSaveArePicked()
    {
        GameScript game = Engine.FreeInTown("Ivy");
        Engine.Unlock(720);
        int cell = CellOf(game.playerTransform.position);
        // A Cabbage two days grown right of the player, a Plumberry Tree in bloom left of it.
        Engine.ContinueChanged(d =>
        {
            string[] map = d.mapObjectString.Split('/');
            map[cell + 1] = "Cabbage";
            map[cell - 1] = "Plumberry Tree";
            d.mapObjectString = string.Join("/", map);
            // A bloom level of 2 on the Cabbage cell means it is already ripe when faced.
            d.bloomLevel[cell + 1] = 2;
            d.bloomLevel[cell - 1] = 99;
        });
        Engine.Play("key D 1\nwait 20\nbutton Submit\nwait 60\n");
        Assert.Equal(1, Pickups("Cabbage"));
        // The first one picked unlocks the crop.
        Assert.Contains("[txtUnlockName] Cabbage", StandIn.Log);
        // The unlock notice is taken before the walk left, so it does not block the next pick.
        Engine.TakeUnlock();
        Engine.Play("key A 1\nwait 20\nbutton Submit\nwait 60\n");
        Engine.NoExceptions();
        Assert.Equal(1, Pickups("Plumberry"));
    }
}
