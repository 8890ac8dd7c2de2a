using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Cooking in the tavern, the quest board and the mailbox, each played from a new game.</summary>
public class HomeTests
{
    /// <summary>Edit mode: the build page's option placed where the cursor is moved to, then back out.</summary>
    static void Place(int page, int option, string moves)
    {
        Engine.Place(page, option, moves);
        Engine.LeaveEditMode();
    }

    [Fact]
    public void DishCookedInTheTavernGoesIntoThePantry()
    {
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown("Cook");
        Engine.Unlock(160);
        Engine.Gift(60, 20);
        Engine.Gift(100, 20);
        // The Tavern, on the structures page, five cells below the player; its door is its third cell.
        Place(1, 0, Engine.Repeat("axis Vertical -1 3\nwait 12\n", 5));
        // Bubsy's first visit to the tavern, a scene for when she lives in town, is taken as seen. The save is
        // one from before cook counts were kept, and knows the sizzle pan's first recipe, two Minnows.
        Engine.ContinueChanged(d =>
        {
            d.cutsceneLevel[7] = 1;
            d.sizzlePanRecipeUnlocked[0] = 1;
        }, text: json => Regex.Replace(json, "\"recipe(TimesCooked|MasterpiecesCooked)\":\\[[^\\]]*\\],", ""));
        Engine.Walk("D", 3);
        Engine.Walk("W", 1);
        Engine.Play("button Submit\nwait 200\n");
        Assert.Equal(20, GameScript.curHouse);
        Engine.Gift(120, 3);
        Engine.Play("wait 20\n");
        Engine.Gift(140, 3);
        Engine.Play("wait 20\nbutton Submit\nwait 30\n");

        // From the right of the ingredients table: a Slimeapple and a Carrot from the fruit and vegetable page.
        Engine.Walk("D", 3);
        Engine.Walk("W", 3);
        Engine.Walk("A", 1);
        Assert.Equal("Ingredients", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Program.Click("HoverTopInventoryButton", "3");
        Program.Click("SelectItem", "0");
        Program.Click("SelectItem", "20");
        Engine.Play("button Cancel\nwait 30\n");
        // The bubble pot above: the new recipe is cooked, and its unlock popup taken.
        Engine.Walk("W", 2);
        Assert.Equal("Bubble", Engine.Faced().name);
        Engine.Play("button Submit\nwait 60\nbutton Submit\nwait 60\n");
        Assert.Contains("[txtUnlockName] Bubbly Dragon", StandIn.Log);
        Assert.Contains("[txtEXP] +10 Cooking经验", StandIn.Log);

        // The recipe book cooks a known recipe at once from the inventory.
        Engine.Walk("A", 2);
        Engine.Walk("W", 1);
        Assert.Equal("Recipes", Engine.Faced().name);
        Engine.Play("button Submit\nwait 60\n");
        Assert.Contains("[txtRecipesUnlocked] 1/40", StandIn.Log);
        Program.Click("HoverRecipeButton", "1");
        Program.Click("InstantlyCookRecipe", "1");
        Engine.Play("button Cancel\nwait 60\n");
        Assert.Contains("[txtTimesCooked] 2", StandIn.Log);
        Assert.False(GameScript.interacting);
        // One Minnow is not enough for a recipe that takes two.
        Engine.Gift(160, 1);
        Engine.Play("button Submit\nwait 60\n");
        Program.Click("HoverTopRecipeButton", "1");
        Program.Click("InstantlyCookRecipe", "0");
        Assert.Equal("[txtErrorMessage] 材料不足！", StandIn.Log.Last());
        Engine.Play("button Cancel\nwait 60\n");

        GameData saved = Engine.Saved();
        Engine.NoExceptions();
        Assert.Equal(1, saved.inventory[120]);
        Assert.Equal(1, saved.inventory[140]);
        Assert.Equal(new[] { 1, 1, -1 }, saved.pantryItem.Take(3));
    }

    [Fact]
    public void WoodcuttingQuestFromTheBoardIsDoneAndPaid()
    {
        Random.InitState(3);
        Engine.FreeInTown("Quin");
        Engine.Unlock(208);
        Engine.Unlock(726);
        Engine.Gift(61, 4);
        // The Quest Board two cells right of the player, by Willow's door.
        Place(2, 8, Engine.Repeat("axis Horizontal 1 3\nwait 12\n", 2));
        Engine.ContinueChanged(d => { });
        // A seed whose new day asks Willow, the one townsperson in town, for four trees cut.
        Random.InitState(117);
        Program.Click("EndOfDayNext", null);
        StandIn.Frames(400);
        Assert.Contains("Generated Quest.    questType: 2     questId: 2    questTownsfolk:1questQ:4", StandIn.Log);

        // The tree west of Willow's house, cut down in four chops.
        Engine.Walk("A", 6);
        Engine.Walk("W", 1);
        Engine.Walk("A", 1);
        Assert.Equal("Tall Tree", Engine.Faced().name);
        Engine.Play(Engine.Repeat("button Submit\nwait 40\n", 4) + "wait 30\n");
        Engine.Walk("S", 1);
        Engine.Walk("D", 6);
        Engine.Walk("W", 1);
        Engine.Walk("D", 1);
        Assert.Equal("Quest Board", Engine.Faced().name);
        Engine.Play("button Submit\nwait 30\n");
        Assert.Contains("[txtQuest 0] （ 完 成 ） 非 常 感 谢 ， Quin！ 我 会 给 你 一 些 露 珠 ！ ", StandIn.Log);
        Program.Click("ClaimQuestReward", "0");
        Engine.Play("wait 120\nbutton Cancel\nwait 30\n");

        Engine.NoExceptions();
        GameData saved = Engine.Saved();
        Assert.Equal(20, saved.dew);
        Assert.Equal(0, saved.questType[0]);
        Assert.Equal(1, saved.questsCompleted);
    }

    [Fact]
    public void MilestoneMailIsReadAtThePlacedMailboxForItsReward()
    {
        Random.InitState(3);
        Engine.FreeInTown("Mae");
        Engine.Unlock(205);
        Engine.Gift(60, 1);
        Engine.Gift(100, 1);
        // The Mailbox, the cursor moved three cells right and two down.
        Place(2, 5, Engine.Repeat("axis Horizontal 1 3\nwait 12\n", 3) + Engine.Repeat("axis Vertical -1 3\nwait 12\n", 2));
        // Woodcutting experience at level 5, the first milestone; the next morning brings its letter.
        Engine.ContinueChanged(d => d.hobbyEXP[2] = 42);
        Program.Click("EndOfDayNext", null);
        StandIn.Frames(400);
        GameObject mailbox = StandIn.SceneObjects.Single(o => o.name == "Mailbox" && o.GetComponent<BoxCollider2D>() != null);
        Assert.True(mailbox.GetComponent<MailboxScript>().excla.activeSelf);
        int[] before = Engine.Saved().inventory;

        Engine.Walk("W", 1);
        Engine.Walk("D", 1);
        Assert.Same(mailbox, Engine.Faced());
        Engine.Play("button Submit\nwait 30\n");
        Program.Click("SelectUnreadMail", null);
        Assert.Contains("[txtMailDesc] 亲爱的Mae,\n\n做得好，竟然能到达5级伐木技能。给你份礼物！希望你会喜欢。\n\n-Willow", StandIn.Log);
        Program.Click("AcceptMailReward", null);
        Engine.Play("wait 30\n");

        Engine.NoExceptions();
        Assert.False(mailbox.GetComponent<MailboxScript>().excla.activeSelf);
        Assert.False(GameScript.interacting);
        GameData saved = Engine.Saved();
        Assert.Equal(5, saved.hobbyMilestone[2]);
        Assert.True(Enumerable.Range(0, before.Length).Sum(i => saved.inventory[i] - before[i]) > 0);
    }

    [Fact]
    public void LeavingTheTavernThePlayerStandsUnderItsDoor()
    {
        // The Tavern five cells below the player; its door is its third cell. Bubsy's first visit is taken as seen.
        Engine.Build("Td", 160, 0);
        Engine.ContinueChanged(d => d.cutsceneLevel[7] = 1);
        Engine.Walk("D", 3);
        Engine.Walk("W", 1);
        Engine.Play("button Submit\nwait 200\n");
        Assert.Equal(20, GameScript.curHouse);
        Engine.AssertAt(110f, 0.1f);
        // Out through the room's way out, below the door: turned to it, it opens again.
        Engine.Walk("S", 1);
        Engine.Play("wait 100\n");
        Engine.AssertAt(-0.1f, -0.5f);
        Engine.Walk("W", 1);
        Engine.AssertAt(-0.1f, -0.5f);
        Engine.Play("button Submit\nwait 200\n");
        Engine.AssertAt(110f, 0.1f);
        Engine.NoExceptions();
    }
}
