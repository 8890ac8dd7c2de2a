using UnityEngine;
using Xunit;

/// <summary>What the Endless Forest's and the Dust Cavern's chunks hold beside their trees and spires.</summary>
public class ExploringTests
{
    [Fact]
    public void AForestChestIsOpenedForItsDewdrops()
    {
        // The forest from seed 15 has a Forest Chest three cells above where the player is put.
        Engine.IntoTheForest("Ec", 15);
        Engine.Walk("W", 2);
        Assert.Equal("Forest Chest", Engine.Faced().name);
        Engine.Press();
        Engine.Press();
        Engine.Play("wait 60\n");
        Engine.NoExceptions();
        Assert.Contains("[txtPickupNotification 0] +10露珠", StandIn.Log);
        Assert.Equal(10, GameScript.actualDew);
        Assert.Null(Engine.Faced());
    }

    [Fact]
    public void ACavernChestIsOpenedForItsDewdrops()
    {
        // The cavern from seed 32 has a Cavern Chest two cells down and two right of the player.
        Cavern("Ed", 32);
        Engine.Walk("S", 2);
        Engine.Walk("D", 2);
        Assert.Equal("Cavern Chest", Engine.Faced().name);
        Engine.Press();
        Engine.Press();
        Engine.Play("wait 60\n");
        Engine.NoExceptions();
        Assert.Contains("[txtPickupNotification 0] +10露珠", StandIn.Log);
        Assert.Equal(10, GameScript.actualDew);
        Assert.Null(Engine.Faced());
    }

    /// <summary>A new game flown to the Cavern Entrance, and through its door into the cavern grown from <paramref name="seed"/>.</summary>
    static void Cavern(string name, int seed, int tool = 0)
    {
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown(name);
        if (tool != 0) Engine.Unlock(tool);
        Program.Click("TravelToLocation", "Cavern Entrance");
        Engine.Play("wait 200\n");
        Engine.Walk("A", 10);
        UnityEngine.Random.InitState(seed);
        Engine.Walk("S", 1);
        Engine.Play("wait 200\n");
        Assert.Equal("Dust Cavern", GameScript.curLocation);
    }
}
