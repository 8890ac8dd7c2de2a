using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    static GameData Saved(int slot)
    {
        return JsonUtility.FromJson<GameData>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "games" + slot + ".json")));
    }

    [Fact]
    public void NewGameReachesTheTownsFirstDay()
    {
        Engine.NewGame("Alice");
        Assert.Empty(StandIn.Exceptions);
        Assert.Equal("Scene1", SceneManager.GetActiveScene().name);
        Assert.Equal(1, GameScript.day);
        Assert.Contains("[txtDaysPlayed] Day 1 of Spring", StandIn.Log);
        Assert.False(GameScript.interacting);
        Assert.Equal("Alice", Saved(0).playerName);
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
        Program.Click("QuickSave", null);
        GameData first = Saved(0);
        Assert.Equal(1, first.inventory[5]);

        GameScript.day = 0;
        GameScript.dew = 0;
        Engine.RestartProgram();
        Program.Click("ContinueGame", "0");
        StandIn.Frames(300);
        Assert.True(StandIn.Exceptions.Count == 0, string.Join("\n", StandIn.Exceptions));
        Assert.Equal("Bea", MenuScript.playerName);
        Assert.Equal(5, GameScript.day);
        Assert.Equal(40, GameScript.dew);
        Program.Click("QuickSave", null);
        GameData second = Saved(0);
        Assert.Equal(first.inventory, second.inventory);
        Assert.Equal(first.mapString, second.mapString);
    }

    [Fact]
    public void ContinuingAnEmptySlotStartsItsFirstDay()
    {
        Engine.StartProgram();
        Program.Click("ContinueGame", "2");
        StandIn.Frames(900);
        Assert.True(StandIn.Exceptions.Count == 0, string.Join("\n", StandIn.Exceptions));
        Assert.Equal(1, GameScript.day);
        Assert.Contains("[txtDaysPlayed] Day 1 of Spring", StandIn.Log);
        Assert.Equal(string.Empty, Saved(2).playerName);
    }
}
