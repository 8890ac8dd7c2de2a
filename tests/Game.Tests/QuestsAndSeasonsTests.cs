using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Delivery and food quests, heart EXP during a hangout, the pantry's dewdrops and the buildings' seasons, each played from a saved town.</summary>
public class QuestsAndSeasonsTests
{
    /// <summary>The faced townsperson's talk menu opened, and whether it shows the delivery button.</summary>
    static bool DeliveryShown()
    {
        Engine.Play("button Submit\nwait 30\n");
        Assert.True(GameScript.menuOpen);
        return Camera.main.GetComponent<GameScript>().bDelivery.activeSelf;
    }

    /// <summary>The delivery button pressed and the thanks heard to the end.</summary>
    static void Deliver()
    {
        Program.Click("Deliver", null);
        for (int i = 0; i < 10 && GameScript.talking; i++) Engine.Press();
        Engine.Play("wait 30\n");
        Assert.False(GameScript.interacting || GameScript.talking || GameScript.menuOpen);
    }

    [Fact]
    public void DeliveryAndFoodQuestsAreHandedOverAndPaidAtTheBoard()
    {
        Engine.FreeInTown("Pip");
        // Willow wants a Bubbly Dragon (recipe 1), one in the pantry; Dalton a Slimeapple (item 120), one in the bag.
        // The Quest Board stands at (0.6, -0.4), map cell 30 + 21 * 50.
        Engine.ContinueChanged(d =>
        {
            d.questType = new[] { 4, 1, 0 };
            d.questTownsfolk = new[] { 1, 2, 0 };
            d.questId = new[] { 1, 120, 0 };
            d.questQ = new[] { 1, 1, 0 };
            d.questQCompleted = new[] { 0, 0, 0 };
            d.inventory[120] = 1;
            d.pantryItem[4] = 1;
            string[] cells = d.mapObjectString.Split('/');
            cells[1080] = "Quest Board";
            d.mapObjectString = string.Join("/", cells);
        });
        Engine.Walk("S", 2);
        Engine.Walk("D", 1);
        Assert.Equal("Willow", Engine.Faced().name);
        Assert.True(DeliveryShown());
        Deliver();
        Assert.Contains("[txtDialogueText] 你 是 最 棒 的 ， Pip！ 非 常 感 谢 。 ", StandIn.Log);
        Engine.Walk("S", 4);
        Engine.Walk("D", 10);
        Assert.Equal("Dalton", Engine.Faced().name);
        Assert.True(DeliveryShown());
        Deliver();
        // Nothing more to hand him.
        Assert.False(DeliveryShown());
        Engine.Play("button Cancel\nwait 30\n");

        GameData saved = Engine.Saved();
        Assert.Equal(0, saved.inventory[120]);
        Assert.Equal(-1, saved.pantryItem[4]);
        Assert.Equal(10, saved.townsfolkHeartEXPTemp[1]);
        Assert.Equal(10, saved.townsfolkHeartEXPTemp[2]);
        Engine.Walk("W", 1);
        Assert.Equal("Quest Board", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Program.Click("ClaimQuestReward", "0");
        Engine.Play("wait 120\n");
        Program.Click("ClaimQuestReward", "1");
        Engine.Play("wait 120\nbutton Cancel\nwait 30\n");
        Engine.NoExceptions();
        saved = Engine.Saved();
        Assert.Equal(40, saved.dew);
        Assert.Equal(2, saved.questsCompleted);
    }

    [Fact]
    public void ComplimentDuringAHangoutGivesTheHeartExpToTheComplimented()
    {
        Engine.FreeInTown("Pip");
        Engine.ContinueChanged(d =>
        {
            d.townsfolkLevel[1] = 3;
            d.townsfolkLevel[2] = 6;
            d.discoverLevel[122] = 2;
            d.canHangOutToday = true;
        });
        Engine.Walk("S", 6);
        Engine.Walk("D", 10);
        Assert.Equal("Dalton", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Program.Click("HangOut", null);
        Engine.Play(Engine.Repeat("button Submit\nwait 40\n", 4) + "wait 60\n");
        Engine.Walk("W", 4);
        Engine.Walk("A", 8);
        Assert.Equal("Willow", Engine.Faced().name);
        Engine.Play("wait 150\nbutton Submit\nwait 30\n");
        // A seed with which Dalton finds dewdrops as the compliment's day EXP is added.
        Random.InitState(2);
        Program.Click("Compliment", null);
        for (int i = 0; i < 10 && GameScript.talking; i++) Engine.Press();
        Engine.Play("wait 30\n");

        Assert.Contains("[txtDewdropsFound] +20", StandIn.Log);
        Engine.NoExceptions();
        GameData saved = Engine.Saved();
        Assert.Equal(20, saved.townsfolkHeartEXPTemp[1]);
        Assert.Equal(2, saved.townsfolkHeartEXPTemp[2]);
        Assert.Equal(0, saved.townsfolkHeartEXPTemp[0]);
    }

    [Fact]
    public void DishTakenOvernightLeavesItsDewdropsInThePantry()
    {
        Engine.FreeInTown("Pip");
        // A Tavern right of Dalton's house, its bottom-left cell at (1.3, 0.2) (map cell 37 + 27 * 50),
        // a masterpiece dish in its pantry; Bubsy's first visit to the tavern is taken as seen.
        Engine.ContinueChanged(d =>
        {
            string[] cells = d.mapObjectString.Split('/');
            cells[1387] = "Tavern";
            d.mapObjectString = string.Join("/", cells);
            d.cutsceneLevel[7] = 1;
            d.pantryItem[2] = 1;
            d.isMasterpiece[2] = true;
        }, 3);
        Program.Click("EndOfDayNext", null);
        StandIn.Frames(400);
        Engine.Walk("S", 1);
        Engine.Walk("D", 18);
        Engine.Walk("W", 2);
        Assert.Equal("Tavern", Engine.Faced().name);
        Engine.Play("button Submit\nwait 200\n");
        Assert.Equal(20, GameScript.curHouse);
        // The pantry's exclamation mark is up in the room.
        Assert.True(StandIn.SceneObjects.Single(o => o.name.StartsWith("Tavern Indoor")).GetComponent<MailboxScript>().excla.activeSelf);
        Engine.Walk("D", 3);
        Engine.Walk("W", 3);
        Engine.Walk("A", 1);
        Engine.Walk("W", 2);
        Engine.Walk("A", 3);
        Engine.Walk("W", 1);
        Assert.Equal("Pantry", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\nbutton Submit\nwait 30\nbutton Cancel\nwait 300\n");

        Engine.NoExceptions();
        GameData saved = Engine.Saved();
        Assert.Equal(200, saved.dew);
        Assert.Equal(-1, saved.pantryItem[2]);
    }

    [Fact]
    public void BuildingsShowEachSeasonsSprite()
    {
        Engine.FreeInTown("Pip");
        // Continued in autumn, then on the last day of winter.
        Engine.ContinueChanged(d => d.season = 2);
        HouseScript house = StandIn.SceneObjects.Single(o => o.name == "Willow's House").GetComponent<HouseScript>();
        Assert.Same(house.houseSpriteA, house.r.sprite);
        Engine.ContinueChanged(d =>
        {
            d.season = 3;
            d.week = 3;
            d.day = 7;
        });
        house = StandIn.SceneObjects.Single(o => o.name == "Willow's House").GetComponent<HouseScript>();
        Assert.Same(house.houseSpriteW, house.r.sprite);
        Program.Click("EndOfDayNext", null);
        StandIn.Frames(400);
        Assert.Equal(0, GameScript.season);
        Assert.Same(house.houseSprite, house.r.sprite);
        Assert.DoesNotContain(StandIn.Log, l => l.Contains("has no receiver"));
        Engine.NoExceptions();
    }
}
