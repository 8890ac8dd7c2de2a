using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Buildings raised by donations: the upgrade scene and the look it gives.</summary>
public class UpgradeTests
{
    [Fact]
    public void DonationThatLevelsABuildingUpShowsItsNewLook()
    {
        // My Office (structure 163) one donation short of level 3, ten bricks in the bag, and
        // Willow's first visit to the office taken as seen.
        Engine.Build("Up", 163, 3);
        Engine.Walk("D", 2);
        Engine.ContinueChanged(d => { d.structureUpgradeEXP[23] = 5; d.inventory[100] = 10; d.cutsceneLevel[8] = 1; });
        GameScript game = Camera.main.GetComponent<GameScript>();
        HouseScript office = StandIn.SceneObjects.Single(o => o.tag == "structure").GetComponent<HouseScript>();
        Engine.Walk("A", 1);
        Engine.Walk("D", 2);
        Engine.Walk("W", 1);
        Engine.Play("button Submit\nwait 200\n");
        Engine.Walk("A", 4);
        Engine.Walk("W", 4);
        Engine.Play("button Submit\nwait 30\n");
        Program.Click("Donate", null);

        // The bar fills to level 3, then the menu closes and the camera comes down onto the office.
        Engine.Play("wait 70\n");
        Assert.Contains("[txtDonateLevel] 等级3", StandIn.Log);
        Assert.False(game.menuDonate.activeSelf);
        Assert.False(CameraScript.followingPlayer);
        Assert.Equal(office.transform.position.x + 0.2f, Camera.main.transform.position.x, 3);

        // The office takes its level 3 look, and the donation menu is back.
        Engine.Play("wait 150\n");
        Assert.Same(office.upgradeSprite[0], office.r.sprite);
        Assert.True(CameraScript.followingPlayer);
        Assert.True(game.menuDonate.activeSelf);
        Assert.False(game.bDonate.activeSelf);
        Engine.Play("button Cancel\nwait 30\n");
        Assert.False(GameScript.interacting);
        Vector2 at = PlayerController.pos;
        Engine.Walk("S", 2);
        Assert.NotEqual(at, PlayerController.pos);
        Assert.DoesNotContain(StandIn.Log, l => l.Contains("has no receiver"));
        Engine.NoExceptions();
    }
}
