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
}
