using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The town's objects that GameScript.Interact knows by name: the tutorial markers, Coming Soon, the square's bench, fountain and statue.</summary>
public class TownObjectsTests
{
    [Fact]
    public void TutorialsShownOnceAndTheSquaresBenchFountainAndStatue()
    {
        const string tip0 = "[txtTutorial] You can grab and move any object on the map by selecting Elevate/Move in Build Mode!";
        UnityEngine.Random.InitState(3);
        GameScript game = Engine.FreeInTown("Tu");
        // Up to the town's north edge, below the first marker at (-0.5, 2.2): its tutorial is shown and it is gone.
        Engine.Walk("A", 2);
        Engine.Walk("W", 21);
        Engine.AssertAt(-0.5f, 2.1f);
        Assert.Equal("Tutorial0", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Assert.True(game.menuTutorial.activeSelf);
        Assert.Contains(tip0, StandIn.Log);
        Engine.Play("button Cancel\nwait 30\n");
        Assert.False(game.menuTutorial.activeSelf || GameScript.interacting);
        Engine.Press();
        Assert.Single(StandIn.Log, tip0);
        // The second marker, two cells right; Coming Soon past the map's top row, above (-0.1, 2.4).
        Engine.Walk("D", 2);
        Engine.Walk("W", 1);
        Assert.Equal("Tutorial1", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Assert.Contains("[txtTutorial] You can build stairs by going over the bottom-side of cliffs while placing dirt!", StandIn.Log);
        Engine.Play("button Cancel\nwait 30\n");
        Engine.Walk("D", 2);
        Engine.Walk("W", 4);
        Engine.AssertAt(-0.1f, 2.4f);
        Engine.Read("Coming Soon", "\"This Content is not available yet.Coming soon!\"");

        // Saved and continued with the Town Square at (-1.4, -1.5) (map cell 510): the markers are not
        // back, their row (y 2.2) walked along.
        Engine.ContinueChanged(d =>
        {
            string[] cells = d.mapObjectString.Split('/');
            cells[510] = "Town Square";
            d.mapObjectString = string.Join("/", cells);
        }, seed: 7);
        Engine.NoExceptions();
        Engine.Walk("S", 2);
        Engine.Walk("A", 4);
        Engine.Walk("W", 1);
        Engine.AssertAt(-0.5f, 2.3f);

        // Down to the square's top row (y -0.9): the statue, the fountain and the bench below it.
        Engine.Walk("S", 32);
        Engine.Walk("A", 3);
        Engine.Walk("S", 1);
        Engine.AssertAt(-0.8f, -0.9f);
        Engine.Read("Statue", "屹立于此的事Tu, the hero who saved Solemn.");
        Engine.Walk("A", 2);
        Engine.Walk("S", 1);
        Engine.Read("Fountain", "凉爽的水花四溅。这喷泉真美！");
        // The bench is not sat on from above (facing down), but from its left side.
        Engine.Walk("A", 2);
        Engine.Walk("S", 1);
        Assert.Equal("Bench", Engine.Faced().name);
        Engine.Press();
        Assert.False(GameScript.interacting);
        Engine.AssertAt(-1.2f, -0.9f);
        Engine.Walk("A", 1);
        Engine.Walk("S", 1);
        Engine.Walk("D", 1);
        Engine.AssertAt(-1.3f, -1.0f);
        Assert.Equal("Bench", Engine.Faced().name);
        Engine.Press();
        Assert.True(GameScript.interacting);
        // Seated on the bench's cell, and held there.
        Engine.AssertAt(-1.2f, -1.0f);
        Engine.Walk("A", 2);
        Engine.AssertAt(-1.2f, -1.0f);
        // Cancel stands the player up where the seat was taken from.
        Engine.Play("button Cancel\nwait 30\n");
        Engine.AssertAt(-1.3f, -1.0f);
        Assert.False(GameScript.interacting);
        Engine.NoExceptions();
        // None of them is a map object: the markers gone, the sign and the square's things kept with the scene.
        string[] map = Engine.Saved().mapObjectString.Split('/');
        foreach (string name in new[] { "Tutorial0", "Tutorial1", "Coming Soon", "Bench", "Fountain", "Statue" }) Assert.DoesNotContain(name, map);
    }
}
