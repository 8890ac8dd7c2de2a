using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class HobbyTests
{
    /// <summary>A new game played through Willow's welcome outside her house, the player then free in town.</summary>
    static GameScript InTown()
    {
        GameScript game = Engine.NewGame("Hal");
        Program.Run(new StringReader("key S 60\nwait 200\n"));
        for (int i = 0; i < 40 && GameScript.talking; i++) Press();
        Assert.False(GameScript.talking);
        return game;
    }

    static void Walk(string key)
    {
        Program.Run(new StringReader("key " + key + " 60\nwait 20\n"));
    }

    static void Press()
    {
        Program.Run(new StringReader("button Submit\nwait 40\n"));
    }

    /// <summary>The tool as the townsfolk's talks give it (Dialogue sends Unlock), its popup accepted.</summary>
    static void GetTool(int id)
    {
        Camera.main.SendMessage("Unlock", id);
        StandIn.Frames(20);
        Program.Click("TryToAcceptUnlock", null);
    }

    static int[] Inventory()
    {
        Program.Click("QuickSave", null);
        return JsonUtility.FromJson<GameData>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "games0.json"))).inventory;
    }

    static int[] Gained(int[] before, int[] after)
    {
        return Enumerable.Range(0, after.Length).SelectMany(i => Enumerable.Repeat(i, after[i] - before[i])).ToArray();
    }

    [Fact]
    public void ChoppingATreeDownToNothingGivesWoodEachChop()
    {
        InTown();
        Walk("A");
        GameObject tree = GameScript.adjacentObj[1];
        Assert.Equal("Tall Tree", tree.name);
        GetTool(726);
        foreach (string stage in new[] { "Medium Tree", "Small Tree", "Tree Stump" })
        {
            Press();
            Assert.Equal(stage, tree.name);
        }
        Press();
        Assert.True(tree == null);
        Assert.Equal(4, Inventory()[40]);
        Assert.Contains("[txtPickupNotification 0] +4 Wood", StandIn.Log);
        Assert.Empty(StandIn.Exceptions);
    }

    [Fact]
    public void MiningADepositGivesItsOre()
    {
        InTown();
        Walk("D");
        GameObject deposit = GameScript.adjacentObj[3];
        Assert.Equal("Stone Deposit", deposit.name);
        GetTool(723);
        Press();
        Assert.True(deposit == null);
        Assert.Equal(1, Inventory()[80]);
        Assert.Contains("[txtPickupNotification 0] +1 Stone", StandIn.Log);
    }

    [Fact]
    public void BugCaughtWithTheNetGoesIntoTheInventory()
    {
        InTown();
        Walk("A");
        Walk("W");
        GameObject bug = GameScript.adjacentObj[2];
        Assert.Equal("Bug", bug.name);
        GetTool(729);
        int[] before = Inventory();
        // A seed whose roll lets the bug be caught rather than hop away.
        Random.InitState(2);
        Press();
        Assert.True(bug == null);
        int[] got = Gained(before, Inventory());
        Assert.Single(got);
        Assert.InRange(got[0], 200, 291);
        Assert.False(GameScript.interacting);
    }

    [Fact]
    public void FishThatBitesIsReeledInAndKept()
    {
        GameScript game = InTown();
        Walk("A");
        Walk("S");
        Assert.Equal("Pond", GameScript.adjacentObj[0].name);
        GameObject fish = StandIn.SceneObjects.Single(o => o.name == "Fish");
        GetTool(732);
        int[] before = Inventory();
        Press();
        Assert.True(GameScript.fishing);
        // The splash at the bobber shows the bite.
        for (int f = 0; f < 300 && game.particleWaterObj.transform.position.z != -3f; f++) StandIn.Frame();
        Press();
        Assert.False(GameScript.fishing);
        Assert.True(fish == null);
        int[] got = Gained(before, Inventory());
        Assert.Single(got);
        Assert.Contains(got[0], new[] { 160, 164, 168, 249, 250, 284 });
    }

    [Fact]
    public void FishingNeedsARodAndScaresTheFishWhenReeledInBeforeABite()
    {
        InTown();
        Walk("A");
        Walk("S");
        GameObject fish = StandIn.SceneObjects.Single(o => o.name == "Fish");
        Press();
        Assert.False(GameScript.fishing);
        Assert.Contains("[txtSelfDialogueText] 我还没有钓竿呢！", StandIn.Log);
        Press();
        Assert.False(GameScript.interacting);

        GetTool(732);
        int[] before = Inventory();
        Press();
        Assert.True(GameScript.fishing);
        Press();
        Assert.False(GameScript.fishing);
        Assert.True(fish != null && !fish.GetComponent<BoxCollider2D>().enabled);
        StandIn.Frames(90);
        Assert.True(fish == null);
        Assert.Empty(Gained(before, Inventory()));
    }
}
