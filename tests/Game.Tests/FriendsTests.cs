using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Townsfolk as friends (hanging out, compliments), each played from a new game.</summary>
public class FriendsTests
{
    static GameObject Townsperson(string name)
    {
        return StandIn.SceneObjects.First(g => g.name == name && g.activeInHierarchy);
    }

    /// <summary>From the door of Willow's house to the cell left of Dalton, facing him, and his interact menu opened.</summary>
    static void OpenDaltonsMenu()
    {
        Engine.Walk("S", 6);
        Engine.Walk("D", 10);
        Assert.Equal("Dalton", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Assert.True(GameScript.menuOpen);
    }

    [Fact]
    public void DaltonHangsOutFollowingOneStepBehindUntilStopped()
    {
        Engine.FreeInTown("Hal");
        // Dalton is friends enough to hang out (his level 6), his house is built, and today allows it.
        Engine.ContinueChanged(d =>
        {
            d.townsfolkLevel[2] = 6;
            d.discoverLevel[122] = 2;
            d.canHangOutToday = true;
        });
        GameObject dalton = Townsperson("Dalton");
        GameScript game = Camera.main.GetComponent<GameScript>();
        OpenDaltonsMenu();
        Assert.True(game.bHangout.activeSelf);
        Program.Click("HangOut", null);
        Engine.Play(Engine.Repeat("button Submit\nwait 40\n", 4) + "wait 60\n");
        Assert.Contains("[txtDialogueName] Dalton", StandIn.Log);
        Assert.False(GameScript.interacting || GameScript.talking);

        // He walks where the player was a step before.
        Engine.Walk("A", 5);
        Engine.Walk("W", 3);
        Engine.AssertAt(0.1f, -0.2f);
        Assert.Equal(0.1f, dalton.transform.position.x, 3);
        Assert.Equal(-0.3f, dalton.transform.position.y, 3);

        // The main menu's quit ends the hangout in town: he stays where he is, back in the town.
        Program.Click("QuitGame", null);
        Engine.Play("wait 60\n");
        Engine.Walk("D", 3);
        Engine.AssertAt(0.4f, -0.2f);
        Assert.Equal(0.1f, dalton.transform.position.x, 3);
        Assert.Equal(-0.3f, dalton.transform.position.y, 3);
        Assert.Equal("Main Town", dalton.transform.parent.name);
        Assert.True(dalton.GetComponent<BoxCollider2D>().enabled);
        Assert.Contains("STOP HANGOUT", StandIn.Log);
        Engine.NoExceptions();
    }

    [Fact]
    public void ComplimentGivesDaltonHeartExpOnceADay()
    {
        Engine.FreeInTown("Ivy");
        Engine.ContinueChanged(d => d.townsfolkLevel[2] = 3);
        GameScript game = Camera.main.GetComponent<GameScript>();
        OpenDaltonsMenu();
        // Level 3 is enough for a compliment, not for hanging out (6).
        Assert.Contains("[txtCompliment] Compliment", StandIn.Log);
        Assert.True(game.bCompliment.activeSelf);
        Assert.False(game.bHangout.activeSelf);
        int before = StandIn.Log.Count;
        Program.Click("Compliment", null);
        for (int i = 0; i < 10 && GameScript.talking; i++) Engine.Press();
        Engine.Play("wait 30\n");

        // One of his replies, picked at random.
        Assert.Contains(StandIn.Log.Skip(before), l => l.StartsWith("[txtDialogueText] ") && l.Length > 20);
        Assert.False(GameScript.interacting || GameScript.talking || GameScript.menuOpen);
        GameData saved = Engine.Saved();
        Assert.Equal(20, saved.townsfolkHeartEXPTemp[2]);
        Assert.True(saved.complimentedToday);
        // One compliment a day: the button is gone the next time.
        Engine.Play("button Submit\nwait 30\n");
        Assert.True(GameScript.menuOpen);
        Assert.False(game.bCompliment.activeSelf);
        Engine.NoExceptions();
    }
}
