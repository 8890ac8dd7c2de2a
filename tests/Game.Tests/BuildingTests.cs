using System.Linq;
using UnityEngine;
using UnityEngine.Tilemaps;
using Xunit;

public class BuildingTests
{
    /// <summary>Edit mode's <paramref name="action"/> (and build option, if any) with the cursor moved as <paramref name="moves"/> says, two presses of Submit, then back to the actions.</summary>
    static void Edit(int action, int option, string moves)
    {
        Program.Click("SelectAction", action.ToString());
        if (option >= 0) Program.Click("SelectBuildOption", option.ToString());
        Engine.Play(moves + "button Submit 3\nwait 10\nbutton Submit 3\nwait 10\nbutton Cancel\nwait 20\n");
    }

    /// <summary>The cell under a map point, as the code finds it.</summary>
    static Vector3Int Cell(float x, float y)
    {
        return Camera.main.GetComponent<GameScript>().tilemapElevationEdges1.WorldToCell(new Vector3(x, y - 0.05f, 0f));
    }

    /// <summary>A new game free in town at (-0.3, 0.1) with 20 each of turf, dirt and tilled soil (items 0 to 2), in edit mode.</summary>
    static GameScript EditingTown(string name)
    {
        UnityEngine.Random.InitState(3);
        GameScript game = Engine.FreeInTown(name);
        for (int item = 0; item < 3; item++) Engine.Gift(item, 20);
        Program.Click("EditMode", null);
        Engine.Play("wait 60\n");
        return game;
    }

    [Fact]
    public void TilesSouthOfTheCentreAreKeptAfterAContinue()
    {
        // Tilled soil three cells down, a road left of it, raised ground left of that.
        EditingTown("Sol");
        Edit(2, 1, Engine.Repeat("axis Vertical -1 3\nwait 12\n", 3));
        Edit(2, 0, "axis Horizontal -1 3\nwait 12\n");
        Edit(0, -1, "axis Horizontal -1 3\nwait 12\n");
        Engine.LeaveEditMode();
        Engine.NoExceptions();

        Engine.ContinueChanged(d => { });
        GameScript game = Camera.main.GetComponent<GameScript>();
        Assert.True(game.tilemapTilledSoil.HasTile(Cell(-0.3f, -0.2f)));
        Assert.True(game.tilemapFlooring.HasTile(Cell(-0.4f, -0.2f)));
        Assert.True(game.tilemapElevationHeight1.HasTile(Cell(-0.5f, -0.2f)));
        Assert.True(game.tilemapElevationEdges1.HasTile(Cell(-0.5f, -0.2f)));
    }

    [Fact]
    public void RaisedGroundIsLoweredBackWithNoWater()
    {
        GameScript game = EditingTown("Lo");
        Edit(0, -1, "axis Vertical -1 3\nwait 12\n");
        Assert.True(game.tilemapElevationEdges1.HasTile(Cell(-0.3f, 0f)));
        // Lowering, the cursor steps off and back onto the raised cell, whose height it reads anew.
        Edit(1, -1, "axis Vertical -1 3\nwait 12\naxis Vertical 1 3\nwait 12\n");
        Engine.LeaveEditMode();
        Engine.NoExceptions();
        Assert.False(game.tilemapElevationEdges1.HasTile(Cell(-0.3f, 0f)));
        Assert.False(game.tilemapElevationHeight1.HasTile(Cell(-0.3f, 0f)));
        Assert.False(game.tilemapWater.HasTile(Cell(-0.3f, 0f)));
        // The turf paid for raising is given back: 50 at the start and 20 given.
        Assert.Equal(70, Engine.Saved().inventory[0]);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(3)]
    public void StairsLaidOnAStraightEdgeInSpringAndWinterAreWalkedUpAndDown(int season)
    {
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown("Sta");
        Engine.ContinueChanged(d => { d.season = season; d.inventory[0] = d.inventory[1] = 20; });
        GameScript game = Camera.main.GetComponent<GameScript>();
        Program.Click("EditMode", null);
        Engine.Play("wait 60\n");
        // Raised ground of 3 by 2 cells, from (-0.4, -0.3) to (-0.2, -0.2), the cursor starting at the player's (-0.3, 0.1).
        string down = "axis Vertical -1 3\nwait 12\n", left = "axis Horizontal -1 3\nwait 12\n", right = "axis Horizontal 1 3\nwait 12\n";
        foreach (string moves in new[] { down + down + down, left, right + right, down, left, left })
            Edit(0, -1, moves);
        // Flooring over the edge's middle, the one straight cell, lays stairs; over a corner it lays none.
        Edit(2, 0, right);
        Edit(2, 0, left);
        // Out of the build options, then of edit mode.
        Engine.Play("button Cancel\nwait 20\n");
        Engine.LeaveEditMode();
        Engine.NoExceptions();
        Assert.True(game.tilemapStairs.HasTile(Cell(-0.3f, -0.3f)));
        Assert.False(game.tilemapStairs.HasTile(Cell(-0.4f, -0.3f)));
        // Left edit mode at (-0.5, -0.4): below the corner the edge can't be climbed; up the stairs
        // onto the raised ground and down again.
        Engine.Walk("D", 1);
        Engine.Walk("W", 1);
        Engine.AssertAt(-0.4f, -0.4f);
        Engine.Walk("D", 1);
        Engine.Walk("W", 2);
        Engine.AssertAt(-0.3f, -0.2f);
        Engine.Walk("S", 2);
        Engine.AssertAt(-0.3f, -0.4f);
        Engine.NoExceptions();
    }

    [Fact]
    public void BrickDonatedAtMyOfficeRaisesItsLevelOnceADay()
    {
        // My Office (structure 163) two donations into its first level, five bricks (item 100) in
        // the bag, and Willow's first visit to the office taken as seen.
        Engine.Build("Do", 163, 3);
        Engine.Walk("D", 2);
        Engine.ContinueChanged(d => { d.structureUpgradeEXP[23] = 2; d.inventory[100] = 5; d.cutsceneLevel[8] = 1; });
        GameScript game = Camera.main.GetComponent<GameScript>();
        Engine.Walk("A", 1);
        Engine.Walk("D", 2);
        Engine.Walk("W", 1);
        Engine.Play("button Submit\nwait 200\n");
        Assert.Equal(23, GameScript.curHouse);

        // The room's stand, up in its left corner: the third donation, five bricks, makes level 2.
        Engine.Walk("A", 4);
        Engine.Walk("W", 4);
        Assert.Equal("DonationStand", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Assert.Contains("[txtDonateButton] 捐赠Plain Brick x5", StandIn.Log);
        Program.Click("Donate", null);
        Engine.Play("wait 120\n");
        Assert.Contains("[txtDonateLevel] 等级2", StandIn.Log);

        // Closed and opened again the same day, it takes no second donation.
        Engine.Play("button Cancel\nwait 30\nbutton Submit\nwait 30\n");
        Assert.True(game.menuDonate.activeSelf);
        Assert.False(game.bDonate.activeSelf);
        Engine.Play("button Cancel\nwait 30\n");
        Assert.False(GameScript.interacting);
        Engine.NoExceptions();
        GameData saved = Engine.Saved();
        Assert.Equal(3, saved.structureUpgradeEXP[23]);
        Assert.Equal(0, saved.inventory[100]);
    }

    [Fact]
    public void GroundAndTilledSoilTakeTheirSpritesFromTheCustomTiles()
    {
        GameScript game = EditingTown("Gr");
        Edit(2, 1, "");
        // Out of the build options, then of edit mode.
        Engine.Play(Engine.Repeat("button Cancel\nwait 20\n", 2) + "button Cancel\nwait 80\n");
        Assert.False(GameScript.inEditMode);
        // The ground's cells along the map's diagonal each show a sprite of the weighted tile, not all
        // the same one; the tilled cell under the player one of the random tile's.
        WeightedRandomTile grass = (WeightedRandomTile)game.tilemapGrass.GetTile(Cell(0f, 0f));
        Sprite[] ground = Enumerable.Range(0, 50).Select(i => game.tilemapGrass.GetSprite(Cell(-2.4f + i * 0.1f, -2.5f + i * 0.1f))).ToArray();
        Assert.All(ground, s => Assert.Contains(s, grass.Sprites.Select(w => w.Sprite)));
        Assert.True(ground.Distinct().Count() > 1);
        Assert.Contains(game.tilemapTilledSoil.GetSprite(Cell(-0.3f, 0.1f)), ((RandomTile)game.tilledSoilTile).m_Sprites);
    }
}
