using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What the player faces: placed objects, trees by kind, hobby chests, items on the ground.</summary>
public class FacingTests
{
    static void PlaceOnMap(GameData data, int cell, string thing)
    {
        string[] cells = data.mapObjectString.Split('/');
        cells[cell] = thing;
        data.mapObjectString = string.Join("/", cells);
    }

    [Fact]
    public void MagicTreeGivesMagicwood()
    {
        // The town's tree west of Willow's house (map cell 15 + 26 * 50) a Tall Magic Tree.
        Engine.FreeInTown("Ty");
        Engine.ContinueChanged(d => PlaceOnMap(d, 15 + 26 * 50, "Tall Magic Tree"));
        Engine.Walk("A", 12);
        GameObject tree = Engine.Faced();
        Assert.Equal("Tall Magic Tree", tree.name);
        Engine.Unlock(726);
        Engine.Press();
        Engine.NoExceptions();
        Assert.Equal("Medium Magic Tree", tree.name);
        Assert.Contains("[txtEXP] +2 Woodcutting经验", StandIn.Log);
        GameData saved = Engine.Saved();
        Assert.Equal(1, saved.inventory[41]);
        Assert.Equal(0, saved.inventory[40]);
    }

    /// <summary>To the Cavern Entrance by balloon, and two cells down to the level-50 chest of Farming (hobby 5).</summary>
    static void ToTheFarmingChest()
    {
        Program.Click("TravelToLocation", "Cavern Entrance");
        Engine.Play("wait 200\n");
        Engine.Walk("S", 2);
        Assert.Equal("Farming 50", Engine.Faced().name);
    }

    [Fact]
    public void HobbyChestOpensOnlyAtItsLevel()
    {
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown("Ho");
        ToTheFarmingChest();
        Engine.Play("button Submit\nwait 30\n");
        Assert.Contains(StandIn.Log, l => l.StartsWith("[txtSelfDialogueText] 这个箱子被魔法封印了。我得达到50"));
        for (int i = 0; i < 10 && (GameScript.talking || GameScript.interacting); i++) Engine.Press();
        Assert.Equal(0, Engine.Saved().discoverLevel[225]);

        // Farming at level 50 (1382 experience): the chest opens and unlocks the Carrot Statue (build item 220 + 5).
        Engine.ContinueChanged(d => d.hobbyEXP[5] = 1382);
        ToTheFarmingChest();
        Engine.Play("button Submit\nwait 30\n");
        Engine.TakeUnlock();
        Engine.NoExceptions();
        Assert.Equal(1, Engine.Saved().discoverLevel[225]);
        Assert.False(GameScript.interacting);
    }

    [Fact]
    public void WoodOnTheForestFloorIsPickedUp()
    {
        // The forest is grown at random: from one seed, so that the walk to its Wood can be told.
        Engine.IntoTheForest("Fo", 5);
        // The player was put at (2.6, 3.5), in the chunk at (1.8, 2.7), whose Wood lies at (2.2, 3.1).
        Engine.AssertAt(2.6f, 3.5f);
        GameObject wood = StandIn.SceneObjects.Single(o => o.name == "40" && Vector3.Distance(o.transform.position, new Vector3(2.2f, 3.1f, 0f)) < 0.01f);
        Engine.Walk("A", 4);
        Engine.Walk("S", 4);
        Engine.NoExceptions();
        Engine.AssertAt(2.2f, 3.1f);
        Assert.True(wood == null);
        Assert.Contains("[txtPickupNotification 0] +1 Wood", StandIn.Log);
        Assert.Equal(1, Engine.Saved().inventory[40]);
    }

    /// <summary>Edit mode's <paramref name="action"/> (indoors 3 essentials, 4 decor), the page's option.</summary>
    static void Select(int action, int page, int option)
    {
        Program.Click("SelectAction", action.ToString());
        Program.Click("HoverTopBuildButton", page.ToString());
        Program.Click("SelectTopBuildButton", page.ToString());
        Program.Click("SelectBuildOption", option.ToString());
    }

    static string Cursor(string axis, int steps)
    {
        return Engine.Repeat("axis " + axis + " 3\nwait 12\n", steps);
    }

    // Out of edit mode from placing: to the build menu's options, to its tabs, closed, then edit mode left.
    const string Leave = "button Cancel\nwait 20\nbutton Cancel\nwait 20\nbutton Cancel\nwait 20\nbutton Cancel\nwait 80\n";

    // The placing's Submit: the first press arms it, the second puts down.
    const string Place = "button Submit 3\nwait 10\nbutton Submit 3\nwait 30\n";

    static string[] Room(GameData saved)
    {
        return saved.indoorMapObjectString.Split('/').Skip(72).Take(72).ToArray();
    }

    [Fact]
    public void PlacedFurnitureIsSavedMovedAndDemolished()
    {
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown("Pa");
        Engine.Unlock(360);
        Engine.Unlock(480);
        Engine.Gift(60, 7);
        // Into Willow's house (house 1, its room's cells from (14.6, 0.1)), to (15.0, 0.1) inside its door.
        Engine.Walk("W", 1);
        Engine.Play("button Submit\nwait 200\n");
        Engine.AssertAt(15.0f, 0.1f);
        // A Plain Table (essentials, page 1) at (15.1, 0.2) and a Bookshelf (decor, page 0) at
        // (15.2, 0.3), for a plank and two; between and after, the cursor is taken to an empty cell.
        Program.Click("EditMode", null);
        Engine.Play("wait 60\n");
        Select(3, 1, 0);
        Engine.Play(Cursor("Vertical 1", 1) + Cursor("Horizontal 1", 1) + Place + Cursor("Vertical 1", 1) + "button Cancel\nwait 20\n");
        Select(4, 0, 0);
        Engine.Play(Cursor("Horizontal 1", 1) + Place + Cursor("Vertical 1", 2) + Leave);
        GameData saved = Engine.Saved();
        Assert.Equal(4, saved.inventory[60]);
        Assert.Equal("Plain Table", Room(saved)[5 + 9]);
        Assert.Equal("Bookshelf", Room(saved)[6 + 2 * 9]);

        // Moved: the table picked up and put down two cells to the right.
        Program.Click("EditMode", null);
        Engine.Play("wait 60\n");
        Program.Click("SelectAction", "0");
        Engine.Play("button Submit 3\nwait 10\n" + Cursor("Horizontal -1", 1) + Cursor("Vertical -1", 3) + "button Submit 3\nwait 30\n" + Cursor("Horizontal 1", 2) + "button Submit 3\nwait 30\nbutton Cancel\nwait 20\n");
        // Demolished: the bookshelf, from below its right.
        Program.Click("SelectAction", "1");
        Engine.Play("button Submit 3\nwait 10\n" + Cursor("Vertical 1", 1) + Cursor("Horizontal -1", 1) + "button Submit 3\nwait 30\n");
        Assert.Contains("[txtQuestionDestroy] 拆除Bookshelf?", StandIn.Log);
        Program.Click("YesToMiniQuestion", null);
        Engine.Play("wait 30\n" + Cursor("Vertical 1", 2));
        Engine.LeaveEditMode();
        saved = Engine.Saved();
        Assert.Equal(6, saved.inventory[60]);
        Assert.Equal(new[] { "Plain Table" }, Room(saved).Where(n => n != "0").ToArray());
        Assert.Equal("Plain Table", Room(saved)[7 + 9]);

        // Continued with a Well in town: out of the house to below its door, and the Well to the
        // left faced, telling its line.
        Engine.ContinueChanged(d => PlaceOnMap(d, 19 + 26 * 50, "Well"));
        Engine.Walk("A", 2);
        Engine.Walk("S", 5);
        Engine.Play("wait 60\n");
        Engine.Walk("A", 1);
        Assert.Equal("Well", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Assert.Contains("[txtSelfDialogueText] 这口井的下面会有什么呢…", StandIn.Log);
        Engine.NoExceptions();
    }
}
