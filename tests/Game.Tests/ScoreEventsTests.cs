using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The score events at the Town Square: Chicken Chaos (event 5) and Hidden Cows (event 24).</summary>
public class ScoreEventsTests
{
    /// <summary>
    /// A saved town whose Town Square stands with its bottom-left cell at (-1.4, -1.5) (map cell
    /// 10 + 10 * 50) and whose calendar holds <paramref name="e"/> tomorrow, continued into that day.
    /// </summary>
    static GameScript EventDay(int e, Action<GameData> change)
    {
        Engine.FreeInTown("Cy");
        // The new day and the event place the townsfolk and the animals at random: a fixed seed
        // (7, set just before the restart) keeps the walks' way clear.
        Engine.ContinueChanged(d =>
        {
            string[] cells = d.mapObjectString.Split('/');
            cells[510] = "Town Square";
            d.mapObjectString = string.Join("/", cells);
            d.calendarEvents[GameScript.day + GameScript.week * 7 + GameScript.season * 28] = e;
            change(d);
        }, seed: 7);
        Engine.Play("click EndOfDayNext\nwait 800\n");
        Engine.AssertAt(-0.3f, 0.1f);
        return Camera.main.GetComponent<GameScript>();
    }

    /// <summary>Walks each "KEY CELLS" step of <paramref name="steps"/>; a "!" presses Submit.</summary>
    static void Steps(params string[] steps)
    {
        foreach (string step in steps)
        {
            if (step == "!") Engine.Play("button Submit\nwait 30\n");
            else Engine.Walk(step.Split(' ')[0], int.Parse(step.Split(' ')[1]));
        }
    }

    [Fact]
    public void ChickenChaosTwoChickensBroughtToTheSquareScoreAndPayATier()
    {
        // Three points from an earlier year: two more reach the first tier (5 points, 200 dewdrops).
        GameScript game = EventDay(5, d =>
        {
            d.eventScore = new int[200];
            d.eventScore[5] = 3;
            d.dew = 0;
        });
        // The Event Sign stands in the square at (-1.2, -1.1): faced from below, it offers the start.
        Steps("S 13", "A 9", "W 1");
        Assert.Equal("Event Sign", Engine.Faced().name);
        Steps("!");
        Assert.True(game.menuScoreEventInfo.activeSelf);
        Program.Click("BeginScoreEvent", null);
        Engine.Play("wait 300\n");
        Assert.Equal("[txtTimer] 40 Seconds left!", StandIn.Log.Last(l => l.StartsWith("[txtTimer]")));

        // A chicken above the square's left side, at (-1.5, -0.6), caught and carried onto the square.
        Steps("A 3", "W 5");
        Assert.Equal("chickenEvent", Engine.Faced().name);
        Steps("!");
        Assert.True(game.headChicken.activeSelf);
        Steps("S 2", "D 1");
        Assert.False(game.headChicken.activeSelf);
        Assert.Equal("[txtCount] 1", StandIn.Log.Last(l => l.StartsWith("[txtCount]")));
        // Another below it, at (-1.5, -1.8), brought in from below.
        Steps("S 9", "A 1", "!", "W 3");
        Assert.Equal("[txtCount] 2", StandIn.Log.Last(l => l.StartsWith("[txtCount]")));

        // FINISH: the rewards screen counts the two points in and pays the first tier.
        Engine.Play("wait 2600\n");
        Engine.NoExceptions();
        Assert.True(game.menuScoreEventRewards.activeSelf);
        Assert.Contains("[txtScoreEventRewardsPoints] 5 Points", StandIn.Log);
        GameData saved = Engine.Saved();
        Assert.Equal(5, saved.eventScore[5]);
        Assert.Equal(200, saved.dew);

        // The rewards closed, and the sign again: a second start the same day is refused.
        Engine.Play("button Cancel\nwait 20\n");
        Assert.False(game.menuScoreEventRewards.activeSelf);
        Steps("W 3", "D 2", "W 1");
        Assert.Equal("Event Sign", Engine.Faced().name);
        Steps("!");
        Program.Click("BeginScoreEvent", null);
        Assert.Equal("[txtErrorMessage] 只能等到明年再尝试了！", StandIn.Log.Last());
        Engine.NoExceptions();
    }

    [Fact]
    public void HiddenCowsFoundAtTheCavernEntranceScore()
    {
        GameScript game = EventDay(24, d => { });
        Steps("S 13", "A 9", "W 1", "!");
        Program.Click("BeginScoreEvent", null);
        Engine.Play("wait 300\n");
        // The cows hide at fixed spots of three places; two at the Cavern Entrance, at (0.8, 0.9)
        // and (1.1, -0.1). The balloon there leaves the player at (0.6, 0.4).
        Program.Click("TravelToLocation", "Cavern Entrance");
        Engine.Play("wait 200\n");
        Engine.AssertAt(0.6f, 0.4f);
        // Round the Pickaxe Chest right of the landing.
        Steps("S 1", "D 2", "W 5");
        Assert.Equal("Cow Event", Engine.Faced().name);
        Steps("!", "D 3", "S 8");
        Assert.Equal("Cow Event", Engine.Faced().name);
        Steps("!");
        Assert.Equal("[txtCount] 2", StandIn.Log.Last(l => l.StartsWith("[txtCount]")));

        Engine.Play("wait 3600\n");
        Engine.NoExceptions();
        Assert.True(game.menuScoreEventRewards.activeSelf);
        Assert.Contains("[txtScoreEventRewardsPoints] 2 Points", StandIn.Log);
        Assert.Equal(2, Engine.Saved().eventScore[24]);
    }

    [Fact]
    public void HiddenCowsFoundAtEachOfDelucasSixPlaces()
    {
        EventDay(24, d => { });
        Steps("S 13", "A 9", "W 1", "!");
        // A draw that hides six of the ten cows in Deluca, one at each of its places.
        UnityEngine.Random.InitState(2);
        Program.Click("BeginScoreEvent", null);
        Engine.Play("wait 300\n");
        Engine.Trip("Deluca");
        // (0.9, 1.6) up between the Pet Rescue and the Casino Tree, (0.0, 1.2), (-1.8, 1.2) and (-1.3, 0.8); then by the water
        // (-1.7, -0.4) and (-1.0, -0.7).
        foreach (string[] steps in new[] { new[] { "S 1", "A 10", "W 7", "A 5" }, new[] { "S 4", "A 10" }, new[] { "A 19" },
            new[] { "S 4", "D 4" }, new[] { "A 3", "S 12" }, new[] { "S 4", "D 7" } })
        {
            Steps(steps);
            Assert.Equal("Cow Event", Engine.Faced().name);
            Steps("!");
        }
        Assert.Equal("[txtCount] 6", StandIn.Log.Last(l => l.StartsWith("[txtCount]")));
        Engine.NoExceptions();
    }
}
