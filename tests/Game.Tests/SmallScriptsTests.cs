/*
 * Builds one small component at a time in an otherwise empty scene with Engine.Scene and
 * Engine.Add, with no game loaded. Each test then calls one method or sends one message to it and
 * checks the objects or sprites that result.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SmallScriptsTests
{
    [Fact]
    public void WaterSpotShowsOrHidesEachAssignedFishAndSkipsEmptySlots()
    {
        // Each flag records whether any of the twenty seeds gave that outcome, and the test needs
        // both. A spot that always shows or always hides its fish fails.
        bool shown = false, hidden = false;
        for (int seed = 0; seed < 20; seed++)
        {
            GameObject[] fish = null;
            Engine.Scene(() =>
            {
                Random.InitState(seed);
                WaterSpot spot = Engine.Add<WaterSpot>("Water Spot");
                // The null slots 1, 3 and 4 must be passed over without an exception. Fish 0
                // starts hidden, so a shown fish 0 was turned on by the spot.
                fish = new[] { new GameObject("Fish 0"), null, new GameObject("Fish 2"), null, null };
                fish[0].SetActive(false);
                spot.fishObj = fish;
            });
            Assert.Empty(StandIn.Exceptions);
            shown |= fish[0].activeSelf || fish[2].activeSelf;
            hidden |= !fish[0].activeSelf || !fish[2].activeSelf;
        }
        Assert.True(shown && hidden);
    }

    [Fact]
    public void IndoorScriptSwapsWallpaperAndFlooring()
    {
        IndoorScript indoor = null;
        Engine.Scene(() => indoor = Engine.Add<IndoorScript>("House Indoor"));
        indoor.ChangeWallpaper(3);
        indoor.ChangeFlooring(7);
        Assert.Equal("Wallpaper3", indoor.wallpaper.sprite.name);
        Assert.Equal("Flooring7", indoor.flooring.sprite.name);
    }

    [Fact]
    public void SmelterShowsIconOnlyForCountsOfTwoOrMore()
    {
        Smelter smelter = null;
        Engine.Scene(() => smelter = Engine.Add<Smelter>("Smelter"));
        // The counts 2, 1 and 5 give true, false and true: an icon shows only where the count is
        // two or more.
        smelter.SendMessage("RefreshSawSprites", new[] { 2, 1, 5 });
        Assert.Equal(new[] { true, false, true }, System.Array.ConvertAll(smelter.iconObj, o => o.activeSelf));
    }

    [Fact]
    public void BorderTreesTakeTheSeasonsSprites()
    {
        BorderTrees trees = null;
        Engine.Scene(() => trees = Engine.Add<BorderTrees>("Border Trees"));
        trees.SetWinter();
        // Trees and winter sprites are not paired by equal index: tree 9 takes winter sprite 4,
        // tree 11 sprite 5 and tree 14 sprite 7.
        Assert.Same(trees.treeSpriteWinter[2], trees.borderTrees[2].sprite);
        Assert.Same(trees.treeSpriteWinter[4], trees.borderTrees[9].sprite);
        Assert.Same(trees.treeSpriteWinter[5], trees.borderTrees[11].sprite);
        Assert.Same(trees.treeSpriteWinter[7], trees.borderTrees[14].sprite);
        trees.SetNormal();
        Assert.Same(trees.treeSprite[6], trees.borderTrees[13].sprite);
    }
}
