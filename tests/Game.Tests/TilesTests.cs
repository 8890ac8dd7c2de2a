/*
 * Checks that the random tile kinds give each cell one sprite, the same on two tilemaps, and that
 * the weighted kind keeps to its weights. Paint lays the tile over a 40 by 10 block on two
 * tilemaps made in a scene and counts each sprite name it gets back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;
using Xunit;

public class TilesTests
{
    static Sprite Art(string name) { return new Sprite { name = name }; }

    /// <summary>
    /// sameOnEveryCall stays true only if both maps return the same sprite for all 400 cells.
    /// </summary>
    static Dictionary<string, int> Paint(TileBase tile, out bool sameOnEveryCall)
    {
        Tilemap first = null, second = null;
        Engine.Scene(() =>
        {
            first = Engine.Add<Tilemap>("Ground");
            second = Engine.Add<Tilemap>("Ground Copy");
        });
        Dictionary<string, int> counts = new Dictionary<string, int>();
        sameOnEveryCall = true;
        for (int x = 0; x < 40; x++)
            for (int y = 0; y < 10; y++)
            {
                Vector3Int cell = new Vector3Int(x, y, 0);
                first.SetTile(cell, tile);
                second.SetTile(cell, tile);
                Sprite s = first.GetSprite(cell);
                sameOnEveryCall &= s == second.GetSprite(cell);
                counts[s.name] = counts.TryGetValue(s.name, out int n) ? n + 1 : 1;
            }
        return counts;
    }

    [Fact]
    public void RandomTileGivesEachCellOneSpriteAndUsesThemAll()
    {
        RandomTile tile = new RandomTile { m_Sprites = new[] { Art("a"), Art("b"), Art("c"), Art("d") } };
        Dictionary<string, int> counts = Paint(tile, out bool same);
        Assert.True(same);
        Assert.Equal(4, counts.Count);
    }

    [Fact]
    public void WeightedRandomTileFollowsTheWeights()
    {
        WeightedRandomTile tile = new WeightedRandomTile
        {
            Sprites = new[]
            {
                new WeightedSprite { Sprite = Art("rare"), Weight = 1 },
                new WeightedSprite { Sprite = Art("never"), Weight = 0 },
                new WeightedSprite { Sprite = Art("common"), Weight = 3 },
            }
        };
        Dictionary<string, int> counts = Paint(tile, out bool same);
        Assert.True(same);
        Assert.False(counts.ContainsKey("never"));
        // Weights 1, 0 and 3 over 400 cells expect 100 rare and 300 common; each range allows 40
        // either way.
        Assert.InRange(counts["rare"], 60, 140);
        Assert.InRange(counts["common"], 260, 340);

        tile.Sprites = new[] { new WeightedSprite { Sprite = Art("left"), Weight = 1 }, new WeightedSprite { Sprite = Art("right"), Weight = 1 } };
        counts = Paint(tile, out same);
        // Equal weights expect 200 of the 400 cells each.
        Assert.InRange(counts["right"], 150, 250);
    }
}
