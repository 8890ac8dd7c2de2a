using System;
using UnityEngine;
using Xunit;

/// <summary>The calendar's event days, each played from a continued save with the event on the next day.</summary>
public class EventDaysTests
{
    /// <summary>
    /// A saved town whose Town Square stands with its bottom-left cell at (-1.4, -1.5) (map cell
    /// 10 + 10 * 50) and whose calendar holds <paramref name="e"/> tomorrow, continued into that day
    /// (seed 7 just before the restart, so that the day's random places repeat).
    /// </summary>
    static void EventDay(int e, Action<GameData> change = null)
    {
        Engine.FreeInTown("Di");
        Engine.ContinueChanged(d =>
        {
            string[] cells = d.mapObjectString.Split('/');
            cells[510] = "Town Square";
            d.mapObjectString = string.Join("/", cells);
            d.calendarEvents[GameScript.day + GameScript.week * 7 + GameScript.season * 28] = e;
            change?.Invoke(d);
        }, seed: 7);
        Engine.Play("click EndOfDayNext\nwait 800\n");
        Engine.AssertAt(-0.3f, 0.1f);
    }

    [Fact]
    public void MysteriousVisitorTradesAStallsItemForTokens()
    {
        // Event 2; the visitor's price is paid in tokens (item 294), 50 of them in the bag.
        EventDay(2, d => d.inventory[294] = 50);
        // The first stall of the row, at (-1.2, -1.1), faced from below.
        Engine.Walk("A", 1);
        Engine.Walk("S", 13);
        Engine.Walk("A", 8);
        Engine.Walk("W", 1);
        Assert.Equal("0", Engine.Faced().name);
        int item = GameScript.eventInfoInt[0];
        int had = Engine.Saved().inventory[item];
        Engine.Play("button Submit\nwait 30\n");
        Program.Click("Purchase", null);
        Engine.Play("wait 60\n");
        Engine.NoExceptions();
        GameData saved = Engine.Saved();
        int paid = 50 - saved.inventory[294];
        Assert.True(paid > 0);
        Assert.Contains("[txtMenuBuyCost] " + paid, StandIn.Log);
        Assert.Equal(had + 1, saved.inventory[item]);
        Assert.Equal(0, GameScript.eventInfoInt[0]);
    }

    [Theory]
    [InlineData(5, "Chicken Traveler", "鸡禽旅行者在寻找开拓殖民地的新地方。千万别来我的镇子！")]
    [InlineData(24, "Cow Rancher", "牧场主着急了！他的牛都躲着他。")]
    public void ScoreEventsTownsfolkAtTheSquareHaveTheirLines(int e, string name, string line)
    {
        EventDay(e);
        // Right of the Event Sign, at (-0.9, -1.1): faced from below.
        Engine.Walk("S", 13);
        Engine.Walk("A", 6);
        Engine.Walk("W", 1);
        Assert.Equal(name, Engine.Faced().name);
        Engine.Play("button Submit\nwait 60\n");
        Assert.Contains("[txtSelfDialogueText] " + line, StandIn.Log);
        Engine.NoExceptions();
    }

    [Fact]
    public void DateDaltonWaitsAtTheSquareAndTheDateIsInDeluca()
    {
        // Event 122, a date with Dalton (friends enough to hang out, his house built).
        EventDay(122, d =>
        {
            d.townsfolkLevel[2] = 6;
            d.discoverLevel[122] = 2;
        });
        // The day's start placed him on the square, at (-1.0, -1.2), and there he stays.
        Engine.Walk("S", 13);
        Engine.Walk("A", 9);
        Assert.Equal("Dalton", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Program.Click("Talk", null);
        for (int i = 0; i < 30 && GameScript.talking; i++) Engine.Press();
        Assert.Contains("[txtDialogueText] 今 天 的 约 会 让 我 兴 奋 极 了 。 ", StandIn.Log);
        Assert.True(GameScript.canHangOutToday);

        Engine.Play("button Submit\nwait 30\n");
        Program.Click("HangOut", null);
        Engine.Play(Engine.Repeat("button Submit\nwait 40\n", 4) + "wait 60\n");
        Assert.Contains("[txtDialogueText] Let's go to Deluca!", StandIn.Log);
        // Flown to Deluca together, the date's scene and its talk.
        Engine.Trip("Deluca");
        Assert.Contains("[txtDialogueText] …牵着你的手吧！？", StandIn.Log);
        Assert.Equal(3, GameScript.townsfolkRomanceLevel[2]);
        Assert.False(GameScript.interacting || GameScript.talking);
        // He stays on the player's left, so the way right is free.
        Engine.Walk("D", 1);
        Engine.AssertAt(-1.3f, 0.9f);
        Engine.NoExceptions();
    }
}
