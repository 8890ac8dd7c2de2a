using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The player's menus (main menu, inventory, journal, calendar) and the coffee shop's bonuses, played from a new game.</summary>
public class MenusTests
{
    [Fact]
    public void MenusOpenShowTheirPagesAndCloseWithCancel()
    {
        GameScript game = Engine.FreeInTown("Mia");
        Engine.Play("button Cancel\nwait 20\n");
        Assert.True(game.menuMain.activeSelf && GameScript.menuOpen);

        // The inventory opens on its first page (the starting blocks), then shows the wood page and an item on it.
        Program.Click("Inventory", null);
        Assert.Contains("[inventorySlotObj 0 child 1] 50", StandIn.Log);
        Program.Click("HoverTopInventoryButton", "1");
        Assert.Contains("[txtInventoryPage] 木头 + 木板", StandIn.Log);
        Program.Click("HoverItem", "0");
        Assert.Equal("[txtInventoryPage] Wood", StandIn.Log[StandIn.Log.Count - 4]);
        Engine.Play("button Cancel\nwait 20\n");
        Assert.False(game.menuInventory.activeSelf);
        Assert.True(game.menuMain.activeSelf);

        // The journal: the townsfolk met (Willow), then the hobbies.
        Program.Click("Journal", null);
        Assert.Contains("[txtJournalProgress] 1/13", StandIn.Log);
        Program.Click("HoverTownsfolk", "0");
        Assert.Contains("[txtTownsfolkName] Willow", StandIn.Log);
        Program.Click("JournalHobbies", null);
        Assert.Contains("[txtJournalProgress] Total Lvl: 10/990", StandIn.Log);
        Engine.Play("button Cancel\nwait 20\n");
        Assert.False(game.menuJournal.activeSelf);
        Assert.True(game.menuMain.activeSelf);
        Engine.Play("button Cancel\nwait 20\n");
        Assert.False(game.menuMain.activeSelf || GameScript.menuOpen);

        // The town's calendar (a new game counts it built), left of the player, with Farmers Day (event 1)
        // on the fifth day: it shows today, and the event of the day pointed at.
        Engine.ContinueChanged(d =>
        {
            d.calendarEvents = new int[112];
            d.calendarEvents[4] = 1;
            string[] cells = d.mapObjectString.Split('/');
            cells[19 + 26 * 50] = "Calendar";
            d.mapObjectString = string.Join("/", cells);
        });
        game = Camera.main.GetComponent<GameScript>();
        Engine.Walk("A", 1);
        Assert.Equal("Calendar", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Assert.True(game.menuCalendar.activeSelf);
        Assert.Contains("[txtCalendarSelectedEvent] Day 1 of Spring", StandIn.Log);
        Program.Click("HoverCalendarEvent", "4");
        Assert.Equal("[txtCalendarSelectedEvent] Day 4 of Spring", StandIn.Log.Last());
        Program.Click("HoverCalendarEvent", "5");
        Assert.Equal("[txtCalendarSelectedEvent] Day 5\n农民节！", StandIn.Log.Last());
        Engine.Play("button Cancel\nwait 20\n");
        Assert.False(game.menuCalendar.activeSelf || GameScript.interacting);
        Engine.NoExceptions();
    }

    /// <summary>The Coffee Shop built five cells below the player and entered.</summary>
    static void IntoTheCoffeeShop(System.Action<GameData> change = null)
    {
        Engine.Unlock(169);
        Engine.Gift(60, 10);
        Engine.Gift(100, 10);
        Engine.Place(1, 9, Engine.Repeat("axis Vertical -1 3\nwait 12\n", 5));
        Engine.LeaveEditMode();
        if (change != null) Engine.ContinueChanged(change);
        Engine.Walk("D", 2);
        Engine.Walk("W", 1);
        Engine.Play("button Submit\nwait 200\n");
        Assert.Equal(29, GameScript.curHouse);
        Engine.Walk("W", 2);
        Assert.Equal("CoffeeOwner", Engine.Faced().name);
    }

    /// <summary>Out of the Coffee Shop to the tree west of Willow's house, faced with an axe in hand.</summary>
    static void ToTheTree()
    {
        Engine.Walk("S", 4);
        Engine.Play("wait 200\n");
        Engine.Walk("A", 3);
        Engine.Walk("W", 6);
        Engine.Walk("A", 12);
        Assert.Equal("Tall Tree", Engine.Faced().name);
        Engine.Unlock(726);
    }

    [Fact]
    public void CoffeeAddsABonusToItsHobbyEachTimeItIsUsed()
    {
        GameScript game = Engine.FreeInTown("Kai");
        IntoTheCoffeeShop();
        Engine.Play("button Submit\nwait 30\n");
        Assert.True(game.menuCoffeeShop.activeSelf);
        Assert.Contains("[txtCoffeeCost] Free", StandIn.Log);
        Program.Click("HoverCoffee", "5");
        Assert.Contains("[txtCoffeeDesc] 温和芬芳的咖啡。喝这个会促进我的伐木技能！", StandIn.Log);
        Program.Click("SelectCoffee", "5");
        Engine.Play("wait 30\n");
        Assert.False(game.menuCoffeeShop.activeSelf || GameScript.interacting);

        // Two chops of a tree: each gives 1 woodcutting experience and 1 more from the coffee.
        ToTheTree();
        Engine.Press();
        Assert.Contains("[txtEXP] +2 Woodcutting经验", StandIn.Log);
        Engine.Press();
        GameData saved = Engine.Saved();
        Engine.NoExceptions();
        Assert.Equal(4, saved.hobbyEXPTemp[2]);
        Assert.Equal(new[] { 2, -1, -1 }, saved.passiveBonusIds);
        Assert.Equal(new[] { 2, 0, 0 }, saved.passiveBonusExp);
        Assert.Equal(1, saved.coffeesHadToday);
    }

    [Fact]
    public void BonusesOfOneHobbyAddUpAndEachEndsAtItsCap()
    {
        // Three bonuses held: woodcutting twice, the first one use short of its cap (10), and hobby 5.
        Engine.FreeInTown("Lu");
        IntoTheCoffeeShop(d =>
        {
            d.passiveBonusIds = new[] { 2, 2, 5 };
            d.passiveBonusExp = new[] { 9, 0, 0 };
        });
        // With three held, the owner sells no more.
        GameScript game = Camera.main.GetComponent<GameScript>();
        Engine.Play("button Submit\nwait 30\n");
        Assert.False(game.menuCoffeeShop.activeSelf);
        Assert.Contains("[txtSelfDialogueText] My stomach kind of hurts... I probably shouldn't have any more donuts or coffee.", StandIn.Log);
        Engine.Press();
        Engine.Press();
        Assert.False(GameScript.interacting || GameScript.talking);

        // One chop: 1 experience, and 1 more from each woodcutting bonus; the first is used up.
        ToTheTree();
        Engine.Press();
        Assert.Contains("[txtEXP] +3 Woodcutting经验", StandIn.Log);
        GameData saved = Engine.Saved();
        Engine.NoExceptions();
        Assert.Equal(new[] { -1, 2, 5 }, saved.passiveBonusIds);
        Assert.Equal(new[] { 0, 1, 0 }, saved.passiveBonusExp);
    }
}
