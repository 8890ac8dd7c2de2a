using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The museum's wings and rooms, and the farm animals.</summary>
public class MuseumAndAnimalsTests
{
    [Fact]
    public void ItemDonatedInAMuseumRoomUpTheStairs()
    {
        // The Museum five cells below the player, as in the front room's test; into it.
        Engine.Build("Mu", 161, 1);
        Engine.ContinueChanged(d => d.cutsceneLevel[5] = 1);
        Engine.Walk("D", 3);
        Engine.Walk("W", 1);
        Engine.Play("button Submit\nwait 200\n");
        GameScript game = Camera.main.GetComponent<GameScript>();
        Engine.Gift(145, 1);
        Engine.TakeUnlock();

        // Up the left stairs into the left wing, and through the door of room 3 (crops, from 140).
        Engine.Walk("D", 4);
        Engine.Walk("W", 8);
        Engine.Play("wait 60\n");
        Assert.True(game.museumMidLeftObj.activeSelf);
        Engine.AssertAt(115.4f, 3.1f);
        Engine.Walk("W", 5);
        Engine.Walk("D", 1);
        Engine.Walk("W", 1);
        Engine.Play("button Submit\nwait 60\n");
        Assert.True(game.museumRoomObj.activeSelf);

        // Its sixth stand holds item 145, the Eggplant: donated.
        Engine.Walk("W", 1);
        Assert.Equal("5", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Assert.Contains("[txtQuestionDestroy] \"Eggplant\" goes here. Will you donate one?", StandIn.Log);
        Program.Click("YesToMiniQuestion", null);
        Engine.Play("wait 30\n");

        // Out of the room back to its door in the wing, and down the stairs to the front room.
        Engine.Walk("S", 3);
        Engine.Play("wait 30\n");
        Engine.AssertAt(115.5f, 3.6f);
        Engine.Walk("A", 1);
        Engine.Walk("S", 8);
        Engine.Play("wait 60\n");
        Engine.AssertAt(115.4f, 0.5f);
        Assert.True(game.museumIndoorObj.activeSelf);
        Assert.False(game.museumMidLeftObj.activeSelf || game.museumRoomObj.activeSelf);

        // The poster counts the museum's donations; the east wing's stairs are blocked until level 3.
        Engine.Walk("A", 6);
        Engine.Walk("S", 2);
        Engine.Play("button Submit\nwait 30\n");
        Assert.Contains("[txtMuseumCompletion] 1/118 items donated", StandIn.Log);
        Engine.Play("button Cancel\nwait 30\n");
        Engine.Walk("A", 2);
        Engine.Walk("W", 5);
        Assert.Equal("Museum Block", Engine.Faced().name);
        Engine.NoExceptions();
        GameData saved = Engine.Saved();
        Assert.True(saved.museumDonatedItem[145]);
        Assert.Equal(0, saved.inventory[145]);
    }

    [Fact]
    public void ChickenFedWhatItWantsAndCowsDropCollected()
    {
        // A chicken (slot 0) that wants Animal Food and a cow (slot 3) that left milk, in their pen
        // below the town's middle; Animal Food and a Meteorite in the bag.
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown("Fa");
        Engine.ContinueChanged(d =>
        {
            d.farmAnimalLevel[0] = d.farmAnimalLevel[3] = 1;
            d.farmAnimalWant[0] = 282;
            d.farmAnimalDrop[3] = 243;
            d.inventory[282] = d.inventory[283] = 1;
        }, seed: 7);
        GameScript game = Camera.main.GetComponent<GameScript>();
        Assert.True(game.farmAnimalObj[0].GetComponent<NPCScript>().wantObj.activeSelf);
        Assert.True(game.farmAnimalObj[3].GetComponent<NPCScript>().exclaObj.activeSelf);

        // Above the chicken: it asks for its food; the Meteorite is refused, the food taken.
        Engine.Walk("S", 4);
        Engine.Walk("D", 6);
        Engine.Walk("S", 1);
        Engine.Play("button Submit\nwait 30\n");
        Assert.Contains("[txtErrorMessage] Chicken wants Animal Food!", StandIn.Log);
        Program.Click("HoverTopInventoryButton", "7");
        Program.Click("SelectTopInventoryButton", "7");
        Program.Click("SelectItem", "3");
        Program.Click("SelectItem", "2");
        Engine.Play("wait 30\n");
        Assert.False(game.farmAnimalObj[0].GetComponent<NPCScript>().wantObj.activeSelf);

        // Round the chickens to above the cow, and its milk collected.
        Engine.Walk("D", 3);
        Engine.Walk("S", 2);
        Engine.Walk("A", 3);
        Engine.Walk("S", 1);
        Assert.Equal("3", Engine.Faced().name);
        Engine.Play("button Submit\nwait 60\n");
        Assert.False(GameScript.interacting);

        // Quitting saves the animals' levels, wants and drops, and hides them first from the map's scan.
        Program.Click("QuitGame", null);
        Engine.Play("wait 200\n");
        Engine.NoExceptions();
        GameData saved = Engine.ReadSave();
        Assert.Equal(new[] { 2, 0, 0, 1 }, saved.farmAnimalLevel.Take(4));
        Assert.Equal(0, saved.farmAnimalWant[0]);
        Assert.Equal(0, saved.farmAnimalDrop[3]);
        Assert.Equal(new[] { 0, 1 }, new[] { saved.inventory[282], saved.inventory[283] });
        Assert.Equal(1, saved.inventory[243]);
    }

    [Fact]
    public void TheMuseumsDonationBoxPaysFromLevelSixThenIsEmpty()
    {
        // The Museum five cells below the player at level 6 (15 upgrade points), one item donated; a new day fills its box.
        Engine.Build("Rb", 161, 1);
        Engine.ContinueChanged(d => { d.structureUpgradeEXP[21] = 15; d.museumDonations = 1; d.cutsceneLevel[5] = 1; d.dew = 0; });
        Engine.Play("click EndOfDayNext\nwait 800\n");
        // Its door is its third cell.
        Engine.Walk("D", 3);
        Engine.Walk("W", 1);
        Engine.Play("button Submit\nwait 200\n");
        Assert.Equal(21, GameScript.curHouse);

        // The box, left of the first stand: 10 dewdrops and one for the donated item, then empty.
        Engine.Walk("A", 1);
        Engine.Walk("W", 1);
        Assert.Equal("ResearcherChest", Engine.Faced().name);
        Engine.Play("button Submit\nwait 60\n");
        Assert.Equal(11, GameScript.actualDew);
        Engine.Press();
        Assert.Equal("[txtSelfDialogueText] The donation box is empty. Visitors will fill it up again!", StandIn.Log.Last(l => l.StartsWith("[txtSelfDialogueText]")));
        Engine.NoExceptions();
        Assert.Equal(11, Engine.Saved().dew);
    }

    [Fact]
    public void FarmAnimalsStayInTownWhenThePlayerTravels()
    {
        // A chicken (slot 0) owned, at its place in town (0.3, -0.4); a trip to Deluca.
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown("Fd");
        Engine.ContinueChanged(d => d.farmAnimalLevel[0] = 1, seed: 7);
        GameScript game = Camera.main.GetComponent<GameScript>();
        Assert.True(game.farmAnimalObj[0].activeInHierarchy);
        Engine.Trip("Deluca");
        // Deluca's ground at that place is free: the player walks onto it.
        Engine.Walk("S", 1);
        Engine.Walk("A", 21);
        Engine.Walk("S", 13);
        Engine.AssertAt(0.3f, -0.4f);
        Assert.False(game.farmAnimalObj[0].activeInHierarchy);
        Engine.NoExceptions();
    }
}
