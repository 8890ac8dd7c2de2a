using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Places out of town: the Dust Cavern, the air balloon, the museum.</summary>
public class PlacesTests
{
    [Fact]
    public void CavernEntranceIntoTheDustCavernMiningASpireAndBackOut()
    {
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown("Cy");
        // The Novice Axe: dust spires are cut as trees are.
        Engine.Unlock(726);
        Program.Click("TravelToLocation", "Cavern Entrance");
        Engine.Play("wait 200\n");
        // Stepped down out of the balloon, free to walk.
        Assert.Equal("Cavern Entrance", GameScript.curLocation);
        Engine.AssertAt(0.6f, 0.4f);
        Assert.False(GameScript.interacting);

        // The cavern's door is up at (-0.4, 0.3): the cavern is grown (from seed 2, without Ash's
        // chunk) and the player put in it.
        Engine.Walk("A", 10);
        UnityEngine.Random.InitState(2);
        Engine.Walk("S", 1);
        Engine.Play("wait 200\n");
        Engine.NoExceptions();
        Assert.Equal("Dust Cavern", GameScript.curLocation);
        GameScript game = Camera.main.GetComponent<GameScript>();
        Assert.NotNull(game.CavernParentObj.transform.Find("Chunk 0"));
        Assert.False(GameScript.interacting);

        // A tall spire two cells up and two left: one cut takes it a stage down for a Dust (item 296).
        Engine.Walk("W", 2);
        Engine.Walk("A", 2);
        Assert.Equal("Dust Spire 3", Engine.Faced().name);
        Engine.Play("button Submit\nwait 60\n");
        Assert.Equal("Dust Spire 2", Engine.Faced().name);
        Assert.Contains("[txtPickupNotification 0] +1 Dust", StandIn.Log);

        // Leaving comes out on foot below the door, which is now blocked for the day.
        Program.Click("QuitGame", null);
        Engine.Play("wait 120\n");
        Assert.Equal("Cavern Entrance", GameScript.curLocation);
        Engine.AssertAt(-0.4f, 0.2f);
        Assert.Equal("Cavern Block", GameScript.adjacentObj[2].name);
        Engine.Walk("W", 1);
        Engine.Play("button Submit\nwait 30\n");
        Assert.Equal("Cavern Entrance", GameScript.curLocation);
        Assert.Contains("[txtSelfDialogueText] \"小心！因球球怪肆虐暂停开放。请明日再来！\"", StandIn.Log);
        Engine.NoExceptions();
        GameData saved = Engine.Saved();
        Assert.Equal(1, saved.inventory[296]);
        Assert.Equal(1, saved.enteredCavernCount);
        Assert.True(saved.exploredCavernToday);
    }

    [Fact]
    public void AirBalloonPlatformBuiltInTownFliesOutAndBack()
    {
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown("Bo");
        Engine.Unlock(168);
        Engine.Gift(60, 1);
        Engine.Gift(100, 1);
        // Edit mode, the structures page, the platform (structure 168): put down five cells below
        // the player, at (-0.3, -0.4), for a plank and a brick.
        Engine.Place(1, 8, Engine.Repeat("axis Vertical -1 3\nwait 12\n", 5));
        Engine.LeaveEditMode();
        GameScript game = Camera.main.GetComponent<GameScript>();
        GameObject platform = game.airBalloonPlatformObj;
        Assert.True(platform.activeInHierarchy);
        Assert.Equal(-0.3f, platform.transform.position.x, 3);
        Assert.Equal(-0.4f, platform.transform.position.y, 3);
        Assert.Contains("Air Balloon Platform", Engine.Saved().mapObjectString.Split('/'));

        // Its table, right of its bottom row, opens the travel map; a destination flies there.
        Engine.Walk("D", 6);
        Assert.Equal("balloonTable", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Assert.True(game.menuAirBalloon.activeSelf);
        Assert.True(GameScript.interacting);
        Program.Click("TravelToLocation", "Cavern Entrance");
        Engine.Play("wait 200\n");
        Assert.Equal("Cavern Entrance", GameScript.curLocation);
        Assert.False(platform.activeInHierarchy);

        // Leaving flies home: the player steps out of the balloon, two cells down through its door.
        Program.Click("QuitGame", null);
        Engine.Play("wait 200\n");
        Engine.NoExceptions();
        Assert.Equal("Town", GameScript.curLocation);
        Assert.True(platform.activeInHierarchy);
        Engine.AssertAt(0.2f, -0.3f);
        Assert.False(GameScript.interacting);
    }

    [Fact]
    public void RareItemDonatedAtTheMuseumsFrontRoomStand()
    {
        // The Museum (structure 161), five cells below the player; its door is its third cell.
        Engine.Build("Mu", 161, 1);
        // Laura's first visit to the museum, a scene for when she lives in town, is taken as seen.
        Engine.ContinueChanged(d => d.cutsceneLevel[5] = 1);
        Engine.Walk("D", 3);
        Engine.Walk("W", 1);
        Assert.Equal("Museum", Engine.Faced().name);
        Engine.Play("button Submit\nwait 200\n");
        Assert.Equal(21, GameScript.curHouse);

        // A Moon Present (item 300), and up to its stand in the front room: asked, and donated.
        Engine.Gift(300, 1);
        Engine.Play("wait 20\n");
        Engine.Walk("W", 1);
        Assert.Equal("300", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Assert.Contains("[txtQuestionDestroy] \"Moon Present\" goes here. Will you donate one?", StandIn.Log);
        Program.Click("YesToMiniQuestion", null);
        Engine.Play("wait 30\n");
        Engine.NoExceptions();
        Assert.False(GameScript.interacting);
        GameData saved = Engine.Saved();
        Assert.Equal(0, saved.inventory[300]);
        Assert.True(saved.museumDonatedItem[300]);
        Assert.Equal(1, saved.museumDonations);
    }
}
