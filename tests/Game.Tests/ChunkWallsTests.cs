using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The walls of the Endless Forest's and the Dust Cavern's chunks.</summary>
public class ChunkWallsTests
{
    [Fact]
    public void AShownWallStopsThePlayerAndAnOpenSideLetsThrough()
    {
        // The player is put at (2.6, 3.5), in the chunk at (1.8, 2.7), which has no chunk above
        // or right of it, and one on its left.
        Engine.IntoTheForest("Wa", 5);
        Engine.AssertAt(2.6f, 3.5f);
        Engine.Walk("D", 3);
        Engine.AssertAt(2.6f, 3.5f);
        Assert.Equal("Wall Right", Engine.Faced().name);
        Engine.Walk("W", 3);
        Engine.AssertAt(2.6f, 3.5f);
        Assert.Equal("Wall Above", Engine.Faced().name);
        // The left side is open: on into the chunk at (0.9, 2.7).
        Engine.Walk("A", 10);
        Engine.NoExceptions();
        Engine.AssertAt(1.6f, 3.5f);
    }

    [Fact]
    public void WompersStayInsideTheCavernsWalls()
    {
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown("Wb");
        Program.Click("TravelToLocation", "Cavern Entrance");
        Engine.Play("wait 200\n");
        Engine.Walk("A", 10);
        // A cavern with two Wompers, away from the player; one roams by a chunk with a wall above.
        UnityEngine.Random.InitState(20);
        Engine.Walk("S", 1);
        Engine.Play("wait 100\n");
        GameObject[] wompers = StandIn.SceneObjects.Where(go => go.name == "Womper" && go.activeInHierarchy).ToArray();
        Assert.Equal(2, wompers.Length);
        for (int i = 0; i < 40; i++)
        {
            Engine.Play("wait 60\n");
            Assert.Equal("Dust Cavern", GameScript.curLocation);
            // Each stands on a chunk's ground (layer 19), probed as the code probes a cell.
            foreach (GameObject w in wompers)
                Assert.True(Physics2D.Raycast(new Vector2(w.transform.position.x, w.transform.position.y - 0.05f), Vector2.zero, 0f, 1 << 19), "A Womper left the cavern at " + w.transform.position);
        }
        Engine.NoExceptions();
    }
}
