/*
 * Drives the program from its menu scene into the town and back: a new game, a slot continued
 * after a restart, quitting from town, and continuing an empty slot. Each test checks the static
 * state of GameScript and MenuScript against what the save slots hold.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    [Fact]
    public void NewGameReachesTheTownsFirstDay()
    {
        Engine.NewGame("Alice");
        Assert.Empty(StandIn.Exceptions);
        Assert.Equal("Scene1", SceneManager.GetActiveScene().name);
        Assert.Equal(1, GameScript.day);
        Assert.Contains("[txtDaysPlayed] Day 1 of Spring", StandIn.Log);
        Assert.False(GameScript.interacting);
        Assert.Equal("Alice", Engine.ReadSave(0).playerName);
    }

    [Fact]
    public void SavedSlotContinuesWithTheSameState()
    {
        Engine.NewGame("Bea");
        GameScript.cutsceneLevel[0] = 1;
        GameScript.day = 5;
        GameScript.dew = 40;
        GameObject shell = new GameObject("5");
        Camera.main.SendMessage("PickupItem", new PackagePickup(5, shell));
        GameData first = Engine.Saved();
        Assert.Equal(1, first.inventory[5]);

        // The settings menu's volume buttons keep their level for the next run too.
        Program.Click("ChangeMusicVolume", "0");
        Assert.Equal(0.9f, MenuScript.musicVolume, 3);

        // Day, dew and volume are cleared before the restart, so the 5, 40 and 0.9 seen afterwards
        // can only come from what was stored, not from statics left over from the first run.
        GameScript.day = 0;
        GameScript.dew = 0;
        MenuScript.musicVolume = 1f;
        Engine.RestartProgram();
        Assert.Equal(0.9f, MenuScript.musicVolume, 3);
        Program.Click("ContinueGame", "0");
        StandIn.Frames(300);
        Engine.NoExceptions();
        Assert.Equal("Bea", MenuScript.playerName);
        Assert.Equal(5, GameScript.day);
        Assert.Equal(40, GameScript.dew);
        GameData second = Engine.Saved();
        // Inventory and map string must match, element for element, the save read before the
        // restart.
        Assert.Equal(first.inventory, second.inventory);
        Assert.Equal(first.mapString, second.mapString);
    }

    [Fact]
    public void QuittingFromTownSavesAndTheMenuContinuesTheSlot()
    {
        Engine.FreeInTown("Cal");
        GameScript.dew = 33;
        // Quitting writes dew 33 to slot 0 before the menu scene returns. Dew is then zeroed, so
        // the 33 after continuing is read back from the slot, and the player is placed again at
        // (-0.3, 0.1).
        Program.Click("QuitGame", null);
        StandIn.Frames(60);
        Assert.Equal("Scene0", SceneManager.GetActiveScene().name);
        Assert.Equal(33, Engine.ReadSave(0).dew);

        GameScript.dew = 0;
        Program.Click("ContinueGame", "0");
        StandIn.Frames(300);
        Engine.NoExceptions();
        Assert.Equal("Scene1", SceneManager.GetActiveScene().name);
        Assert.Equal(33, GameScript.dew);
        Engine.AssertAt(-0.3f, 0.1f);
    }

    [Fact]
    public void ContinuingAnEmptySlotStartsItsFirstDay()
    {
        Engine.StartProgram();
        // Slot 2 was never written, yet continuing it still reaches Day 1 of Spring, and the
        // player name stored in it stays empty.
        Program.Click("ContinueGame", "2");
        StandIn.Frames(900);
        Engine.NoExceptions();
        Assert.Equal(1, GameScript.day);
        Assert.Contains("[txtDaysPlayed] Day 1 of Spring", StandIn.Log);
        Assert.Equal(string.Empty, Engine.ReadSave(2).playerName);
    }
}
