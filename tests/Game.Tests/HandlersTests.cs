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
}
