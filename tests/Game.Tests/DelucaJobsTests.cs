using UnityEngine;
using Xunit;

/// <summary>Deluca's jobs beyond its goods and casino: the auction house, the card shop, fishing; and the Grand Library.</summary>
public class DelucaJobsTests
{
    /// <summary>A continued game at Deluca with all its buildings standing (structure 52 at level 10), changed as <paramref name="change"/> says.</summary>
    static GameScript AtDeluca(string name, System.Action<GameData> change)
    {
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown(name);
        Engine.ContinueChanged(d =>
        {
            d.structureUpgradeEXP[52] = 27;
            change(d);
        }, seed: 7);
        Engine.Trip("Deluca");
        Engine.AssertAt(2.4f, 1.0f);
        return Camera.main.GetComponent<GameScript>();
    }

    /// <summary>From where the traveller steps out, into the building whose door is <paramref name="cells"/> cells along <paramref name="key"/>.</summary>
    static void Enter(string key, int cells, int house)
    {
        Engine.Walk("S", 1);
        Engine.Walk(key, cells);
        Engine.Walk("W", 1);
        Engine.Play("button Submit\nwait 200\n");
        Assert.Equal(house, GameScript.curHouse);
    }

    [Fact]
    public void TheAuctionHouseSellsAStandsFurniture()
    {
        AtDeluca("Ah", d => { d.auctionHouseId = new[] { 209, 210, 211, 212 }; d.dew = 5000; });
        Enter("D", 5, 43);
        Engine.Walk("W", 2);
        Assert.Equal("1", Engine.Faced().name);
        Engine.Play("button Submit\nwait 20\n");
        Program.Click("Purchase", null);
        Engine.Play("wait 20\n");
        Engine.TakeUnlock();
        Engine.NoExceptions();
        Assert.Equal(1, GameScript.discoverLevel[210]);
        Assert.Equal(new[] { 209, -1, 211, 212 }, Engine.Saved().auctionHouseId);
        Assert.False(GameScript.interacting);
    }

    [Fact]
    public void MaximilianMeetsThePlayerInTheCardShop()
    {
        AtDeluca("Cs", d => { });
        Enter("A", 17, 42);
        for (int i = 0; i < 40 && (GameScript.talking || GameScript.interacting); i++) Engine.Press();
        Engine.NoExceptions();
        Assert.Contains("[txtDialogueName] Maximilian", StandIn.Log);
        // His first card, kept in the save.
        Assert.Contains("[txtUnlockName] Salamander", StandIn.Log);
        Assert.Equal(1, Engine.Saved().tarottUnlock[0]);
    }

    [Fact]
    public void DelucaFishAreCaughtAndTheRestSaved()
    {
        GameScript game = AtDeluca("Fi", d => { d.spawnedDelucaFishPos = new[] { new Vector2(-0.5f, -0.5f), new Vector2(-1.9f, -0.3f), default, default, default, default, default, default, default }; });
        Engine.Unlock(732);
        Engine.Walk("S", 1);
        Engine.Walk("A", 29);
        Engine.Walk("S", 11);
        Assert.Equal("Deluca Water", Engine.Faced().name);
        Engine.Press();
        Assert.True(GameScript.fishing);
        for (int f = 0; f < 300 && game.particleWaterObj.transform.position.z != -3f; f++) StandIn.Frame();
        Engine.Press();
        Engine.NoExceptions();
        Assert.False(GameScript.fishing);
        Assert.Contains(StandIn.Log, line => line.StartsWith("[txtPickupNotification 0] +1 "));
        // The fish left is saved where it swims, the caught one's slot empty.
        Vector2[] saved = Engine.Saved().spawnedDelucaFishPos;
        Assert.Equal(new[] { 0f, -1.9f, 0f }, new[] { saved[0].x, saved[1].x, saved[2].x });
    }

    [Fact]
    public void TheBalloonLandsAtTheGrandLibrary()
    {
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown("Gl");
        Engine.Trip("Grand Library");
        Engine.NoExceptions();
        // The traveller steps down through the balloon's door, free to walk.
        Engine.AssertAt(0.9f, -0.1f);
        Assert.False(GameScript.interacting);
        Assert.Contains("[txtLocation] Grand Library", StandIn.Log);
    }
}
