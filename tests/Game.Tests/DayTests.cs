/*
 * Sets the calendar statics to the last day of a week and clicks the end-of-day Next. It then
 * checks how day, week, season and year roll over, and what the new day's card says.
 */
using UnityEngine;
using Xunit;

public class DayTests
{
    [Fact]
    public void EndOfDayTurnsTheWeekSeasonAndYearOver()
    {
        Engine.NewGame("Cid");
        GameScript.day = 7;
        GameScript.week = 3;
        GameScript.season = 3;
        GameScript.year = 1;
        int played = GameScript.daysPlayed;
        Program.Click("EndOfDayNext", null);
        StandIn.Frames(400);
        Engine.NoExceptions();
        Assert.Equal(new[] { 1, 0, 0, 2 }, new[] { GameScript.day, GameScript.week, GameScript.season, GameScript.year });
        Assert.Equal(played + 1, GameScript.daysPlayed);
        Assert.Contains("[txtNewDaySeason] Day 1 of Spring", StandIn.Log);

        GameScript.day = 7;
        GameScript.week = 1;
        Program.Click("EndOfDayNext", null);
        StandIn.Frames(400);
        Assert.Equal(new[] { 1, 2, 0, 2 }, new[] { GameScript.day, GameScript.week, GameScript.season, GameScript.year });
        // From day 7 of week 1 the next day is day 1 of week 2, so the card shows 2 × 7 + 1 = 15.
        Assert.Contains("[txtNewDaySeason] Day 15 of Spring", StandIn.Log);
    }
}
