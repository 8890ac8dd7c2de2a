using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Playing in town after the intro: walking, talking to townsfolk, the shops.</summary>
public class TownTests
{
    static void Play(string input) { Engine.Play(input); }

    static GameScript FreeInTown(string name) { return Engine.FreeInTown(name); }

    static void Walk(string key, int cells) { Engine.Walk(key, cells); }

    static void AssertAt(float x, float y) { Engine.AssertAt(x, y); }

    [Fact]
    public void PlayerWalksCellByCellAndStopsAtWhatBlocks()
    {
        FreeInTown("Ann");
        // Out of Willow's door, below her house (bottom-left cell -0.4, 0.2; four cells wide).
        AssertAt(-0.3f, 0.1f);
        Walk("W", 2);
        AssertAt(-0.3f, 0.1f);
        Assert.Equal(2, GameScript.facingDir);
        Assert.Equal("Willow's House", GameScript.adjacentObj[2].name);

        Walk("A", 2);
        AssertAt(-0.5f, 0.1f);
        Walk("S", 6);
        AssertAt(-0.5f, -0.5f);
        // Dalton stands at (0.7, -0.5): the walk right ends on the cell before him.
        Walk("D", 15);
        AssertAt(0.6f, -0.5f);
        Assert.Equal("Dalton", GameScript.adjacentObj[3].name);
        Assert.Empty(StandIn.Exceptions);
    }

    [Fact]
    public void TalkToDaltonRunsToItsEndAndFreesThePlayer()
    {
        FreeInTown("Bo");
        Walk("S", 6);
        Walk("D", 10);
        Assert.Equal("Dalton", GameScript.adjacentObj[GameScript.facingDir].name);

        Play("button Submit\nwait 30\n");
        Assert.True(GameScript.menuOpen);
        Assert.Contains("[txtInteractName] Dalton", StandIn.Log);
        Program.Click("Talk", null);
        for (int i = 0; i < 30 && GameScript.talking; i++) Play("button Submit\nwait 40\n");

        Assert.True(StandIn.Exceptions.Count == 0, string.Join("\n", StandIn.Exceptions));
        Assert.Contains("[txtDialogueName] Dalton", StandIn.Log);
        Assert.Contains("[txtDialogueText] 希望你还记得我以前在冒险途中跟你讲过的那些笑话。", StandIn.Log);
        // His first talk moves him on a stage and unlocks his house.
        Assert.Equal(2, GameScript.townsfolkLevel[2]);
        Assert.False(GameScript.talking || GameScript.interacting || GameScript.menuOpen);
        Walk("W", 1);
        AssertAt(0.6f, -0.4f);
    }

    [Fact]
    public void FarmersDayStallSellsItsItemForDewdrops()
    {
        // A saved town whose Town Square stands with its bottom-left cell at (-1.4, -1.5) (map cell
        // 10 + 10 * 50), 500 dewdrops, and Farmers Day (event 1) on the calendar for tomorrow.
        FreeInTown("Cy");
        Program.Click("QuickSave", null);
        string file = Path.Combine(Application.persistentDataPath, "games0.json");
        GameData data = JsonUtility.FromJson<GameData>(File.ReadAllText(file));
        string[] cells = data.mapObjectString.Split('/');
        cells[510] = "Town Square";
        data.mapObjectString = string.Join("/", cells);
        data.calendarEvents[GameScript.day + GameScript.week * 7 + GameScript.season * 28] = 1;
        data.dew = 500;
        File.WriteAllText(file, JsonUtility.ToJson(data));
        // The new day places the townsfolk, weeds and bugs at random: a fixed seed keeps the walk's way clear.
        UnityEngine.Random.InitState(7);
        Engine.RestartProgram();
        Play("wait 2\nclick ContinueGame 0\nwait 300\nclick EndOfDayNext\nwait 800\n");
        Assert.Contains("[txtPanelEvent] 农民节！", StandIn.Log);
        Assert.False(GameScript.interacting);

        // The stalls stand in a row inside the square; the first is at (-1.2, -1.1). Face it from below.
        AssertAt(-0.3f, 0.1f);
        Walk("A", 1);
        Walk("S", 13);
        Walk("A", 8);
        Walk("W", 1);
        AssertAt(-1.2f, -1.2f);
        GameObject stall = GameScript.adjacentObj[2];
        Assert.Equal("0", stall.name);
        int item = GameScript.eventInfoInt[0];
        int had = data.inventory[item];

        Play("button Submit\nwait 30\n");
        Program.Click("Purchase", null);
        Play("wait 60\n");
        Assert.True(StandIn.Exceptions.Count == 0, string.Join("\n", StandIn.Exceptions));
        // The stall asks three times the item's value, and the menu showed that price.
        int paid = 500 - GameScript.actualDew;
        Assert.True(paid > 0);
        Assert.Contains("[txtMenuBuyCost] " + paid, StandIn.Log);
        Program.Click("QuickSave", null);
        Assert.Equal(had + 1, JsonUtility.FromJson<GameData>(File.ReadAllText(file)).inventory[item]);
        Assert.False(stall.activeSelf);
        Assert.Equal(0, GameScript.eventInfoInt[0]);
    }
}
