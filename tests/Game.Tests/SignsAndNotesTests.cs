using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The signs, notes and stall keepers whose lines GameScript.Interact tells by their names.</summary>
public class SignsAndNotesTests
{
    /// <summary>In at the door faced, then <paramref name="walk"/> (a "KEY CELLS" step each) to what is read in the room.</summary>
    static void Enter(params string[] walk)
    {
        Engine.Play("button Submit\nwait 200\n");
        Assert.True(GameScript.isIndoor);
        foreach (string step in walk) Engine.Walk(step.Split(' ')[0], int.Parse(step.Split(' ')[1]));
    }

    /// <summary>Out through the room's way out below its door, from <paramref name="cells"/> cells right of it.</summary>
    static void Leave(int cells)
    {
        if (cells != 0) Engine.Walk(cells > 0 ? "A" : "D", System.Math.Abs(cells));
        Engine.Walk("S", 1);
        Engine.Play("wait 100\n");
        Assert.False(GameScript.isIndoor);
    }

    [Fact]
    public void EachSignNoteAndStallKeeperIsRead()
    {
        // A saved town named Elmdale with the Town Square (map cell 510, at (-1.4, -1.5)), the General Shop
        // (cell 924, at (0.0, -0.7)) and the Decor Shop (cell 521, at (-0.3, -1.5)); Deluca's buildings all
        // standing; the first scenes of the General Shop, the Forest Entrance, the Casino and the Card Shop
        // seen; Farmers Day tomorrow and the Mysterious Visitor the day after.
        UnityEngine.Random.InitState(3);
        Engine.FreeInTown("Si");
        Engine.ContinueChanged(d =>
        {
            string[] cells = d.mapObjectString.Split('/');
            cells[510] = "Town Square";
            cells[924] = "General Shop";
            cells[521] = "Decor Shop";
            d.mapObjectString = string.Join("/", cells);
            d.townName = "Elmdale";
            d.structureUpgradeEXP[52] = 27;
            foreach (int c in new[] { 1, 9, 11, 14 }) d.cutsceneLevel[c] = 1;
            int today = GameScript.day + GameScript.week * 7 + GameScript.season * 28;
            d.calendarEvents[today] = 1;
            d.calendarEvents[today + 1] = 2;
        }, seed: 7);
        Engine.NoExceptions();

        // The shops' signs, beside the way in: the General Shop's, then the Decor Shop's.
        Engine.Walk("S", 9);
        Engine.Walk("D", 4);
        Engine.Walk("W", 1);
        Enter("A 2");
        Engine.Read("Shop Sign", "\"欢迎来到Elmdale杂货铺！周二和周四本店会出售各种新商品和家具。\"");
        Leave(-1);
        Engine.Walk("S", 8);
        Engine.Walk("A", 3);
        Engine.Walk("W", 1);
        Enter("D 2");
        Engine.Read("Decor Sign", "\"欢迎来到Elmdale的装饰店！周二和周四本店会出售各种新商品和家具。\"");
        Leave(1);

        // Farmers Day, then the Mysterious Visitor: at the ends of the square's stalls (y -1.1), faced from
        // below; a new day leaves the player where they were.
        Engine.Play("click EndOfDayNext\nwait 800\n");
        Engine.Walk("A", 2);
        Engine.Walk("W", 4);
        Engine.Walk("A", 3);
        Engine.Walk("W", 1);
        Engine.Read("Barrel Veggies", "装满各式各样蔬菜的木桶。");
        Engine.Walk("A", 6);
        Engine.Walk("W", 1);
        Engine.Read("Farmer Sign", "\"农民节快乐！今日购买蔬菜和收割粮食能获得双倍经验。\"");
        Engine.Walk("A", 1);
        Engine.Walk("W", 1);
        Engine.Read("Farmer Sack", "一袋泥土。臭烘烘的。");
        Engine.Play("click EndOfDayNext\nwait 800\n");
        Engine.Walk("D", 1);
        Engine.Walk("W", 1);
        Engine.Read("Mystery Sign", "\"小心树木和矿石里的黑暗物质。全都给我吧！\"");
        Engine.Walk("D", 6);
        Engine.Walk("W", 1);
        Engine.Read("Mysterious Merchant", "神秘商人无视了我的存在，继续发出古怪的噪音。");

        // The Cavern Entrance's dust, west of the cavern's door; the Forest Entrance's water with the mud dog.
        Engine.Trip("Cavern Entrance");
        Engine.Walk("A", 13);
        Engine.Walk("S", 2);
        Engine.Walk("A", 1);
        Engine.Read("Dust Pile", "一堆魔尘。难怪这里叫魔尘洞窟！");
        Engine.Walk("S", 1);
        Engine.Walk("A", 1);
        Engine.Read("Dust Barrel", "装满魔尘的木桶。看来辛勤采矿的还有别人啊！");
        Engine.Trip("Forest Entrance");
        Engine.Walk("S", 1);
        Engine.Walk("A", 6);
        Engine.Read("WaterWithDragon", "泥犬！无尽森林还会有其他什么生物呢…");

        // Deluca: its sign and the Casino Tree in the buildings' row; the notes and the card shop's
        // things in the rooms; the merchants behind their goods.
        Engine.Trip("Deluca");
        Engine.Walk("S", 1);
        Engine.Walk("A", 3);
        Engine.Walk("W", 1);
        Engine.Read("Deluca Sign", "\"欢迎来到港口城市德卢卡！商人们会在双休日出售各种各样的新商品和家具。祝旅途顺利！\"");
        Engine.Walk("A", 6);
        Engine.Walk("W", 1);
        Engine.Read("Casino Tree", "德卢卡的众多海洋植物之一。闻起来有海洋的味道！");
        Engine.Walk("D", 3);
        Engine.Walk("W", 1);
        Enter("A 2");
        Engine.Read("Casino Note", "\"欢迎来到德卢卡赌场。请理智赌博！\"");
        Leave(-1);
        Engine.Walk("A", 11);
        Engine.Walk("W", 1);
        Enter("W 2", "A 2", "W 1");
        Engine.Read("Card Case Large", "展示柜上摆满了琳琅满目的魔兽塔罗牌。看起来酷毙了！");
        Engine.Walk("A", 1);
        Engine.Walk("W", 1);
        Engine.Read("Card Case", "这里有好多魔兽塔罗牌！哇，那张还亮闪闪的呢！");
        Engine.Walk("D", 5);
        Engine.Walk("W", 1);
        Assert.Equal("Card Binder", Engine.Faced().name);
        Engine.Press();
        Assert.Equal("[txtErrorMessage] This content will be implemented in a future update!", StandIn.Log.Last(l => l.StartsWith("[txtErrorMessage]")));
        Assert.False(GameScript.interacting);
        Engine.Walk("D", 1);
        Engine.Walk("W", 1);
        Engine.Read("Gobby Card", "怪客戈哔似乎有点害羞。他可能不想和我说话！");
        Engine.Walk("S", 2);
        Leave(3);
        Engine.Walk("D", 22);
        Engine.Walk("W", 1);
        Enter("A 2");
        Engine.Read("Auction House Note", "\"欢迎来到拍卖行，购买高端家具和商品的好去处！\"");
        Leave(-1);
        Engine.Walk("A", 4);
        Engine.Walk("S", 5);
        Engine.Walk("A", 3);
        Engine.Walk("W", 1);
        Engine.Read("Item Merchant", "道具商人翩翩起舞，希望能吸引来新的顾客。");
        Engine.Walk("D", 6);
        Engine.Walk("W", 1);
        Engine.Read("Furniture Merchant", "家具商人纵情扭动，希望能比过道具商人。");
        Engine.Walk("D", 4);
        Engine.Walk("W", 1);
        Engine.Read("Animal Merchant", "动物商人的电臀前后摇摆—常见的销售策略。");
        Engine.NoExceptions();
    }
}
