using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The town growing: a townsperson's arrival and moving in, their requests, the Gobby visitors.</summary>
public class TownsfolkTests
{
    /// <summary>Edit mode indoors: the action's page option put down where the cursor is moved to, then out of edit mode.</summary>
    static void PlaceIndoors(int action, int page, int option, string moves)
    {
        Program.Click("EditMode", null);
        Engine.Play("wait 60\n");
        Program.Click("SelectAction", action.ToString());
        Program.Click("HoverTopBuildButton", page.ToString());
        Program.Click("SelectTopBuildButton", page.ToString());
        Program.Click("SelectBuildOption", option.ToString());
        // Furniture is put down one after another: a Cancel ends the placing, then the options.
        Engine.Play(moves + "button Submit 3\nwait 10\nbutton Submit 3\nwait 30\nbutton Cancel\nwait 20\nbutton Cancel\nwait 20\n");
        Engine.LeaveEditMode();
    }

    /// <summary>Opens the interact menu of the one faced, talks, and presses on to the talk's end.</summary>
    static void TalkTo(string name)
    {
        Assert.Equal(name, Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Program.Click("Talk", null);
        for (int i = 0; i < 30 && (GameScript.talking || GameScript.interacting); i++) Engine.Press();
        Assert.False(GameScript.talking || GameScript.interacting);
    }

    [Fact]
    public void DudleyArrivesAsksForAHouseAndMovesIntoIt()
    {
        Random.InitState(3);
        Engine.FreeInTown("Dee");
        // Dalton's house is built and it is the third day: the next morning brings Dudley to town.
        // A seed that puts him below Willow's door.
        Engine.ContinueChanged(d => { d.discoverLevel[122] = 2; d.daysPlayed = 2; }, seed: 10);
        Engine.Play("click EndOfDayNext\nwait 800\n");
        Assert.Equal(1, GameScript.townsfolkLevel[3]);
        Engine.Walk("S", 15);
        TalkTo("Dudley");
        Assert.Contains("[txtUnlockName] Dudley's House", StandIn.Log);
        Assert.Equal(2, GameScript.townsfolkLevel[3]);

        // His house, from the homes page, five cells below; its door is its second cell.
        Engine.Gift(60, 20);
        Engine.Gift(100, 20);
        Engine.Place(0, 3, Engine.Repeat("axis Vertical -1 3\nwait 12\n", 5));
        Engine.LeaveEditMode();
        Engine.Walk("D", 2);
        Engine.Walk("W", 1);
        Assert.Equal("Dudley's House", Engine.Faced().name);
        // The first visit: he comes in, looks round his new home and thanks the player.
        Engine.Play("button Submit\nwait 300\n");
        for (int i = 0; i < 30 && (GameScript.talking || GameScript.interacting); i++) Engine.Press();
        Engine.NoExceptions();
        Assert.Equal(3, GameScript.curHouse);
        Assert.Contains("[txtDialogueText] 谢谢你帮我造的房子，Dee.", StandIn.Log);
        Assert.Contains("[txtUnlockName] Novice Fishing Rod", StandIn.Log);
        GameData saved = Engine.Saved();
        Assert.Equal(4, saved.townsfolkLevel[3]);
        Assert.Equal(1, saved.cutsceneLevel[3]);
        Assert.Equal(2, saved.discoverLevel[123]);
    }

    [Fact]
    public void LauraLosesHerNotebookAndMovesInOnceItIsFound()
    {
        Random.InitState(3);
        Engine.FreeInTown("Lau");
        // The eighth morning brings Laura, below Willow's door.
        Engine.ContinueChanged(d => d.daysPlayed = 7, seed: 10);
        Engine.Play("click EndOfDayNext\nwait 800\n");
        Engine.Walk("S", 15);
        TalkTo("Laura");
        Assert.Contains("[txtDialogueText] 或许你也听到了，我的笔记本不见了。", StandIn.Log);
        Assert.Equal(2, GameScript.townsfolkLevel[4]);

        // The next morning her notebook lies on the grass, two cells left of the player.
        Random.InitState(4);
        Engine.Play("click EndOfDayNext\nwait 800\n");
        Engine.Walk("S", 1);
        Engine.Walk("A", 3);
        Assert.Equal("Laura's Notebook", Engine.Faced().name);
        Engine.Play("button Submit\nwait 60\n");
        Assert.Equal(3, GameScript.townsfolkLevel[4]);

        // Given back when she is in town again (a continued save where she stands below the
        // player), it makes her move to the town: her house is unlocked.
        Engine.ContinueChanged(d => d.townsfolkPositions[4] = new Vector2(-0.5f, -1.3f));
        Engine.Walk("S", 1);
        TalkTo("Laura");
        Engine.NoExceptions();
        Assert.Contains("[txtUnlockName] Laura's House", StandIn.Log);
        GameData saved = Engine.Saved();
        Assert.Equal(4, saved.townsfolkLevel[4]);
        Assert.Equal(1, saved.inventory[321]);
    }

    [Fact]
    public void DudleysRequestAtHisDeskIsPaidOnceFulfilled()
    {
        Random.InitState(3);
        Engine.FreeInTown("Rue");
        Engine.Unlock(123);
        Engine.Gift(60, 20);
        Engine.Gift(100, 20);
        Engine.Place(0, 3, Engine.Repeat("axis Vertical -1 3\nwait 12\n", 5));
        Engine.LeaveEditMode();
        // Dudley has moved in (his first visit seen).
        Engine.ContinueChanged(d => { d.cutsceneLevel[3] = 1; d.townsfolkLevel[3] = 4; });
        Engine.Walk("D", 2);
        Engine.Walk("W", 1);
        Engine.Play("button Submit\nwait 200\n");
        Assert.Equal(3, GameScript.curHouse);

        // A desk in his house, three cells above the way in, opens his requests.
        Engine.Unlock(483);
        PlaceIndoors(4, 0, 3, Engine.Repeat("axis Vertical 1 3\nwait 12\n", 3));
        Engine.Walk("D", 1);
        Engine.Walk("W", 1);
        Assert.Equal("Desk", Engine.Faced().name);
        Engine.Play("button Submit\nwait 120\nbutton Cancel\nwait 60\n");
        Assert.Contains("[txtRequestName] Dudley's Requests", StandIn.Log);
        Assert.Contains("[txtRequest 0] I'd like a Wayfarer Bed in my house.", StandIn.Log);
        Assert.Contains("[txtRequest 2] ???", StandIn.Log);
        Assert.False(GameScript.interacting);

        // The bed he asked for, two cells right; the desk, asked again, counts it and pays 100 dewdrops.
        Engine.Unlock(323);
        Engine.Gift(61, 2);
        PlaceIndoors(3, 0, 3, Engine.Repeat("axis Horizontal 1 3\nwait 12\n", 2));
        Engine.Walk("A", 1);
        Engine.Walk("W", 2);
        Assert.Equal("Desk", Engine.Faced().name);
        Engine.Play("button Submit\nwait 200\nbutton Cancel\nwait 60\n");
        Engine.NoExceptions();
        Assert.Contains("[txtRequestPercent] 6%", StandIn.Log);
        Assert.Equal(100, GameScript.actualDew);
        GameData saved = Engine.Saved();
        Assert.Equal(1, saved.townsfolkHasDesk[3]);
        Assert.Equal(100, saved.dew);
    }

    [Fact]
    public void GobbyTravelerVisitsByTheTownSquareAndGivesOneGift()
    {
        Random.InitState(3);
        Engine.FreeInTown("Gil");
        // The Town Square at (-1.4, -1.5) (map cell 510); the personal goals' page 13 holds the
        // goal of ten gobbies' gifts (its third).
        Engine.ContinueChanged(d =>
        {
            string[] cells = d.mapObjectString.Split('/');
            cells[510] = "Town Square";
            d.mapObjectString = string.Join("/", cells);
            d.curPersonalGoalPage = 13;
        });
        // A morning whose roll brings a traveler to the square's right edge (-0.6, -1.1).
        Random.InitState(18);
        Engine.Play("click EndOfDayNext\nwait 800\n");
        GameObject gobby = StandIn.SceneObjects.Single(g => g.tag.StartsWith("gobby") && g.activeInHierarchy);
        Assert.Equal("gobbyTraveler", gobby.tag);
        Engine.Walk("S", 12);
        Engine.Walk("A", 5);
        TalkTo("0");
        Assert.Contains("[txtInteractName] Gobby Traveler", StandIn.Log);
        Assert.Contains("[txtDialogueText] WAGGA SHOOGY.", StandIn.Log);
        GameData saved = Engine.Saved();
        Assert.Equal(1, saved.inventory[284] + saved.inventory[285] + saved.inventory[286]);
        Assert.Equal(1, saved.tempPersonalGoalExp[2]);

        // One gift a gobby.
        TalkTo("0");
        saved = Engine.Saved();
        Engine.NoExceptions();
        Assert.Equal(1, saved.inventory[284] + saved.inventory[285] + saved.inventory[286]);
        Assert.Equal(0, saved.gobbyRewards[0]);
    }

    [Fact]
    public void GobbyMerchantSavedInTownIsBackOnContinuingWithItsCoin()
    {
        Random.InitState(3);
        Engine.FreeInTown("Mo");
        // A merchant that came yesterday, three cells below Willow's door, its gift not yet given.
        Engine.ContinueChanged(d =>
        {
            d.gobbyPositions[0] = new Vector2(-0.3f, -0.2f);
            d.gobbyIds[0] = 2;
            d.gobbyRewards[0] = 1;
        });
        Engine.Walk("S", 5);
        TalkTo("0");
        Engine.NoExceptions();
        Assert.Contains("[txtInteractName] Gobby Merchant", StandIn.Log);
        Assert.Contains("[txtDialogueText] GOBGOB GABOOGY", StandIn.Log);
        GameData saved = Engine.Saved();
        Assert.Equal(1, saved.inventory[280]);
        Assert.Equal(0, saved.gobbyRewards[0]);
    }

    [Fact]
    public void DaltonWritesALetterAtHisFifthHeartLevel()
    {
        Random.InitState(3);
        Engine.FreeInTown("Lu");
        // Dalton's house is built, his heart EXP at level 5, and a Mailbox one cell below Willow's door (map cell 21 + 24 * 50).
        Engine.ContinueChanged(d =>
        {
            d.discoverLevel[122] = 2;
            d.townsfolkHeartEXP[2] = 42;
            string[] cells = d.mapObjectString.Split('/');
            cells[1221] = "Mailbox";
            d.mapObjectString = string.Join("/", cells);
        }, seed: 3);
        Program.Click("EndOfDayNext", null);
        StandIn.Frames(400);
        Engine.Walk("S", 1);
        Assert.Equal("Mailbox", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Program.Click("SelectUnreadMail", null);
        Assert.Contains("[txtMailDesc] 亲爱的Lu,\n\n我喜欢黏黏果，但前提是不能是烂的。要是找到烂果子的话，我一般会直接朝薇洛扔过去！要跟我一起试试吗？\n\n-Dalton", StandIn.Log);
        Program.Click("AcceptMailReward", null);
        Engine.Play("wait 30\n");
        Engine.NoExceptions();
        Assert.False(GameScript.interacting);
        GameData saved = Engine.Saved();
        Assert.Equal(5, saved.townsfolkMilestone[2]);
        // The letter's gift: a Heroic Merit.
        Assert.Contains("[txtMailRewardName] Heroic Merit", StandIn.Log);
        Assert.Equal(1, saved.inventory[281]);
    }
}
