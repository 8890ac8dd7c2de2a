using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The places the air balloon goes: the Forest Entrance, the Cavern Entrance, Deluca.</summary>
public class BalloonPlacesTests
{
    /// <summary>A new game with an Air Balloon Platform built five cells below the player, at (-0.3, -0.4).</summary>
    static void PlatformInTown(string name)
    {
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown(name);
        Engine.Unlock(168);
        Engine.Gift(60, 1);
        Engine.Gift(100, 1);
        Engine.Place(1, 8, Engine.Repeat("axis Vertical -1 3\nwait 12\n", 5));
        Engine.LeaveEditMode();
    }

    /// <summary>From where the player faces the balloon table: its map, and a flight to <paramref name="place"/>.</summary>
    static void Fly(string place)
    {
        Assert.Equal("balloonTable", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Program.Click("TravelToLocation", place);
        Engine.Play("wait 200\n");
        Assert.Equal(place, GameScript.curLocation);
    }

    [Fact]
    public void TwoTripsToTheForestEntranceBothWalkOutOfTheBalloon()
    {
        PlatformInTown("Fe");
        Engine.Walk("D", 6);
        Fly("Forest Entrance");
        // The first time Lilith and Fiona meet the player.
        for (int i = 0; i < 40 && (GameScript.talking || GameScript.interacting); i++) Engine.Press();
        Assert.Contains("[txtDialogueName] Fiona", StandIn.Log);
        Engine.Play("wait 400\n");
        Program.Click("QuitGame", null);
        Engine.Play("wait 200\n");
        Assert.Equal("Town", GameScript.curLocation);
        Engine.AssertAt(0.2f, -0.3f);

        // The second time the player steps down through the balloon's door, free to walk.
        Engine.Walk("S", 1);
        Engine.Walk("D", 1);
        Fly("Forest Entrance");
        Engine.NoExceptions();
        Engine.AssertAt(-0.2f, 0.4f);
        Assert.False(GameScript.interacting);
    }

    [Fact]
    public void TheThreeToolChestsGiveTheSilverTools()
    {
        UnityEngine.Random.InitState(3);
        GameScript game = Engine.FreeInTown("Tc");
        // Each chest stands beside where the traveller steps out of the balloon.
        Engine.Trip("Cavern Entrance");
        Engine.Walk("D", 1);
        Assert.Equal("Pickaxe Chest", Engine.Faced().name);
        Engine.Play("button Submit\nwait 10\n");
        Engine.TakeUnlock();
        Assert.False(game.pickAxeChest.activeSelf);
        Engine.Trip("Forest Entrance");
        Engine.Walk("A", 1);
        Assert.Equal("Axe Chest", Engine.Faced().name);
        Engine.Play("button Submit\nwait 10\n");
        Engine.TakeUnlock();
        Engine.Trip("Deluca");
        Engine.Walk("D", 1);
        Assert.Equal("Fishing Pole Chest", Engine.Faced().name);
        Engine.Play("button Submit\nwait 10\n");
        Engine.TakeUnlock();
        Engine.NoExceptions();
        Assert.False(GameScript.interacting);
        GameData saved = Engine.Saved();
        Assert.Equal(new[] { 2, 2, 2 }, new[] { saved.toolLevel[1], saved.toolLevel[2], saved.toolLevel[4] });
        // Opened, a chest is not there on the next visit.
        Engine.Trip("Cavern Entrance");
        Assert.False(game.pickAxeChest.activeSelf);
    }

    /// <summary>
    /// A new game saved and continued with Deluca's merchants set up (structure 28 at level 3), its
    /// buildings all standing (structure 52 at level 10) and <paramref name="dew"/> dewdrops; the
    /// merchants sell Magicwood (item 41, 50 each) in every item slot, build item 246 (250) and a
    /// Chicken (250).
    /// </summary>
    static void DelucaReady(string name, int dew, System.Action<GameData> change = null)
    {
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown(name);
        Engine.ContinueChanged(d =>
        {
            d.structureUpgradeEXP[28] = 6;
            d.structureUpgradeEXP[52] = 27;
            d.delucaItemShopId = new[] { 41, 41, 41, 41, 41 };
            d.delucaFurnitureShopId = new[] { 246, -1, -1, -1, -1 };
            d.delucaAnimalShopId = 0;
            d.auctionHouseId = new[] { 209, 210, 211, 212 };
            d.dew = dew;
            if (change != null) change(d);
        }, seed: 7);
        Engine.Trip("Deluca");
        Engine.AssertAt(2.4f, 1.0f);
    }

    /// <summary>Faces the goods, opens the merchant's offer and buys, taking any unlock's popup.</summary>
    static void Buy()
    {
        Engine.Play("button Submit\nwait 20\n");
        Program.Click("Purchase", null);
        Engine.Play("wait 20\n");
        if (GameScript.interacting) Engine.TakeUnlock();
    }

    [Fact]
    public void DelucaSellsAnItemAFurnitureAndAnAnimalAndItsAuctionHouseOpens()
    {
        DelucaReady("De", 550);
        // The merchants' goods stand in a row below: an item, a furniture piece, an animal.
        Engine.Walk("S", 4);
        Assert.Equal("delucaItem", Engine.Faced().tag);
        Buy();
        Engine.Walk("D", 2);
        Engine.Walk("S", 1);
        Assert.Equal("delucaFurniture", Engine.Faced().tag);
        Buy();
        Engine.Walk("D", 6);
        Engine.Walk("S", 1);
        Assert.Equal("delucaAnimal", Engine.Faced().tag);
        Buy();
        Assert.Equal(0, GameScript.actualDew);
        // No dewdrops left for a second Magicwood.
        Engine.Walk("A", 9);
        Engine.Walk("S", 1);
        Buy();
        Assert.Contains("[txtErrorMessage] 我没有足够的露珠！", StandIn.Log);
        Engine.Play("button Cancel\nwait 20\n");
        Engine.NoExceptions();
        Assert.Contains("[txtPickupNotification 0] +1 Magicwood", StandIn.Log);
        Assert.Equal(1, GameScript.discoverLevel[246]);
        Assert.Equal(1, GameScript.farmAnimalLevel[0]);

        // The Auction House's door, and its stands inside.
        Engine.Walk("W", 2);
        Engine.Walk("D", 6);
        Engine.Walk("W", 1);
        Engine.Play("button Submit\nwait 200\n");
        Assert.Equal(43, GameScript.curHouse);
        Assert.Contains("[txtLocation] Auction House", StandIn.Log);
        Engine.Walk("W", 2);
        Assert.Equal("1", Engine.Faced().name);
        Engine.NoExceptions();
    }

    /// <summary>Faces a casino machine, plays it with a Deluca coin, takes any unlock won and closes it.</summary>
    static void PlayMachine(string machine)
    {
        Assert.Equal(machine, Engine.Faced().name);
        Engine.Play("button Submit\nwait 20\n");
        Program.Click("Spin", null);
        Engine.Play("wait 600\n");
        if (Camera.main.GetComponent<GameScript>().menuUnlock.activeSelf) Engine.TakeUnlock();
        Engine.Play("button Cancel\nwait 30\n");
        Assert.False(GameScript.interacting);
    }

    [Fact]
    public void CasinoSlotMachineOnceAWeekAndTheWheel()
    {
        // The last day of the week.
        DelucaReady("Ca", 0, d => d.day = 7);
        Engine.Gift(280, 4);
        Engine.Walk("S", 1);
        Engine.Walk("A", 6);
        Engine.Walk("W", 1);
        Engine.Play("button Submit\nwait 200\n");
        Assert.Equal(40, GameScript.curHouse);
        // Zana's first visit, then to the slot machine and the wheel beside it.
        for (int i = 0; i < 40 && (GameScript.talking || GameScript.interacting); i++) Engine.Press();
        Engine.Walk("D", 3);
        PlayMachine("Slot Machine");
        Engine.Walk("D", 1);
        Engine.Play("button Submit\nwait 30\n");
        Assert.Contains("[txtErrorMessage] I can only play this game once a week!", StandIn.Log);
        Engine.Walk("S", 1);
        Engine.Walk("D", 1);
        PlayMachine("Spin Machine");
        Assert.Contains("[txtCasinoTitle] Wheel of Loot!", StandIn.Log);

        // Out, a night over into the next week, back to Deluca: the slot machine plays again.
        Engine.Walk("S", 1);
        Engine.Play("wait 60\nclick EndOfDayNext\nwait 800\n");
        Assert.Equal(1, GameScript.day);
        Engine.Trip("Deluca");
        Engine.Walk("S", 1);
        Engine.Walk("A", 6);
        Engine.Walk("W", 1);
        Engine.Play("button Submit\nwait 200\n");
        Engine.Walk("W", 1);
        Engine.Walk("D", 2);
        PlayMachine("Slot Machine");
        Engine.NoExceptions();
        Assert.Single(StandIn.Log, line => line.Contains("once a week"));
        Assert.Equal(1, Engine.Saved().inventory[280]);
    }

    [Fact]
    public void AWomperRoamingTheCavernKnocksThePlayerOut()
    {
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown("Wo");
        Engine.Trip("Cavern Entrance");
        Engine.Walk("A", 10);
        // A cavern where a Womper roams near where the player is put.
        UnityEngine.Random.InitState(18);
        Engine.Walk("S", 1);
        Engine.Play("wait 200\n");
        Assert.Equal("Dust Cavern", GameScript.curLocation);
        Assert.Contains(StandIn.SceneObjects, go => go.name == "Womper" && go.activeInHierarchy);
        // The player stands still; the Womper walks into the player, who wakes at the entrance.
        for (int i = 0; i < 20 && GameScript.curLocation == "Dust Cavern"; i++) Engine.Play("wait 60\n");
        Engine.Play("wait 120\n");
        Engine.NoExceptions();
        Assert.Equal("Cavern Entrance", GameScript.curLocation);
        Engine.AssertAt(-0.4f, 0.2f);
        Assert.False(PlayerController.knockingOut);
        Assert.False(GameScript.interacting);
    }

    [Fact]
    public void TheBalloonTableIsSavedWithThePlatformNotAsAMapObject()
    {
        PlatformInTown("Bt");
        string[] map = Engine.Saved().mapObjectString.Split('/');
        Assert.Contains("Air Balloon Platform", map);
        Assert.DoesNotContain("balloonTable", map);
        // Continued where it was saved, on the platform: its table stands with it and opens the travel map.
        Engine.ContinueChanged(d => { }, seed: 7);
        Engine.NoExceptions();
        Engine.Walk("D", 6);
        Assert.Equal("balloonTable", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Assert.True(Camera.main.GetComponent<GameScript>().menuAirBalloon.activeSelf);
    }

    [Fact]
    public void ToadIsTalkedToAtTheCavernEntrance()
    {
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown("To");
        Engine.Trip("Cavern Entrance");
        // Before the tenth trip into the cavern he stands at (-0.1, 0.9), up left of the landing.
        Engine.Walk("W", 5);
        Engine.Walk("A", 7);
        Assert.Equal("Toad", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Program.Click("Talk", null);
        for (int i = 0; i < 30 && (GameScript.talking || GameScript.interacting); i++) Engine.Press();
        Engine.NoExceptions();
        Assert.False(GameScript.talking || GameScript.interacting);
        Assert.Contains("[txtDialogueName] Toad", StandIn.Log);
    }

    [Fact]
    public void DelucasRuinAndTheGobbyFishermanAreRead()
    {
        // Deluca at level 3 (6 upgrade points): the Pet Rescue stands, the Card Shop and the Auction House are ruins.
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown("Ru");
        Engine.ContinueChanged(d => d.structureUpgradeEXP[52] = 6, seed: 7);
        Engine.Trip("Deluca");
        Engine.Walk("S", 1);
        Engine.Walk("D", 4);
        Engine.Walk("W", 1);
        Assert.Equal("Auction House Ruin", Engine.Faced().name);
        Engine.Press();
        Assert.Contains("[txtSelfDialogueText] 这里以前是拍卖行。或许我们能重建！", StandIn.Log);
        for (int i = 0; i < 10 && GameScript.interacting; i++) Engine.Press();
        // The fisherman, from level 3 on the land west of the water at (-1.7, -0.9).
        Engine.Walk("A", 45);
        Engine.Walk("S", 17);
        Assert.Equal("Gobby Fisherman", Engine.Faced().name);
        Engine.Press();
        Assert.Contains("[txtSelfDialogueText] 戈哔渔夫紧紧盯着水面。", StandIn.Log);
        Engine.NoExceptions();
    }

    [Fact]
    public void ThePlatformsStandIsFacedOnlyFromThePlatformAndOpensItsDonation()
    {
        // The stand right of the platform's second row, at (0.3, -0.3), faced from the platform's cell left of it.
        PlatformInTown("Ds");
        Engine.Walk("W", 1);
        Engine.Walk("D", 6);
        Engine.AssertAt(0.2f, -0.3f);
        Assert.Equal("DonationStand", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Assert.Equal("[txtDonateName] Air Balloon Platform", StandIn.Log.Last(l => l.StartsWith("[txtDonateName]")));
        Engine.Play("button Cancel\nwait 30\n");
        Assert.False(GameScript.interacting);
        // From the grass on its right the railing is faced, not the stand.
        Engine.Walk("W", 2);
        Engine.Walk("D", 3);
        Engine.Walk("S", 2);
        Engine.Walk("A", 1);
        Engine.AssertAt(0.5f, -0.3f);
        Assert.Equal("Railing", Engine.Faced().name);
        Engine.NoExceptions();
    }
}
