using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What a trip or a new day may rarely bring: Ash in the Dust Cavern, the Forest Sprite, a meteorite.</summary>
public class RareFindsTests
{
    static void TalkToTheEnd()
    {
        for (int i = 0; i < 30 && (GameScript.talking || GameScript.interacting); i++) Engine.Press();
    }

    [Fact]
    public void AshIsSavedFromTheWompersInTheDustCavern()
    {
        // The cavern from seed 22 has its event chunk right of the one where the player is put:
        // Ash calls out as the player arrives.
        Engine.IntoTheCavern("Aw", 22);
        Assert.Contains("[txtDialogueText] 嘿，你！", StandIn.Log);
        TalkToTheEnd();
        GameObject ash = StandIn.SceneObjects.Single(o => o.name == "Ash");
        Assert.Equal(1, GameScript.townsfolkLevel[6]);

        // His whistle, three cells below him, faced from its left and blown: the Wompers go, and he
        // comes down to where it lay, facing the player.
        Vector3 stood = ash.transform.position;
        Engine.Walk("S", 3);
        Engine.Walk("D", 7);
        Assert.Equal("Womper Whistle", Engine.Faced().name);
        Engine.Play("button Submit\nwait 260\n");
        Assert.DoesNotContain(StandIn.SceneObjects, o => o.name == "Womper");
        Assert.Equal(stood.x, ash.transform.position.x, 3);
        Assert.Equal(stood.y - 0.3f, ash.transform.position.y, 3);
        Engine.AssertAt(stood.x - 0.1f, stood.y - 0.3f);
        Assert.Equal(3, GameScript.facingDir);
        Assert.Contains("[txtDialogueText] Whew...", StandIn.Log);
        TalkToTheEnd();
        Engine.NoExceptions();
        Assert.Contains("[txtDialogueText] 我以后会去看看的。我会给你带很好的礼物哦！", StandIn.Log);
        GameData saved = Engine.Saved();
        Assert.Equal(1, saved.cutsceneLevel[10]);
        Assert.Equal(3, saved.townsfolkLevel[6]);
    }

    [Fact]
    public void TheForestSpriteIsTouched()
    {
        // The forest from seed 34 has its rare chunk left of the one where the player is put,
        // the Forest Sprite two cells up and seven left.
        Engine.IntoTheForest("Fs", 34);
        Engine.Walk("W", 2);
        Engine.Walk("A", 7);
        GameObject sprite = Engine.Faced();
        Assert.Equal("Forest Sprite", sprite.name);
        Engine.Press();
        Engine.Play("wait 20\n");
        Engine.NoExceptions();
        Assert.True(sprite == null);
        Assert.False(GameScript.interacting);
    }

    [Fact]
    public void AMeteoriteFallsIsKeptAndIsPickedUp()
    {
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown("Mt");
        // Town wish 54 at 19 gives the night twenty tries at a meteorite: from seed 6 one falls
        // at (0.0, 0.4), three cells right and three up from the player.
        Engine.ContinueChanged(d => d.townWishLevel[54] = 19, 6);
        Engine.Play("click EndOfDayNext\nwait 800\n");
        GameData kept = Engine.ContinueChanged(d => { });
        Assert.Equal("Meteorite", kept.mapObjectString.Split('/')[24 + 29 * 50]);
        Engine.Walk("D", 3);
        Engine.Walk("W", 3);
        Assert.Equal("Meteorite", Engine.Faced().name);
        Engine.Press();
        Engine.NoExceptions();
        Assert.Contains("[txtPickupNotification 0] +1 Meteorite", StandIn.Log);
        GameData saved = Engine.Saved();
        Assert.Equal(1, saved.inventory[283]);
        Assert.DoesNotContain("Meteorite", saved.mapObjectString.Split('/'));
    }
}
