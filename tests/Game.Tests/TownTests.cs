using UnityEngine;
using Xunit;

/// <summary>Playing in town after the intro: walking, talking to townsfolk, the shops.</summary>
public class TownTests
{
    [Fact]
    public void PlayerWalksCellByCellAndStopsAtWhatBlocks()
    {
        Engine.FreeInTown("Ann");
        // Out of Willow's door, below her house (bottom-left cell -0.4, 0.2; four cells wide).
        Engine.AssertAt(-0.3f, 0.1f);
        Engine.Walk("W", 2);
        Engine.AssertAt(-0.3f, 0.1f);
        Assert.Equal(2, GameScript.facingDir);
        Assert.Equal("Willow's House", GameScript.adjacentObj[2].name);

        Engine.Walk("A", 2);
        Engine.AssertAt(-0.5f, 0.1f);
        Engine.Walk("S", 6);
        Engine.AssertAt(-0.5f, -0.5f);
        // Dalton stands at (0.7, -0.5): the walk right ends on the cell before him.
        Engine.Walk("D", 15);
        Engine.AssertAt(0.6f, -0.5f);
        Assert.Equal("Dalton", GameScript.adjacentObj[3].name);
        Assert.Empty(StandIn.Exceptions);
    }

    [Fact]
    public void TalkToDaltonRunsToItsEndAndFreesThePlayer()
    {
        Engine.FreeInTown("Bo");
        Engine.Walk("S", 6);
        Engine.Walk("D", 10);
        Assert.Equal("Dalton", Engine.Faced().name);

        Engine.Play("button Submit\nwait 30\n");
        Assert.True(GameScript.menuOpen);
        Assert.Contains("[txtInteractName] Dalton", StandIn.Log);
        Program.Click("Talk", null);
        for (int i = 0; i < 30 && GameScript.talking; i++) Engine.Press();

        Engine.NoExceptions();
        Assert.Contains("[txtDialogueName] Dalton", StandIn.Log);
        Assert.Contains("[txtDialogueText] 希望你还记得我以前在冒险途中跟你讲过的那些笑话。", StandIn.Log);
        // His first talk moves him on a stage and unlocks his house.
        Assert.Equal(2, GameScript.townsfolkLevel[2]);
        Assert.False(GameScript.talking || GameScript.interacting || GameScript.menuOpen);
        Engine.Walk("W", 1);
        Engine.AssertAt(0.6f, -0.4f);
    }

    [Fact]
    public void FarmersDayStallSellsItsItemForDewdrops()
    {
        // A saved town whose Town Square stands with its bottom-left cell at (-1.4, -1.5) (map cell
        // 10 + 10 * 50), 500 dewdrops, and Farmers Day (event 1) on the calendar for tomorrow.
        Engine.FreeInTown("Cy");
        // The new day places the townsfolk, weeds and bugs at random: a fixed seed (7, set just before
        // the restart) keeps the walk's way clear.
        GameData data = Engine.ContinueChanged(d =>
        {
            string[] cells = d.mapObjectString.Split('/');
            cells[510] = "Town Square";
            d.mapObjectString = string.Join("/", cells);
            d.calendarEvents[GameScript.day + GameScript.week * 7 + GameScript.season * 28] = 1;
            d.dew = 500;
        }, seed: 7);
        Engine.Play("click EndOfDayNext\nwait 800\n");
        Assert.Contains("[txtPanelEvent] 农民节！", StandIn.Log);
        Assert.False(GameScript.interacting);

        // The stalls stand in a row inside the square; the first is at (-1.2, -1.1). Face it from below.
        Engine.AssertAt(-0.3f, 0.1f);
        Engine.Walk("A", 1);
        Engine.Walk("S", 13);
        Engine.Walk("A", 8);
        Engine.Walk("W", 1);
        Engine.AssertAt(-1.2f, -1.2f);
        GameObject stall = GameScript.adjacentObj[2];
        Assert.Equal("0", stall.name);
        int item = GameScript.eventInfoInt[0];
        int had = data.inventory[item];

        Engine.Play("button Submit\nwait 30\n");
        Program.Click("Purchase", null);
        Engine.Play("wait 60\n");
        Engine.NoExceptions();
        // The stall asks three times the item's value, and the menu showed that price.
        int paid = 500 - GameScript.actualDew;
        Assert.True(paid > 0);
        Assert.Contains("[txtMenuBuyCost] " + paid, StandIn.Log);
        Assert.Equal(had + 1, Engine.Saved().inventory[item]);
        Assert.False(stall.activeSelf);
        Assert.Equal(0, GameScript.eventInfoInt[0]);
    }
}
