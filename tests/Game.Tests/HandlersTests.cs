using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The UI buttons' handlers: the naming keyboard, the settings, the journal's pages, the talk menu, the recipe book and the balloon's menu.</summary>
public class HandlersTests
{
    /// <summary>The faced townsperson's talk menu opened and Talk pressed.</summary>
    static void TalkToFaced()
    {
        Engine.Play("button Submit\nwait 30\n");
        Program.Click("Talk", null);
        Engine.Play("wait 30\n");
    }

    [Fact]
    public void TownIsNamedOnTheKeyboardAtWillowsSecondTalkAndKept()
    {
        GameScript game = Engine.FreeInTown("Ann");
        Engine.Walk("S", 2);
        Engine.Walk("D", 1);
        TalkToFaced();
        for (int i = 0; i < 10 && !game.menuKeyboard.activeSelf; i++) Engine.Press();
        Assert.Contains("[txtInputQuestion] 给这座小镇起个什么名字?", StandIn.Log);

        // "Littlewood" rubbed out, and one more press on nothing; an empty name is not taken.
        for (int i = 0; i < 11; i++) Program.Click("KeyboardBackspace", null);
        Program.Click("KeyboardDone", null);
        Assert.True(game.menuKeyboard.activeSelf);
        // A lone first letter is upper-cased; twelve letters at most.
        foreach (string c in "oakvale-on-the-sea".Select(c => c.ToString())) Program.Click("KeyboardSelect", c);
        Program.Click("KeyboardBackspace", null);
        Program.Click("KeyboardDone", null);
        Assert.False(game.menuKeyboard.activeSelf);
        Engine.Play("wait 30\n");
        Assert.Contains("[txtDialogueText] 就这么定了，这座小镇以后就叫Oakvale-on-!", StandIn.Log);
        for (int i = 0; i < 12 && GameScript.talking; i++) Engine.Press();
        Engine.NoExceptions();

        Assert.Equal("Oakvale-on-", Engine.Saved().townName);
        Engine.RestartProgram();
        MenuScript.townName = string.Empty;
        Engine.Play("wait 2\nclick ContinueGame 0\nwait 60\n");
        Assert.Equal("Oakvale-on-", MenuScript.townName);
    }

    [Fact]
    public void TitleIsTypedAtWillowsTenthTalkAndSaved()
    {
        Engine.FreeInTown("Ann");
        Engine.ContinueChanged(d => { d.townsfolkLevel[1] = 10; d.townName = "Oak"; });
        GameScript game = Camera.main.GetComponent<GameScript>();
        Engine.Walk("S", 2);
        Engine.Walk("D", 1);
        TalkToFaced();
        for (int i = 0; i < 10 && !game.menuKeyboard.activeSelf; i++) Engine.Press();
        Assert.Contains("[txtInputQuestion] 给自己起个什么头衔呢?", StandIn.Log);
        // "Mayor" becomes "Major".
        for (int i = 0; i < 3; i++) Program.Click("KeyboardBackspace", null);
        foreach (string c in new[] { "j", "o", "r" }) Program.Click("KeyboardSelect", c);
        Program.Click("KeyboardDone", null);
        Engine.Play("wait 30\n");
        Assert.Contains("[txtDialogueText] 就这么定了！从现在起你就是Ann, Major of Oak.", StandIn.Log);
        for (int i = 0; i < 12 && GameScript.talking; i++) Engine.Press();
        Assert.Equal("Major", Engine.Saved().title);
    }

    [Fact]
    public void SettingsChangedInTheOptionsAreKeptForTheNextRun()
    {
        Engine.NewGame("Bo");
        Engine.Play("button Cancel\nwait 20\n");
        Program.Click("Options", null);
        // Down twice and up once from full volume.
        Program.Click("ChangeSoundEffectsVolume", "0");
        Program.Click("ChangeSoundEffectsVolume", "0");
        Program.Click("ChangeSoundEffectsVolume", "1");
        Assert.Contains("[txtSoundEffectsVolume] 音效：90%", StandIn.Log);
        // Down from the first of the monitor's modes wraps to the last; up from there wraps to the first.
        Program.Click("ChangeResolution", "0");
        Assert.Contains("[txtResolution] 1920x1080", StandIn.Log);
        Program.Click("ChangeResolution", "1");
        Assert.Contains("[txtResolution] 1280x720", StandIn.Log);
        // The menu started windowed (no setting yet); the first press goes full screen.
        Program.Click("ChangeFullScreen", "0");
        Assert.Contains("[txtFullscreen] 全 屏 ： 开 ", StandIn.Log);
        Engine.NoExceptions();

        MenuScript.soundEffectsVolume = 1f;
        Screen.SetResolution(1920, 1080, false);
        Engine.RestartProgram();
        Assert.Equal(0.9f, MenuScript.soundEffectsVolume, 3);
        Assert.Equal(1280, Screen.width);
        Assert.Equal(720, Screen.height);
        Assert.True(Screen.fullScreen);
    }

    [Fact]
    public void JournalsStatsPageShowsTheSavedCounts()
    {
        GameScript game = Engine.FreeInTown("Cy");
        Engine.ContinueChanged(d => { d.steps = 12345; d.treesChopped = 3; d.questsCompleted = 2; d.dewdropsEarned = 9999; });
        Engine.Play("button Cancel\nwait 20\n");
        Program.Click("Journal", null);
        Program.Click("SelectJournalTopButton", "2");
        Program.Click("JournalStats", null);
        // Met, steps (thousands past 9999), gathered, mined, chopped, ...; quests, donations, discovered, wishes, sold, dewdrops, ...
        Assert.Contains("[txtJournalStats 0] 1\n12K\n0\n0\n3\n0\n0\n0\n0\n0\n0", StandIn.Log);
        Assert.Contains("[txtJournalStats 1] 2\n0\n9\n0\n0\n9999\n0\n0\n0\n\n\n", StandIn.Log);
        Assert.Equal("[txtJournalProgress] 0%", StandIn.Log.Last());
        // Back to the townsfolk page.
        Program.Click("SelectJournalTopButton", "0");
        Program.Click("JournalTownsfolk", null);
        game = Camera.main.GetComponent<GameScript>();
        Assert.True(game.panelJournalTownsfolk.activeSelf && !game.panelJournalStats.activeSelf);
        Assert.Equal("[txtJournalProgress] 1/13", StandIn.Log.Last());
    }

    [Fact]
    public void NoToTheMiniQuestionKeepsWhatEditModeWouldDemolish()
    {
        GameScript game = Engine.FreeInTown("Di");
        Assert.Equal("Willow's House", GameScript.adjacentObj[2].name);
        Program.Click("EditMode", null);
        Engine.Play("wait 60\n");
        Program.Click("SelectAction", "1");
        Engine.Play("button Submit 3\nwait 10\naxis Vertical 1 3\nwait 12\nbutton Submit 3\nwait 30\n");
        Assert.Equal("[txtQuestionDestroy] 拆除Willow's House?", StandIn.Log.Last());
        Program.Click("NoToMiniQuestion", null);
        Engine.Play("wait 30\n");
        Assert.False(game.panelMiniQuestion.activeSelf || GameScript.answeringMiniQuestion);
        Engine.LeaveEditMode();
        Assert.Equal("Willow's House", GameScript.adjacentObj[2].name);
        Engine.NoExceptions();
    }

    [Fact]
    public void TalkToSpecificTownsfolkStartsTheNamedOnesTalk()
    {
        Engine.FreeInTown("Ed");
        Program.Click("TalkToSpecificTownsfolk", "Dalton");
        Engine.Play("wait 30\n");
        Assert.Contains("[txtDialogueName] Dalton", StandIn.Log);
        for (int i = 0; i < 20 && GameScript.talking; i++) Engine.Press();
        Assert.Contains("[txtUnlockName] Dalton's House", StandIn.Log);
        Engine.TakeUnlock();
        Assert.False(GameScript.talking || GameScript.interacting);
        Assert.Equal(1, Engine.Saved().discoverLevel[122]);
    }

    [Fact]
    public void RecipeBooksTabKeepsItsPlaceForCancel()
    {
        Engine.FreeInTown("Flo");
        // The Tavern with its bottom-left cell at (-1.4, -1.5) (map cell 5 + 10 * 50); Bubsy's first visit taken as seen.
        Engine.ContinueChanged(d =>
        {
            string[] cells = d.mapObjectString.Split('/');
            cells[505] = "Tavern";
            d.mapObjectString = string.Join("/", cells);
            d.cutsceneLevel[7] = 1;
        });
        GameScript game = Camera.main.GetComponent<GameScript>();
        Engine.Walk("A", 1);
        Engine.Walk("S", 17);
        Engine.Walk("A", 13);
        Engine.Walk("W", 1);
        Assert.Equal("Tavern", Engine.Faced().name);
        Engine.Play("button Submit\nwait 200\n");
        Assert.Equal(20, GameScript.curHouse);
        // The recipe book, as the tavern test walks to it.
        Engine.Walk("D", 3);
        Engine.Walk("W", 3);
        Engine.Walk("A", 1);
        Engine.Walk("W", 2);
        Engine.Walk("A", 2);
        Engine.Walk("W", 1);
        Assert.Equal("Recipes", Engine.Faced().name);
        Engine.Play("button Submit\nwait 60\n");
        // The sizzle pan's tab chosen: Cancel in its list goes back to that tab, and Cancel there closes the book.
        Program.Click("SelectTopRecipeButton", "1");
        Assert.Same(game.firstRecipeButton, game.eventSystem.currentSelectedGameObject);
        Engine.Play("button Cancel\nwait 30\n");
        Assert.True(game.menuRecipes.activeSelf);
        Assert.Same(game.topRecipeButton[1], game.eventSystem.currentSelectedGameObject);
        Engine.Play("button Cancel\nwait 30\n");
        Assert.False(game.menuRecipes.activeSelf || GameScript.interacting);
        Engine.NoExceptions();
    }

    [Fact]
    public void BalloonsMenuClosedByItsButtonFreesThePlayer()
    {
        // The Air Balloon Platform (structure 168) five cells below the player; its table right of its bottom row.
        Engine.Build("Gus", 168, 8);
        GameScript game = Camera.main.GetComponent<GameScript>();
        Engine.Walk("D", 6);
        Assert.Equal("balloonTable", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Assert.True(game.menuAirBalloon.activeSelf && GameScript.interacting);
        Program.Click("closeAirBalloonMenu", null);
        Assert.False(game.menuAirBalloon.activeSelf || GameScript.interacting);
        float x = PlayerController.pos.x;
        Engine.Walk("A", 1);
        Assert.Equal(x - 0.1f, PlayerController.pos.x, 3);
        Assert.Equal("Town", GameScript.curLocation);
    }
}
