using System;
using UnityEngine;
using Xunit;

/// <summary>Ending the day: selling at the Marketplace stands, going to bed, travelling out of town.</summary>
public class DayAndTravelTests
{
    /// <summary>A new game played free, saved, changed as <paramref name="change"/> says, and continued into its next day.</summary>
    static void Continued(string name, Action<GameData> change)
    {
        // The new game places its weeds, bugs and events at random, and so does each new day: fixed
        // seeds keep the walks' way clear.
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown(name);
        Engine.ContinueChanged(change, seed: 7);
        Engine.AssertAt(-0.3f, 0.1f);
    }

    /// <summary>Frames until <paramref name="done"/>, ten at a time, at most 3000.</summary>
    static void Until(Func<bool> done)
    {
        for (int i = 0; i < 300 && !done(); i++) StandIn.Frames(10);
        Assert.True(done());
    }

    static void PlaceOnMap(GameData data, int cell, string thing)
    {
        string[] cells = data.mapObjectString.Split('/');
        cells[cell] = thing;
        data.mapObjectString = string.Join("/", cells);
    }

    /// <summary>
    /// My House with its bottom-left cell at (0.8, -0.3) (map cell 32 + 22 * 50), its door above
    /// (0.9, -0.4); in its room (the first 9 by 8 cells of the indoor map) a bed at (9.7, 0.3).
    /// </summary>
    static void MyHouseWithBed(GameData data)
    {
        PlaceOnMap(data, 32 + 22 * 50, "My House");
        string[] room = data.indoorMapObjectString.Split('/');
        room[1 + 2 * 9] = "Plain Bed";
        data.indoorMapObjectString = string.Join("/", room);
    }

    /// <summary>From below My House's door: in, through Willow's first visit, to the bed, and to sleep.</summary>
    static void SleepInMyBed()
    {
        Engine.Walk("W", 1);
        Assert.Equal("My House", GameScript.adjacentObj[2].name);
        Engine.Play("button Submit\nwait 60\n");
        for (int i = 0; i < 40 && (GameScript.talking || GameScript.interacting); i++) Engine.Press();
        // Her visit leaves the player beside the bed, facing it.
        Engine.Walk("A", 1);
        Assert.Equal("Plain Bed", GameScript.adjacentObj[1].name);
        Engine.Play("button Submit\nwait 30\n");
        Assert.Contains("[txtQuestionDestroy] 要睡觉吗？", StandIn.Log);
        Program.Click("YesToMiniQuestion", null);
        // The day's summary, then its Next: the new day's card, until the player is free again.
        GameScript game = Camera.main.GetComponent<GameScript>();
        Until(() => game.bEndOfDayConfirm.activeSelf);
        Program.Click("EndOfDayNext", null);
        Until(() => !GameScript.interacting);
        Engine.Play("wait 60\n");
    }

    [Fact]
    public void ItemOnAStandSellsAtTheEndOfTheDay()
    {
        // The Marketplace with its bottom-left cell at (-0.4, -0.8), map cell 20 + 17 * 50: its
        // stands 0 to 7 stand in a row at y -0.5 from x -0.3. Three wood (item 41) in the bag.
        Continued("Di", d =>
        {
            PlaceOnMap(d, 20 + 17 * 50, "Marketplace");
            MyHouseWithBed(d);
            d.inventory[41] = 3;
        });
        GameScript game = Camera.main.GetComponent<GameScript>();
        Engine.Walk("S", 10);
        Assert.Equal("0", GameScript.adjacentObj[0].name);

        // The stand opens the bag; wood is on its second page. Each pick fills a stand and moves on
        // to the next empty one; Cancel twice closes the bag.
        Engine.Play("button Submit\nwait 30\n");
        Program.Click("HoverTopInventoryButton", "1");
        Program.Click("SelectTopInventoryButton", "1");
        Program.Click("SelectItem", "1");
        Program.Click("SelectItem", "1");
        Engine.Play("button Cancel\nwait 10\nbutton Cancel\nwait 30\n");
        Assert.Equal(new[] { 41, 41, -1 }, game.itemStand[0..3]);
        Assert.False(GameScript.interacting);

        Engine.Walk("D", 12);
        SleepInMyBed();
        // Sold overnight: the stands show dewdrops for the wood's value, 10 each.
        Assert.Equal(new[] { 9999, 9999, -1 }, game.itemStand[0..3]);
        Assert.Equal(new[] { 10, 10 }, game.itemStandValue[0..2]);

        // Out of the house (its door is at the room's bottom), back to stand 0, and pick them all up.
        Engine.Walk("D", 2);
        Engine.Walk("S", 3);
        Engine.Play("wait 60\n");
        Engine.AssertAt(0.9f, -0.4f);
        Engine.Walk("A", 12);
        Engine.Walk("S", 1);
        int dew = GameScript.actualDew;
        Engine.Play("button Submit\nwait 60\n");
        Engine.NoExceptions();
        Assert.Equal(dew + 20, GameScript.actualDew);
        Assert.Equal(-1, game.itemStand[0]);
        Assert.Equal(-1, game.itemStand[1]);
        Assert.Contains("[txtPickupNotification 0] +10露珠", StandIn.Log);
        Assert.False(GameScript.interacting);
    }
    [Fact]
    public void BedInMyHouseEndsTheDayRested()
    {
        // A bed also in Willow's room (the indoor map's second 72 cells), at (15.0, 0.3).
        Continued("Ed", d =>
        {
            MyHouseWithBed(d);
            string[] room = d.indoorMapObjectString.Split('/');
            room[72 + 4 + 2 * 9] = "Plain Bed";
            d.indoorMapObjectString = string.Join("/", room);
        });
        // Willow's bed is not the player's to sleep in. (The doors are looked for on a step: one
        // aside and back, since the player has stood still since the town was loaded.)
        Engine.Walk("A", 1);
        Engine.Walk("D", 1);
        Engine.Walk("W", 1);
        Engine.Play("button Submit\nwait 60\n");
        Engine.Walk("W", 2);
        Assert.Equal("Plain Bed", GameScript.adjacentObj[2].name);
        Engine.Play("button Submit\nwait 30\n");
        Assert.Contains("[txtSelfDialogueText] 我怎么在这里谁啊，这又不是我的床！", StandIn.Log);
        Assert.DoesNotContain("[txtQuestionDestroy] 要睡觉吗？", StandIn.Log);
        for (int i = 0; i < 10 && (GameScript.talking || GameScript.interacting); i++) Engine.Press();
        Engine.Walk("S", 3);
        Engine.Play("wait 60\n");
        Engine.AssertAt(-0.3f, 0.1f);

        Engine.Walk("S", 5);
        Engine.Walk("D", 12);
        int day = GameScript.day, played = GameScript.daysPlayed;
        SleepInMyBed();
        Engine.NoExceptions();
        Assert.Equal(day + 1, GameScript.day);
        Assert.Equal(played + 1, GameScript.daysPlayed);
        // A night in one's own bed gives the longer day, and the new day was saved.
        Assert.Equal(125, GameScript.maxDayEXP);
        Assert.Contains(StandIn.Log, line => line.StartsWith("[txtErrorMessage] 美美地睡了一觉后"));
        GameData saved = Engine.ReadSave();
        Assert.Equal(day + 1, saved.day);
        Assert.False(GameScript.interacting);
    }

    [Fact]
    public void RestWithTwoFarmAnimalsSavesThemAsAnimalsOnly()
    {
        // A cow (slot 3) and a pig (slot 6) owned, standing in their places below the walk to My House.
        Continued("Rf", d =>
        {
            MyHouseWithBed(d);
            d.farmAnimalLevel[3] = d.farmAnimalLevel[6] = 1;
        });
        GameScript game = Camera.main.GetComponent<GameScript>();
        Vector3 cow = game.farmAnimalObj[3].transform.position, pig = game.farmAnimalObj[6].transform.position;
        Engine.Walk("S", 5);
        Engine.Walk("D", 12);
        SleepInMyBed();
        Assert.Equal(125, GameScript.maxDayEXP);
        // The rest's save holds the animals, not map objects named by their slots.
        string[] map = Engine.ReadSave().mapObjectString.Split('/');
        Assert.DoesNotContain("3", map);
        Assert.DoesNotContain("6", map);
        Engine.RestartProgram();
        Engine.Play("wait 2\nclick ContinueGame 0\nwait 300\n");
        Engine.NoExceptions();
        game = Camera.main.GetComponent<GameScript>();
        Assert.Single(StandIn.SceneObjects, o => o.name == "3" && o.activeInHierarchy);
        Assert.Single(StandIn.SceneObjects, o => o.name == "6" && o.activeInHierarchy);
        Assert.Equal(cow, game.farmAnimalObj[3].transform.position);
        Assert.Equal(pig, game.farmAnimalObj[6].transform.position);
    }

    [Fact]
    public void BalloonToTheForestEntranceWhirlybugIntoTheForestAndBackOut()
    {
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown("Fy");
        // The air balloon menu's destination: the Forest Entrance, where Lilith and Fiona meet the
        // player the first time.
        Program.Click("TravelToLocation", "Forest Entrance");
        Engine.Play("wait 200\n");
        Assert.Equal("Forest Entrance", GameScript.curLocation);
        for (int i = 0; i < 40 && (GameScript.talking || GameScript.interacting); i++) Engine.Press();
        Assert.Contains("[txtDialogueName] Fiona", StandIn.Log);
        // Lilith walks off; then to the first whirlybug, at (0.4, -0.3).
        Engine.Play("wait 400\n");
        Engine.Walk("D", 6);
        Engine.Walk("S", 10);
        Assert.Equal("Whirlybug", GameScript.adjacentObj[0].name);
        Engine.Play("button Submit\nwait 300\n");
        Engine.NoExceptions();
        Assert.Equal("Endless Forest", GameScript.curLocation);
        Assert.False(GameScript.interacting);
        // The forest was grown from chunk (0, 0), and the player stands on one of its chunks.
        GameScript game = Camera.main.GetComponent<GameScript>();
        Assert.NotNull(game.forestParentObj.transform.Find("Chunk 0"));
        Vector2 at = PlayerController.pos;
        Assert.Contains(StandIn.SceneObjects, go => go.activeInHierarchy && go.name.StartsWith("Chunk ")
            && at.x >= go.transform.position.x && at.x <= go.transform.position.x + 0.9f
            && at.y >= go.transform.position.y && at.y <= go.transform.position.y + 0.9f);

        // Leaving goes back out to the entrance on foot, below the balloon.
        Program.Click("QuitGame", null);
        Engine.Play("wait 120\n");
        Engine.NoExceptions();
        Assert.Equal("Forest Entrance", GameScript.curLocation);
        Engine.AssertAt(-0.2f, 0.1f);
        Assert.False(GameScript.interacting);
    }
}
