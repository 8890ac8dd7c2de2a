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
}
