using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The town's shops and workshops: the General Shop, the Decor Shop, the lumber mill, the smelter, town wishes.</summary>
public class ShopsTests
{
    [Fact]
    public void GeneralShopGivesDaltonsToolsThenSellsForDewdrops()
    {
        // The General Shop (structure 165); its door is its second cell.
        Engine.Build("Gi", 165, 5);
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

    /// <summary>Into the workshop built as the structures page's <paramref name="option"/>: the saw menu opens on coming in.</summary>
    static GameScript EnterWorkshop(string name, int structure, int option, int house)
    {
        Engine.Build(name, structure, option);
        Engine.Walk("D", 2);
        Engine.Walk("W", 1);
        Engine.Play("button Submit\nwait 200\n");
        Assert.Equal(house, GameScript.curHouse);
        GameScript game = Camera.main.GetComponent<GameScript>();
        Assert.True(game.menuSaw.activeSelf);
        Assert.False(GameScript.interacting);
        return game;
    }

    [Fact]
    public void LumberMillSawsWoodIntoPlanksWhileSubmitIsHeld()
    {
        EnterWorkshop("Lu", 162, 2, 22);
        Engine.Gift(40, 5);
        int planks = Engine.Saved().inventory[60];
        // The first saw, in the row above the way in: Submit held saws again as long as two Wood are left.
        Engine.Walk("W", 2);
        Assert.Equal("Saw0", Engine.Faced().name);
        Engine.Play("button Submit 120\nwait 60\n");
        Engine.NoExceptions();
        Assert.False(GameScript.interacting);
        GameData saved = Engine.Saved();
        Assert.Equal(1, saved.inventory[40]);
        // Each cut takes two Wood for a plank, or two planks on a bonus.
        Assert.InRange(saved.inventory[60] - planks, 2, 4);
        Assert.Contains("[txtSawQ 0] 1", StandIn.Log);
        // One Wood left is not enough: a press saws nothing.
        Engine.Play("button Submit\nwait 60\n");
        Assert.Equal(1, Engine.Saved().inventory[40]);
        Assert.False(GameScript.interacting);
    }

    [Fact]
    public void SmelterTurnsStoneIntoBricks()
    {
        EnterWorkshop("Sm", 167, 7, 27);
        Engine.Gift(80, 2);
        int bricks = Engine.Saved().inventory[100];
        Engine.Walk("W", 2);
        Assert.Equal("Smelter0", Engine.Faced().name);
        Engine.Play("button Submit\nwait 60\n");
        Engine.NoExceptions();
        GameData saved = Engine.Saved();
        Assert.Equal(0, saved.inventory[80]);
        Assert.InRange(saved.inventory[100] - bricks, 1, 2);
        Assert.Contains("[txtSawQ 0] 0", StandIn.Log.SkipWhile(l => !l.Contains("Plain Brick")));
        Assert.False(GameScript.interacting);
    }

    [Fact]
    public void DecorShopStocksOnANewDayAndSellsATownDecorForDewdrops()
    {
        // The Decor Shop (structure 171), for Fancy Planks and Perfect Bricks, five cells below the player.
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown("De");
        Engine.Unlock(171);
        Engine.Gift(61, 10);
        Engine.Gift(102, 10);
        Engine.Place(1, 11, Engine.Repeat("axis Vertical -1 3\nwait 12\n", 5));
        Engine.LeaveEditMode();
        Engine.Walk("D", 2);
        // A new day, with 1000 dewdrops, stocks its six slots with the town decors 680 to 685.
        Engine.ContinueChanged(d => d.dew = 1000, seed: 7);
        Engine.Play("click EndOfDayNext\nwait 800\n");
        int[] stock = Engine.Saved().decorShopItemID;
        Assert.Equal(Enumerable.Range(680, 6), stock.OrderBy(i => i));

        // In at its door (looked for on a step), and up to the lower right slot, left of the way in.
        Engine.Walk("A", 1);
        Engine.Walk("D", 1);
        Engine.Walk("W", 1);
        Assert.Equal("Decor Shop", Engine.Faced().name);
        Engine.Play("button Submit\nwait 200\n");
        Assert.Equal(31, GameScript.curHouse);
        Engine.Walk("A", 1);
        Engine.Walk("W", 2);
        Assert.Equal("5", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Program.Click("Purchase", null);
        Engine.Play("wait 60\n");
        Engine.TakeUnlock();
        Engine.NoExceptions();
        // A build item costs its build value, and is unlocked.
        int paid = 1000 - GameScript.actualDew;
        Assert.Contains("[txtMenuBuyCost] " + paid, StandIn.Log);
        Assert.Contains("[txtUnlockName] Goldfern", StandIn.Log);
        GameData saved = Engine.Saved();
        Assert.Equal(-1, saved.decorShopItemID[5]);
        Assert.Equal(1, saved.discoverLevel[stock[5]]);
        Assert.False(GameScript.interacting);
    }

    [Fact]
    public void TownWishIsGrantedFromTheMayorsChairForDewdrops()
    {
        // My Office (structure 163): its unlock draws the first four town wishes.
        Engine.Build("Ma", 163, 3);
        Engine.Walk("D", 2);
        // 300 dewdrops, and Willow's first visit to the office taken as seen.
        GameData before = Engine.ContinueChanged(d => { d.dew = 300; d.cutsceneLevel[8] = 1; }, seed: 7);
        Assert.DoesNotContain(-1, before.townWish);
        int wish = before.townWish[0];
        Engine.Walk("A", 1);
        Engine.Walk("D", 2);
        Engine.Walk("W", 1);
        Assert.Equal("My Office", Engine.Faced().name);
        Engine.Play("button Submit\nwait 200\n");
        Assert.Equal(23, GameScript.curHouse);

        // The mayor's chair seats the player and shows the wishes at 200 dewdrops each.
        Engine.Walk("A", 2);
        Engine.Walk("W", 2);
        Assert.Equal("My Chair", Engine.Faced().name);
        Engine.Play("button Submit\nwait 60\n");
        GameScript game = Camera.main.GetComponent<GameScript>();
        Assert.True(game.menuTownWishes.activeSelf);
        Assert.Contains("[txtTownWishesCost 0] 200", StandIn.Log);
        Program.Click("SelectTownWish", "0");
        Engine.Play("wait 30\n");
        Assert.Equal(100, GameScript.actualDew);
        Assert.False(game.bTownWishes[0].activeSelf);
        // The next one is more than is left: only the error shows.
        Program.Click("SelectTownWish", "1");
        Engine.Play("wait 30\n");
        Assert.Contains("[txtErrorMessage] 我没有足够的露珠！", StandIn.Log);
        Assert.True(game.bTownWishes[1].activeSelf);
        Engine.Play("button Cancel\nwait 60\n");
        Engine.NoExceptions();
        Assert.False(game.menuTownWishes.activeSelf);
        Assert.False(GameScript.interacting);
        GameData saved = Engine.Saved();
        Assert.Equal(new[] { -1, before.townWish[1], before.townWish[2], before.townWish[3] }, saved.townWish);
        Assert.Equal(before.townWishLevel[wish] + 1, saved.townWishLevel[wish]);
        Assert.Equal(1, saved.townWishesMade);
    }

    [Fact]
    public void MasterForgeForgesEachMaterialAtItsOwnForge()
    {
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown("Fo");
        // Two Almwood (item 43) and two of item 84: the forge menu shows a slot for each.
        Engine.Gift(43, 2);
        Engine.Gift(84, 2);
        Program.Click("TravelToLocation", "Master Forge");
        Engine.Play("wait 200\n");
        Assert.Equal("Master Forge", GameScript.curLocation);
        Assert.False(GameScript.interacting);
        GameScript game = Camera.main.GetComponent<GameScript>();
        Assert.True(game.menuForge.activeSelf);
        Assert.True(game.forgeObj[0].activeSelf);
        Assert.False(game.forgeObj[1].activeSelf);
        Assert.True(game.forgeObj[3].activeSelf);

        // The first forge, below the landing, makes a Dusk Plank (63); the fourth, three cells on, item 104.
        Engine.Walk("S", 2);
        Assert.Equal("Forge0", Engine.Faced().name);
        Engine.Play("button Submit\nwait 60\n");
        Engine.Walk("D", 3);
        Engine.Walk("S", 1);
        Assert.Equal("Forge3", Engine.Faced().name);
        Engine.Play("button Submit\nwait 60\n");
        Engine.NoExceptions();
        Assert.Contains("[txtPickupNotification 0] +1 Dusk Plank", StandIn.Log);
        GameData saved = Engine.Saved();
        Assert.Equal(new[] { 0, 1, 0, 1 }, new[] { saved.inventory[43], saved.inventory[63], saved.inventory[84], saved.inventory[104] });
        // With fewer than two left, both slots are gone from the menu.
        Assert.False(game.forgeObj[0].activeSelf);
        Assert.False(game.forgeObj[3].activeSelf);
        Assert.False(GameScript.interacting);
    }

    [Fact]
    public void NewDayOffersOnlyTheWishesBelowTheOfficesCaps()
    {
        Engine.FreeInTown("Wi");
        // My Office stands (discovered 2); no townsfolk is close enough to be wished for.
        // At office level 1 the wishes 0 to 3 go up to level 3, and 50 to 53 likewise: all but wish 3 are there.
        Engine.ContinueChanged(d =>
        {
            d.discoverLevel[163] = 2;
            for (int i = 1; i < 13; i++) d.townsfolkLevel[i] = System.Math.Min(d.townsfolkLevel[i], 2);
            foreach (int w in new[] { 0, 1, 2, 4, 5, 50, 51, 52, 53 }) d.townWishLevel[w] = 3;
            d.townWishLevel[3] = 2;
        });
        Engine.Play("click EndOfDayNext\nwait 300\n");
        Engine.NoExceptions();
        Assert.Equal(new[] { 3, -1, -1, -1 }, Engine.Saved().townWish);

        // At office level 3 (6 upgrade points) wish 4 is offered too, up to level 4, and so are 50 to 53.
        Engine.ContinueChanged(d =>
        {
            d.structureUpgradeEXP[23] = 6;
            d.townWishLevel[3] = 4;
            foreach (int w in new[] { 0, 1, 2, 50, 51, 52, 53 }) d.townWishLevel[w] = 4;
        });
        Engine.Play("click EndOfDayNext\nwait 300\n");
        Engine.NoExceptions();
        Assert.Equal(new[] { 4, -1, -1, -1 }, Engine.Saved().townWish);
    }
}
