/*
 * Plays each hobby from a fresh town: a tree chopped stage by stage, a deposit mined, a bug netted
 * and a fish caught or scared off. Each test walks the player next to its target, unlocks a number
 * with Engine.Unlock, then presses and checks the saved inventory. Gained compares two saved
 * inventories to find the items a press added.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HobbyTests
{
    /// <summary>
    /// Lists each inventory index once per unit gained, e.g. before {0,1,0} and after {0,1,2} give
    /// {2,2}. A count that went down throws, since Enumerable.Repeat rejects a negative count.
    /// </summary>
    static int[] Gained(int[] before, int[] after)
    {
        return Enumerable.Range(0, after.Length).SelectMany(i => Enumerable.Repeat(i, after[i] - before[i])).ToArray();
    }

    [Fact]
    public void ChoppingATreeDownToNothingGivesWoodEachChop()
    {
        Engine.FreeInTown("Hal");
        Engine.Walk("A", 12);
        GameObject tree = GameScript.adjacentObj[1];
        Assert.Equal("Tall Tree", tree.name);
        Engine.Unlock(726);
        // Each press takes the same object one stage down, so its name is checked after each press
        // rather than a new object being looked up.
        foreach (string stage in new[] { "Medium Tree", "Small Tree", "Tree Stump" })
        {
            Engine.Press();
            Assert.Equal(stage, tree.name);
        }
        Engine.Press();
        // Unity's == reports a destroyed GameObject as null, so this shows the fourth press
        // removed the stump.
        Assert.True(tree == null);
        // Four presses in all, and 4 Wood in the save and one notification of +4.
        Assert.Equal(4, Engine.Saved().inventory[40]);
        Assert.Contains("[txtPickupNotification 0] +4 Wood", StandIn.Log);
        Assert.Empty(StandIn.Exceptions);
    }

    [Fact]
    public void MiningADepositGivesItsOre()
    {
        Engine.FreeInTown("Hal");
        Engine.Walk("D", 12);
        GameObject deposit = GameScript.adjacentObj[3];
        Assert.Equal("Stone Deposit", deposit.name);
        Engine.Unlock(723);
        Engine.Press();
        Assert.True(deposit == null);
        Assert.Equal(1, Engine.Saved().inventory[80]);
        Assert.Contains("[txtPickupNotification 0] +1 Stone", StandIn.Log);
    }

    [Fact]
    public void BugCaughtWithTheNetGoesIntoTheInventory()
    {
        Engine.FreeInTown("Hal");
        Engine.Walk("A", 12);
        Engine.Walk("W", 12);
        GameObject bug = GameScript.adjacentObj[2];
        Assert.Equal("Bug", bug.name);
        Engine.Unlock(729);
        int[] before = Engine.Saved().inventory;
        // A seed whose roll lets the bug be caught rather than hop away.
        Random.InitState(2);
        Engine.Press();
        Assert.True(bug == null);
        int[] got = Gained(before, Engine.Saved().inventory);
        Assert.Single(got);
        Assert.InRange(got[0], 200, 291);
        Assert.False(GameScript.interacting);
    }

    [Fact]
    public void FishThatBitesIsReeledInAndKept()
    {
        GameScript game = Engine.FreeInTown("Hal");
        Engine.Walk("A", 12);
        Engine.Walk("S", 12);
        Assert.Equal("Pond", GameScript.adjacentObj[0].name);
        GameObject fish = StandIn.SceneObjects.Single(o => o.name == "Fish");
        Engine.Unlock(732);
        int[] before = Engine.Saved().inventory;
        Engine.Press();
        Assert.True(GameScript.fishing);
        // The splash at the bobber shows the bite.
        for (int f = 0; f < 300 && game.particleWaterObj.transform.position.z != -3f; f++) StandIn.Frame();
        Engine.Press();
        Assert.False(GameScript.fishing);
        Assert.True(fish == null);
        int[] got = Gained(before, Engine.Saved().inventory);
        Assert.Single(got);
        Assert.Contains(got[0], new[] { 160, 164, 168, 249, 250, 284 });
    }

    [Fact]
    public void FishingNeedsARodAndScaresTheFishWhenReeledInBeforeABite()
    {
        Engine.FreeInTown("Hal");
        Engine.Walk("A", 12);
        Engine.Walk("S", 12);
        GameObject fish = StandIn.SceneObjects.Single(o => o.name == "Fish");
        // With no rod the press only shows a line of text; the next press dismisses it.
        Engine.Press();
        Assert.False(GameScript.fishing);
        Assert.Contains("[txtSelfDialogueText] 我还没有钓竿呢！", StandIn.Log);
        Engine.Press();
        Assert.False(GameScript.interacting);

        Engine.Unlock(732);
        int[] before = Engine.Saved().inventory;
        Engine.Press();
        Assert.True(GameScript.fishing);
        Engine.Press();
        Assert.False(GameScript.fishing);
        // Reeled in early, the fish stays in the scene with its collider off and is gone 90 frames
        // later, and nothing is added.
        Assert.True(fish != null && !fish.GetComponent<BoxCollider2D>().enabled);
        StandIn.Frames(90);
        Assert.True(fish == null);
        Assert.Empty(Gained(before, Engine.Saved().inventory));
    }
}
