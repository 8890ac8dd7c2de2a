using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The places the air balloon goes: the Forest Entrance, the Cavern Entrance, Deluca.</summary>
public class BalloonPlacesTests
{
    /// <summary>A new game with an Air Balloon Platform built five cells below the player, at (-0.3, -0.4).</summary>
    static GameScript PlatformInTown(string name)
    {
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown(name);
        Engine.Unlock(168);
        Engine.Gift(60, 1);
        Engine.Gift(100, 1);
        Engine.Place(1, 8, Engine.Repeat("axis Vertical -1 3\nwait 12\n", 5));
        Engine.LeaveEditMode();
        return Camera.main.GetComponent<GameScript>();
    }

    /// <summary>From where the player faces the balloon table: its map, and a flight to <paramref name="place"/>.</summary>
    static void Fly(string place)
    {
        Assert.Equal("balloonTable", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Program.Click("TravelToLocation", place);
        Engine.Play("wait 200\n");
        Assert.Equal(place, GameScript.curLocation);
    }

    [Fact]
    public void TwoTripsToTheForestEntranceBothWalkOutOfTheBalloon()
    {
        PlatformInTown("Fe");
        Engine.Walk("D", 6);
        Fly("Forest Entrance");
        // The first time Lilith and Fiona meet the player.
        for (int i = 0; i < 40 && (GameScript.talking || GameScript.interacting); i++) Engine.Press();
        Assert.Contains("[txtDialogueName] Fiona", StandIn.Log);
        Engine.Play("wait 400\n");
        Program.Click("QuitGame", null);
        Engine.Play("wait 200\n");
        Assert.Equal("Town", GameScript.curLocation);
        Engine.AssertAt(0.2f, -0.3f);

        // The second time the player steps down through the balloon's door, free to walk.
        Engine.Walk("D", 1);
        Engine.Walk("S", 1);
        Fly("Forest Entrance");
        Engine.NoExceptions();
        Engine.AssertAt(-0.2f, 0.4f);
        Assert.False(GameScript.interacting);
    }

    /// <summary>Flies to <paramref name="place"/> as the balloon menu's button does, through any first meeting there.</summary>
    static void Trip(string place)
    {
        Program.Click("TravelToLocation", place);
        Engine.Play("wait 200\n");
        for (int i = 0; i < 40 && (GameScript.talking || GameScript.interacting); i++) Engine.Press();
        Engine.Play("wait 400\n");
        Assert.Equal(place, GameScript.curLocation);
    }

    [Fact]
    public void TheThreeToolChestsGiveTheSilverTools()
    {
        UnityEngine.Random.InitState(3);
        GameScript game = Engine.FreeInTown("Tc");
        // Each chest stands beside where the traveller steps out of the balloon.
        Trip("Cavern Entrance");
        Engine.Walk("D", 1);
        Assert.Equal("Pickaxe Chest", Engine.Faced().name);
        Engine.Play("button Submit\nwait 10\n");
        Engine.TakeUnlock();
        Assert.False(game.pickAxeChest.activeSelf);
        Trip("Forest Entrance");
        Engine.Walk("A", 1);
        Assert.Equal("Axe Chest", Engine.Faced().name);
        Engine.Play("button Submit\nwait 10\n");
        Engine.TakeUnlock();
        Trip("Deluca");
        Engine.Walk("D", 1);
        Assert.Equal("Fishing Pole Chest", Engine.Faced().name);
        Engine.Play("button Submit\nwait 10\n");
        Engine.TakeUnlock();
        Engine.NoExceptions();
        Assert.False(GameScript.interacting);
        GameData saved = Engine.Saved();
        Assert.Equal(new[] { 2, 2, 2 }, new[] { saved.toolLevel[1], saved.toolLevel[2], saved.toolLevel[4] });
        // Opened, a chest is not there on the next visit.
        Trip("Cavern Entrance");
        Assert.False(game.pickAxeChest.activeSelf);
    }
}
