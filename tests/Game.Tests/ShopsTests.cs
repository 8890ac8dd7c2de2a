using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The town's shops and workshops: the General Shop, the Decor Shop, the lumber mill, the smelter, town wishes.</summary>
public class ShopsTests
{
    /// <summary>A new game with <paramref name="structure"/> unlocked and put down five cells below the player as the build page's <paramref name="option"/>.</summary>
    static void Build(string name, int structure, int option)
    {
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown(name);
        Engine.Unlock(structure);
        Engine.Gift(60, 20);
        Engine.Gift(100, 20);
        Engine.Place(1, option, Engine.Repeat("axis Vertical -1 3\nwait 12\n", 5));
        Engine.LeaveEditMode();
    }

    [Fact]
    public void GeneralShopGivesDaltonsToolsThenSellsForDewdrops()
    {
        // The General Shop (structure 165); its door is its second cell.
        Build("Gi", 165, 5);
        Engine.Walk("D", 2);
        Engine.Walk("W", 1);
        Assert.Equal("General Shop", Engine.Faced().name);
        Engine.Play("button Submit\nwait 500\n");
        Assert.Equal(25, GameScript.curHouse);
        // Dalton's first visit: he walks in and tells of the three tools on the shelf.
        for (int i = 0; i < 40 && (GameScript.talking || GameScript.interacting); i++) Engine.Press();
        Assert.False(GameScript.interacting);

        // The top shelf, from its left: the gloves, the pickaxe and the axe, each taken up.
        Engine.Walk("W", 1);
        Engine.Walk("D", 3);
        foreach (string tool in new[] { "Novice Gloves", "Novice Pickaxe", "Novice Axe" })
        {
            if (tool != "Novice Gloves") Engine.Walk("D", 2);
            Engine.Walk("W", 1);
            Assert.Equal(tool, Engine.Faced().name);
            Engine.Play("button Submit\nwait 60\n");
            Engine.TakeUnlock();
        }
        Engine.NoExceptions();
        GameData saved = Engine.Saved();
        Assert.Equal(new[] { 1, 1, 1 }, saved.toolLevel.Take(3));
        Assert.Equal(1, saved.generalShopLevel);

        // With 500 dewdrops, a new day stocks the shelves; out and back in, the lower left slot is bought.
        Engine.ContinueChanged(d => d.dew = 500, seed: 7);
        Engine.Play("click EndOfDayNext\nwait 800\n");
        Engine.Walk("A", 1);
        Engine.Walk("S", 3);
        Engine.Walk("A", 4);
        Engine.Walk("S", 1);
        Engine.Play("wait 100\n");
        Assert.False(GameScript.isIndoor);
        Engine.Walk("W", 1);
        Engine.Play("button Submit\nwait 100\n");
        Engine.Walk("D", 1);
        Engine.Walk("W", 2);
        Assert.Equal("3", Engine.Faced().name);
        GameScript game = Camera.main.GetComponent<GameScript>();
        saved = Engine.Saved();
        int item = saved.generalShopItemID[3];
        Assert.Equal(0, saved.generalShopType[3]);
        Engine.Play("button Submit\nwait 30\n");
        Assert.True(game.menuBuy.activeSelf);
        Program.Click("Purchase", null);
        Engine.Play("wait 60\n");
        Engine.NoExceptions();
        // An item costs three times its value, the price the menu showed.
        int paid = 500 - GameScript.actualDew;
        Assert.True(paid > 0);
        Assert.Contains("[txtMenuBuyCost] " + paid, StandIn.Log);
        GameData after = Engine.Saved();
        Assert.Equal(saved.inventory[item] + 1, after.inventory[item]);
        Assert.Equal(-1, after.generalShopItemID[3]);
        Assert.False(GameScript.interacting);
    }
}
