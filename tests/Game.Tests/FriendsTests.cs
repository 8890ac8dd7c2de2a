using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Townsfolk as friends (hanging out, compliments) and the town beauty appraisal, each played from a new game.</summary>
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

    [Fact]
    public void TownBeautyIsAppraisedAtTheOfficeStand()
    {
        Engine.FreeInTown("Kit");
        // My Office stands with its bottom-left cell at (-1.4, -1.5) (map cell 10 + 10 * 50), the
        // Tavern beside it; Willow's first visit to the office is taken as seen.
        Engine.ContinueChanged(d =>
        {
            string[] cells = d.mapObjectString.Split('/');
            cells[510] = "My Office";
            cells[505] = "Tavern";
            d.mapObjectString = string.Join("/", cells);
            d.cutsceneLevel[8] = 1;
        });
        GameScript game = Camera.main.GetComponent<GameScript>();
        Engine.Walk("A", 1);
        Engine.Walk("S", 17);
        Engine.Walk("A", 8);
        Engine.Walk("W", 1);
        Assert.Equal("My Office", Engine.Faced().name);
        Engine.Play("button Submit\nwait 200\n");
        Assert.Equal(23, GameScript.curHouse);
        Engine.Walk("W", 2);
        Assert.Equal("Town Beauty", Engine.Faced().name);

        // Two houses (100 each), two buildings (200 each) and the two tutorial markers, decorations of
        // 125 each (half the value of build item 0, which GetDiscoverLevel gives an unknown name): 850,
        // up from 0, a Plain town now.
        Engine.Play("button Submit\nwait 30\n");
        Assert.Contains("[txtTownBeautyLvl] 0", StandIn.Log);
        Program.Click("Appraise", null);
        Engine.Play("wait 300\nbutton Cancel\nwait 30\n");
        Assert.Contains("[txtDif] +850", StandIn.Log);
        Assert.Contains("[txtOldBeautyTitle] Plain", StandIn.Log);
        Assert.False(GameScript.interacting);
        Assert.Equal(850, Engine.Saved().townBeautyLvl);

        // Appraised again with nothing changed, the stand lets the player go.
        Engine.Play("button Submit\nwait 30\n");
        Assert.Contains("[txtTownBeautyLvl] 850", StandIn.Log);
        Program.Click("Appraise", null);
        Engine.Play("wait 120\nbutton Cancel\nwait 30\n");
        Assert.False(GameScript.interacting);
        Assert.False(game.menuTownBeauty.activeSelf);

        // The second stand counts what the beauty is made of.
        Engine.Walk("D", 2);
        Engine.Walk("W", 1);
        Assert.Equal("Town Beauty 2", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Assert.Contains("[txtTownObjects] 2\n2\n2/15\n0\n0", StandIn.Log);
        Engine.Play("button Cancel\nwait 30\n");
        Assert.False(GameScript.interacting);
        Engine.NoExceptions();
    }
}
