using UnityEngine;
using Xunit;

/// <summary>What the Endless Forest's and the Dust Cavern's chunks hold beside their trees and spires.</summary>
public class ExploringTests
{
    /// <summary>The faced chest opened: its ten dewdrops had, and the chest gone.</summary>
    static void OpenedForTenDewdrops()
    {
        Engine.Press();
        Engine.Press();
        Engine.Play("wait 60\n");
        Engine.NoExceptions();
        Assert.Contains("[txtPickupNotification 0] +10露珠", StandIn.Log);
        Assert.Equal(10, GameScript.actualDew);
        Assert.Null(Engine.Faced());
    }

    [Fact]
    public void AForestChestIsOpenedForItsDewdrops()
    {
        // The forest from seed 15 has a Forest Chest three cells above where the player is put.
        Engine.IntoTheForest("Ec", 15);
        Engine.Walk("W", 2);
        Assert.Equal("Forest Chest", Engine.Faced().name);
        OpenedForTenDewdrops();
    }

    [Fact]
    public void ACavernChestIsOpenedForItsDewdrops()
    {
        // The cavern from seed 33 has a Cavern Chest four cells up and one right of the player
        // (not Ash's chunk, which would call the player first).
        Engine.IntoTheCavern("Ed", 33);
        Engine.Walk("W", 4);
        Engine.Walk("D", 1);
        Assert.Equal("Cavern Chest", Engine.Faced().name);
        OpenedForTenDewdrops();
    }

    [Fact]
    public void TheWhirlybugFliesIntoTheForestOnceADay()
    {
        Engine.IntoTheForest("Ee", 5);
        Program.Click("QuitGame", null);
        Engine.Play("wait 120\n");
        // Back from the forest below the balloon, to the same whirlybug: it will not fly again today.
        Engine.Walk("D", 6);
        Engine.Walk("S", 10);
        Assert.Equal("Whirlybug", Engine.Faced().name);
        Engine.Play("button Submit\nwait 300\n");
        Engine.NoExceptions();
        Assert.Equal("Forest Entrance", GameScript.curLocation);
        Assert.Contains("[txtSelfDialogueText] 回转虫不想工作了啊。明天再说吧！", StandIn.Log);
        GameData saved = Engine.Saved();
        Assert.Equal(1, saved.enteredForestCount);
        Assert.True(saved.exploredForestToday);
    }

    [Fact]
    public void ExhaustedInTheForestTheNextDayBeginsThere()
    {
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown("Ef");
        // The day's bar is full: the next thing done spends more than there is.
        Engine.ContinueChanged(d => d.dayEXP = 100);
        Engine.Trip("Forest Entrance");
        Engine.Walk("D", 6);
        Engine.Walk("S", 10);
        UnityEngine.Random.InitState(5);
        Engine.Play("button Submit\nwait 300\n");
        // The forest from seed 5 has Weeds three cells below where the player is put.
        Engine.Walk("S", 3);
        Assert.Equal("Weeds", Engine.Faced().name);
        Engine.Play("button Submit\nwait 300\n");
        Engine.Play("wait 60\nclick EndOfDayNext\nwait 800\n");
        Engine.NoExceptions();
        Assert.Contains("[txtNewDaySeason] Day 2 of Spring", StandIn.Log);
        Assert.Equal("Endless Forest", GameScript.curLocation);
        Assert.False(GameScript.interacting);
        GameData saved = Engine.Saved();
        Assert.Equal(0, saved.dayEXP);
        Assert.False(saved.exploredForestToday);
    }

    [Fact]
    public void TheWitherWeedIsGoneAfterTenTripsIntoTheForest()
    {
        Engine.IntoTheForest("Eg", 5);
        Program.Click("QuitGame", null);
        Engine.Play("wait 120\n");
        Engine.Walk("S", 1);
        Assert.Equal("Wither Weed", Engine.Faced().name);
        Engine.Press();
        Assert.Contains("[txtSelfDialogueText] 是凋零草！或许几天后就枯萎了…", StandIn.Log);
        for (int i = 0; i < 10 && (GameScript.talking || GameScript.interacting); i++) Engine.Press();
        Program.Click("QuitGame", null);
        Engine.Play("wait 300\n");
        Engine.ContinueChanged(d => d.enteredForestCount = 10);
        Engine.Trip("Forest Entrance");
        Assert.False(Camera.main.GetComponent<GameScript>().witherWeedObj.activeSelf);
    }

    [Fact]
    public void ToadsNoteIsAtTheCavernEntranceAfterTenTrips()
    {
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown("Eh");
        Engine.ContinueChanged(d => d.enteredCavernCount = 10);
        Program.Click("TravelToLocation", "Cavern Entrance");
        Engine.Play("wait 200\n");
        Engine.Walk("A", 9);
        Engine.Walk("S", 1);
        Assert.Equal("Cavern Note", Engine.Faced().name);
        Engine.Press();
        Engine.NoExceptions();
        Assert.Contains("[txtSelfDialogueText] \"附近有秘密宝藏。在墙后和墙里找找看！\"\n-托德", StandIn.Log);
    }

    [Fact]
    public void ABugNettedInTheForestCanBeOneOfTheForestsFinds()
    {
        // The forest from seed 35 has a Bug one cell below where the player is put.
        Engine.IntoTheForest("Ei", 35);
        Engine.Unlock(729);
        Engine.Walk("S", 1);
        GameObject bug = Engine.Faced();
        Assert.Equal("Bug", bug.name);
        // A roll that catches it and draws from the forest's own finds: an Old Leaf (item 255).
        UnityEngine.Random.InitState(4);
        Engine.Press();
        Engine.NoExceptions();
        Assert.True(bug == null);
        Assert.Contains("[txtPickupNotification 0] +1 Old Leaf", StandIn.Log);
        Assert.Equal(1, Engine.Saved().inventory[255]);
    }
}
