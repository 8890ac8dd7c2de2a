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
    static GameObject ToTheFarmingChest()
    {
        Program.Click("TravelToLocation", "Cavern Entrance");
        Engine.Play("wait 200\n");
        Engine.Walk("S", 2);
        Assert.Equal("Farming 50", Engine.Faced().name);
        return Engine.Faced();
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
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown("Fo");
        Program.Click("TravelToLocation", "Forest Entrance");
        Engine.Play("wait 200\n");
        for (int i = 0; i < 40 && (GameScript.talking || GameScript.interacting); i++) Engine.Press();
        Engine.Play("wait 400\n");
        Engine.Walk("D", 6);
        Engine.Walk("S", 10);
        Engine.Play("button Submit\nwait 300\n");
        Assert.Equal("Endless Forest", GameScript.curLocation);
        // The player was put at (1.2, 3.4), in the chunk at (0.9, 2.7), whose Wood lies at (1.3, 3.1).
        Engine.AssertAt(1.2f, 3.4f);
        GameObject wood = StandIn.SceneObjects.Single(o => o.name == "40" && Vector3.Distance(o.transform.position, new Vector3(1.3f, 3.1f, 0f)) < 0.01f);
        Engine.Walk("D", 1);
        Engine.Walk("S", 3);
        Engine.NoExceptions();
        Engine.AssertAt(1.3f, 3.1f);
        Assert.True(wood == null);
        Assert.Contains("[txtPickupNotification 0] +1 Wood", StandIn.Log);
        Assert.Equal(1, Engine.Saved().inventory[40]);
    }
}
