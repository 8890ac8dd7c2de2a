/*
 * Builds the body text of a mail message from four integers: a sender id from 1 to 13, a mail type
 * from 1 to 3, and two indices. Type 1 picks a fixed line by the exact milestone value in indexA.
 * Type 2 picks a line by the skill slot in indexI and usually writes indexA into it as a level.
 * Type 3 writes indexA into a sentence about a count of museum donations. Some lines also include
 * the text returned by TownName(). Any combination that has no line of its own ends up as one
 * fixed English fallback, so callers never get an empty string back.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;
using Rewired;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using TMPro;
using UnityEngine.EventSystems;

public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Returns the message for (senderId, type, indexI, indexA) and assigns no field along the way;
    /// TownName() is the only other member it reaches. Which index matters depends on type: type 1
    /// reads only indexA, type 2 chooses by indexI and fills in indexA, and type 3 reads only
    /// indexA. For example, (3, 2, 4, 12) reaches sender 3's slot-4 case and returns that sentence
    /// with 12 written in, while (3, 2, 12, 4) finds no slot 12 and returns the fallback.
    /// </summary>
    private string GetMailDesc(int senderId, int type, int indexI, int indexA)
    {
        // Starts empty so that every path that assigns nothing ends in the fallback check at the
        // bottom. That covers an unknown sender, an unknown type and an unmatched switch value,
        // and the explicit string.Empty cases below depend on the same start value.
        string result = string.Empty;
        // Each sender's block opens with its own if, not an else-if on the previous sender. Each
        // block tests a different senderId, so at most one block ever assigns result. Inside a
        // block the three type tests are chained with else-if, and a type such as 0 or 4 matches
        // none of them.
        if (senderId == 1 && type == 1)
        {
            // Type 1 switches on indexA alone and needs exact values: 5, 10 and so on up to 95,
            // then 99. A value that falls between them, such as 7 or 12, goes to default and
            // leaves result empty, so the caller gets the fallback.
            switch (indexA)
            {
                case 5:
                    // TownName() is called only when this case is chosen. Its text goes between
                    // the two literal parts, and no type 1 line includes indexA itself.
                    result = "你干得真是太棒了，竟然重建了" + TownName() + "。这是我给你的一点小礼！";
                    break;
                case 10:
                    // This line has nothing spliced in and is returned exactly as written.
                    result = "I just want to say that you're such an inspiration to all of the Townsfolk!";
                    break;
                case 15:
                    // The town name opens the sentence here, so the returned text begins with
                    // whatever TownName() gives back.
                    result = TownName() + "发展的很不错。这份礼物应该能给你帮上忙！";
                    break;
                case 20:
                    result = "道顿讲笑话的时候总是没头没脑的。我觉得他是不是也开始失忆了……";
                    break;
                case 25:
                    result = "早上我跟劳拉摘了点水果。我觉得我们很搭。总而言之，给你份礼物！";
                    break;
                case 30:
                    result = "能再见到你真是太好了。我们以前的冒险可有意思了。现在的话，感觉就是一次全新的冒险了！";
                    break;
                case 35:
                    result = "你觉得我能当好厨师么？我一直在努力尝试，但是我烧的东西总是没有你的好吃……";
                    break;
                case 40:
                    result = "我房子里堆了好多纸张和各式各样的蓝图。只是那些还没够格，没办法分享给别人。";
                    break;
                case 45:
                    // The town name sits in the middle of the sentence, between two literals.
                    result = "我最喜欢" + TownName() + "的就是人情味了。所有居民都超好！除了巴布西……";
                    break;
                case 50:
                    result = "呃啊……我的庄稼不长了！我想当擅长自己动手造东西，但是在务农上就无能为力了！";
                    break;
                case 55:
                    result = "我刚想起来跟你一起冒险时的事情了。我们去了一个湖中洗澡，然后……拿上这份礼物！";
                    break;
                case 60:
                    result = "我昨晚做了一个噩梦！我梦到你又消失了，然后我找不到你了。";
                    break;
                case 65:
                    result = "莉莉丝昨天让我试了试她的帽子！她说只要够努力，人人都能当法师！";
                    break;
                case 70:
                    result = "查娜和我比试了一把俯卧撑。她轻轻松松就超过我一大截……";
                    break;
                case 75:
                    result = "你觉得泰里克会脱下自己的盔甲么？整天听着他在镇子里哐当响，真的有点吵啊。";
                    break;
                case 80:
                    result = "我一直有在用黏黏果偷袭道顿！他还以为自己被怪物攻击了呢！";
                    break;
                case 85:
                    // Cases 85, 90, 95 and 99 assign string.Empty, which ends the same way as
                    // default: the final check turns them into the fallback. Giving one of them a
                    // line only means replacing the literal here.
                    result = string.Empty;
                    break;
                case 90:
                    result = string.Empty;
                    break;
                case 95:
                    result = string.Empty;
                    break;
                case 99:
                    result = string.Empty;
                    break;
                // Any milestone value not listed, including 0 and negative values, leaves result
                // unchanged, which means empty.
                default:
                    break;
            }
        }
        else if (senderId == 1 && type == 2)
        {
            // Type 2 switches on indexI as a skill slot numbered 0 to 9, with the skill named in
            // each case's trailing comment. indexA only supplies the number written into the text
            // and plays no part in choosing the case.
            switch (indexI)
            {
                case 0://采集
                    // Not every type 2 line uses indexA. This one and the lines for slots 3 and 6
                    // of this sender read the same at any level.
                    result = "恭喜你获得采集里程碑！再接再厉！";
                    break;
                case 1://采矿
                    // Concatenating an int calls its ToString, so indexA 25 puts the digits 25
                    // between the two literal halves. No padding, grouping or range check is
                    // applied.
                    result = "你已经到了" + indexA + "级采矿么！？你是个专家！给你份礼物。";
                    break;
                case 2://伐木
                    result = "做得好，竟然能到达" + indexA + "级伐木技能。给你份礼物！希望你会喜欢。";
                    break;
                case 3://捕虫
                    result = "像龙蜂这种东西越少越好！恭喜你获得了捕虫里程碑！";
                    break;
                case 4://钓鱼
                    // The level is written into the middle of the sentence, with more text after
                    // it.
                    result = "我听说你已经到达" + indexA + "级钓鱼技能了！做的好！嘿……下次带我一起去钓鱼吧！";
                    break;
                case 5://农务
                    result = "你这农民做的不错！恭喜你到达" + indexA + "级农务技能！";
                    break;
                case 6://烹饪
                    result = "我在酒馆里试了试你的菜。不要跟巴布西说……我觉得我更喜欢你的菜！";
                    break;
                case 7://制造
                    result = "我想要恭喜你获得了" + indexA + "级制造技能！";
                    break;
                case 8://商贾
                    result = "我一直有在集市买你的东西。难以置信你竟然卖的一干二净了！恭喜你到达" + indexA + "级商贾技能！";
                    break;
                case 9://任务
                    // Slot 9 assigns empty for this sender, so a slot-9 mail from sender 1 returns
                    // the fallback text.
                    result = string.Empty;
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 1 && type == 3)
        {
            // Type 3 has no switch. Any indexA, zero and negative values included, is written into
            // the count sentence, and indexI is ignored; with indexA 30 the text reports more than
            // 30 donated items.
            result = "我今天去了趟博物馆。你已经捐赠了超过" + indexA + "件物品!?做的好！";
        }
        // Evaluated even when sender 1 already matched, but it cannot overwrite that result
        // because senderId cannot be both 1 and 2. The same holds for each later sender block.
        if (senderId == 2 && type == 1)
        {
            // Sender 2's milestone switch has lines only for the eight values 5 through 40. Every
            // value from 45 up to 99 is empty.
            switch (indexA)
            {
                case 5:
                    result = "我喜欢黏黏果，但前提是不能是烂的。要是找到烂果子的话，我一般会直接朝薇洛扔过去！要跟我一起试试吗？";
                    break;
                case 10:
                    result = "今天早上我去钓鱼了，但是一条上钩的也没有……我一直把浮标扔到他们头上的啊！";
                    break;
                case 15:
                    result = "你知道索伦最难吃的水果是什么吗？那些难吃的木瓜瓜。这算是什么名字哦？木木木瓜。";
                    break;
                case 20:
                    result = "我想要为因为不小心绊倒而无法击退洞穴软泥的那次冒险道歉。每一天我都在后悔……";
                    break;
                case 25:
                    result = "这不公平！我跟杜德利去比赛钓鱼，然后……他抓了不止20条！而我就只抓到了一片睡莲叶！";
                    break;
                case 30:
                    result = "昨天我本来在骑着气球，然后突然就出问题了……正好在半空中啊。都快要被吓死了！！！";
                    break;
                case 35:
                    result = "总有一天我要成为全索伦最强大的捕虫英雄。你觉得有这可能性吗？";
                    break;
                case 40:
                    result = "那个叫劳拉的女孩子看上去很不错，只是……一跟她说话，她就猛盯起书或者笔记本！你觉得我是个无聊的人么？";
                    break;
                case 45:
                    // From here down to 99 every case for this sender assigns empty, so these
                    // milestones return the fallback.
                    result = string.Empty;
                    break;
                case 50:
                    result = string.Empty;
                    break;
                case 55:
                    result = string.Empty;
                    break;
                case 60:
                    result = string.Empty;
                    break;
                case 65:
                    result = string.Empty;
                    break;
                case 70:
                    result = string.Empty;
                    break;
                case 75:
                    result = string.Empty;
                    break;
                case 80:
                    result = string.Empty;
                    break;
                case 85:
                    result = string.Empty;
                    break;
                case 90:
                    result = string.Empty;
                    break;
                case 95:
                    result = string.Empty;
                    break;
                case 99:
                    result = string.Empty;
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 2 && type == 2)
        {
            // For sender 2, slots 0 to 8 all have lines and only slot 9 is empty.
            switch (indexI)
            {
                case 0://采集
                    result = "恭喜你获得" + indexA + "级采集技能！草可有点多啊！";
                    break;
                case 1://采矿
                    result = "做得好，恭喜你获得了" + indexA + "级采矿技能。每次挥起镐子的时候我都会搞坏什么东西……";
                    break;
                case 2://伐木
                    result = "I've been trying to catch up to you... Are you seriously level " + indexA + "级伐木技能了吗！？";
                    break;
                case 3://捕虫
                    result = "龟龟……你已经获得" + indexA + "级捕虫技能了吗？那我现在估计有你两倍那么高了。无论如何，还是恭喜了！";
                    break;
                case 4://钓鱼
                    result = "做得好，恭喜你获得了" + indexA + "级钓鱼技能。我在练习姿势，好抛线抛的更远！";
                    break;
                case 5://农务
                    result = "你已经获得" + indexA + "级农务技能了！？恭喜！！！";
                    break;
                case 6://烹饪
                    // This line and the slot-7 line below do not include indexA, so the level
                    // reached does not appear in the text.
                    result = "我想恭喜你的厨艺。你的菜肴都是一等一的美味！";
                    break;
                case 7://制造
                    result = "只是想告诉你，我造出了自己的第一块木板。你造了多少块了？";
                    break;
                case 8://商贾
                    // indexA goes between the two literals as the level number.
                    result = "恭喜你获得" + indexA + "级商贾技能。你知道买你黏黏果的是我吧?";
                    break;
                case 9://任务
                    result = string.Empty;
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 2 && type == 3)
        {
            // The town name comes first, then indexA is appended as the count. A call with indexA
            // 50 produces the town name, the museum sentence and 50, in that order.
            result = TownName() + "的博物馆看上去很棒！我注意到你已经添加了超过" + indexA + "件道具。做的好！";
        }
        if (senderId == 3 && type == 1)
        {

            // Sender 3 has milestone lines for the nine values 5 through 45; 50 through 99 are
            // empty.
            switch (indexA)
            {
                case 5:
                    // The only town-name reference in sender 3's milestone lines, placed
                    // mid-sentence.
                    result = "我很喜欢现在这个安乐窝，也很喜欢" + TownName() + "。谢谢你让我搬到这里来。";
                    break;
                case 10:
                    result = "那些戈哔真的很可爱。有天早上有一只过来给了我条鱼。真是个好人。";
                    break;
                case 15:
                    result = "道顿今天早上帮我清理了一下。他打碎了我五件鼓动。那男孩子真的是毛手毛脚！";
                    break;
                case 20:
                    result = "我刚在想你一眨眼就长大了。务必让每一天都过的充实完整。";
                    break;
                case 25:
                    result = "薇洛一直在给我烤饼干。太好吃了，但是我要吃出毛病了！";
                    break;
                case 30:
                    result = "总有一天我要抓一条那种少见的宝石鱼。很少见的。你有见过么？";
                    break;
                case 35:
                    result = "每天早上我都会在小森林附近散步锻炼。我希望你也有锻炼，健康最重要。";
                    break;
                case 40:
                    result = "晚上最好按时睡觉！如果白天打不起精神可就不好了。";
                    break;
                case 45:
                    result = "我一直想要在集市卖掉点古董。有时候戈哔会买一个来吃。";
                    break;
                case 50:
                    // Empty from 50 onward, which ends in the fallback.
                    result = string.Empty;
                    break;
                case 55:
                    result = string.Empty;
                    break;
                case 60:
                    result = string.Empty;
                    break;
                case 65:
                    result = string.Empty;
                    break;
                case 70:
                    result = string.Empty;
                    break;
                case 75:
                    result = string.Empty;
                    break;
                case 80:
                    result = string.Empty;
                    break;
                case 85:
                    result = string.Empty;
                    break;
                case 90:
                    result = string.Empty;
                    break;
                case 95:
                    result = string.Empty;
                    break;
                case 99:
                    result = string.Empty;
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 3 && type == 2)
        {
            // Sender 3 has lines for slots 0 to 8, and every one includes indexA; slot 9 is empty.
            switch (indexI)
            {
                case 0://采集
                    result = "恭喜你获得了" + indexA + "级采集技能。我的背已经不行了，所以有时候会出点状况。";
                    break;
                // Slot 1 has no trailing comment here, but the numbering is the same as in the
                // other senders' slot switches.
                case 1:
                    result = "恭喜你获得了" + indexA + "级采矿技能。只要持之以恒就可以。";
                    break;
                case 2://伐木
                    result = "我听说你已经获得了" + indexA + "级伐木技能。你的手脚真快啊。";
                    break;
                case 3://捕虫
                    result = "这些烦人的虫子在索伦的英雄面前根本不值一提。恭喜你获得了" + indexA + "级捕虫技能。";
                    break;
                case 4://钓鱼
                    result = "你最近很热衷钓鱼啊。恭喜你获得了" + indexA + "级技能。下次跟我这老头一起去钓鱼吧！";
                    break;
                case 5://农务
                    result = "你这种田手艺也不错啊。恭喜你获得" + indexA + "级农务技能！是不是很悠闲？";
                    break;
                case 6://烹饪
                    result = "我是蛮喜欢你在酒馆烧的菜的。恭喜你获得" + indexA + "级烹饪技能。";
                    break;
                case 7://制造
                    // Here indexA is appended near the end of the sentence, just before the
                    // closing exclamation mark, rather than in front of a level word.
                    result = "多亏有了你，镇子每天都在进步。我看出来你的制造技能已经达到巅峰了啊" + indexA + "!";
                    break;
                case 8://贸易
                    result = "这些戈哔还真喜欢吃草啊？恭喜你获得" + indexA + "级商贾技能。";
                    break;
                case 9://任务
                    result = string.Empty;
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 3 && type == 3)
        {
            // Count line for sender 3; indexA is written in whatever its value, and indexI has no
            // effect.
            result = "你的博物馆真的绘声绘色。恭喜，你已经捐赠了呃超过" + indexA + "件道具。";
        }
        if (senderId == 4 && type == 1)
        {

            // Sender 4 has only six milestone lines, for 5 through 30; every value from 35 to 99
            // returns the fallback.
            switch (indexA)
            {
                case 5:
                    result = "我已经等不及让博物馆变得更好了。你是我的英雄！";
                    break;
                case 10:
                    result = "薇洛和我昨天摘了带你黏黏果。果子里面有条虫爬到了我的手上！";
                    break;
                case 15:
                    result = "金铃是我最喜欢的水果了。如果你想要给我礼物，就送那个！";
                    break;
                case 20:
                    result = "有时候想到我过去的研究全不见了就有点难过……但是我会想到还有新的博物馆，而且跟你一起工作也是妙趣横生！再次感谢你的帮助！";
                    break;
                case 25:
                    result = "我等不及看见我们的博物馆收纳所有物品的那天了！真高兴我们能够一起合作。";
                    break;
                case 30:
                    result = "该怎么样礼貌的拒绝别人的笑话呢？道顿是很不错啦，只是……他老是给我讲点一点都不好笑的笑话！";
                    break;
                case 35:
                    // Every milestone from here to 99 assigns empty for sender 4.
                    result = string.Empty;
                    break;
                case 40:
                    result = string.Empty;
                    break;
                case 45:
                    result = string.Empty;
                    break;
                case 50:
                    result = string.Empty;
                    break;
                case 55:
                    result = string.Empty;
                    break;
                case 60:
                    result = string.Empty;
                    break;
                case 65:
                    result = string.Empty;
                    break;
                case 70:
                    result = string.Empty;
                    break;
                case 75:
                    result = string.Empty;
                    break;
                case 80:
                    result = string.Empty;
                    break;
                case 85:
                    result = string.Empty;
                    break;
                case 90:
                    result = string.Empty;
                    break;
                case 95:
                    result = string.Empty;
                    break;
                case 99:
                    result = string.Empty;
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 4 && type == 2)
        {
            // Sender 4's slot switch has lines for 0 to 8 that all include indexA; slot 9 is
            // empty.
            switch (indexI)
            {
                case 0://采集
                    result = "恭喜你获得了" + indexA + "级采集技能！记得将找到的物品捐赠给博物馆。";
                    break;
                case 1:
                    result = "祝贺你获得了" + indexA + "级采矿技能！采那么多矿石是要做什么？";
                    break;
                case 2://伐木
                    result = "哇哦，" + indexA + "级伐木技能！恭喜。还有，我们要多一起转转！";
                    break;
                case 3://捕虫
                    result = "虫子不要停！我们的博物馆要把所有昆虫都囊括。恭喜你获得" + indexA + "级捕虫技能！";
                    break;
                case 4://钓鱼
                    result = "等级" + indexA + "级钓鱼技能？做的好！你有碰到过什么稀有鱼么？我想要进一步研究罕见的胸肌鱼。";
                    break;
                case 5://农务
                    result = "恭喜你获得" + indexA + "级农务技能！我觉得博物馆总有一天能够收集到所有作物。";
                    break;
                case 6://烹饪
                    result = "我每天晚上都在酒馆吃饭！你的菜肴真是太美味了。恭喜你到达" + indexA + "烹饪技能！";
                    break;
                case 7://制造
                    // Both values appear in this line: indexA comes first as the level, then the
                    // TownName() text follows the next literal.
                    result = "哇哦，" + indexA + "级制造技能！" + TownName() + "你的辛勤劳作总算有成果了。";
                    break;
                case 8://商贾
                    result = "看来你已经获得了" + indexA + "级商贾技能。那些戈哔有给过你稀有物品吗！？";
                    break;
                case 9://任务
                    result = string.Empty;
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 4 && type == 3)
        {
            // The same wording is used for the count lines of senders 10, 11, 12 and 13, so
            // changing one does not change the others.
            result = "我今天去了趟博物馆。你已经捐赠了" + indexA + "件物品吗！？做的好！";
        }
        if (senderId == 5 && type == 1)
        {
            // Sender 5 has only two milestone lines, for 5 and 10. Every other listed value, 15
            // through 99, returns the fallback.
            switch (indexA)
            {
                case 5:
                    // The town name is followed by a plain ASCII period instead of the full-width
                    // punctuation used elsewhere.
                    result = "嗯……我已经开始喜欢上" + TownName() + ".";
                    break;
                case 10:
                    result = "酒馆里面情况如何了？如果需要什么烹饪上面的提示的话就告诉我。";
                    break;
                case 15:
                    // Empty from 15 onward, so sender 5's type 1 mail mostly ends in the fallback.
                    result = string.Empty;
                    break;
                case 20:
                    result = string.Empty;
                    break;
                case 25:
                    result = string.Empty;
                    break;
                case 30:
                    result = string.Empty;
                    break;
                case 35:
                    result = string.Empty;
                    break;
                case 40:
                    result = string.Empty;
                    break;
                case 45:
                    result = string.Empty;
                    break;
                case 50:
                    result = string.Empty;
                    break;
                case 55:
                    result = string.Empty;
                    break;
                case 60:
                    result = string.Empty;
                    break;
                case 65:
                    result = string.Empty;
                    break;
                case 70:
                    result = string.Empty;
                    break;
                case 75:
                    result = string.Empty;
                    break;
                case 80:
                    result = string.Empty;
                    break;
                case 85:
                    result = string.Empty;
                    break;
                case 90:
                    result = string.Empty;
                    break;
                case 95:
                    result = string.Empty;
                    break;
                case 99:
                    result = string.Empty;
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 5 && type == 2)
        {
            // Sender 5's slot switch covers 0 to 8, and slot 9 is empty.
            switch (indexI)
            {
                case 0://采集
                    result = "哼，我猜现在应该恭喜你获得" + indexA + "级采集技能。做得好。";
                    break;
                case 1://采矿
                    result = "我自己是不怎么喜欢采矿了。我是受不了会让羽毛弄脏的活。说到这个，恭喜你获得" + indexA + "级采矿技能。";
                    break;
                case 2://伐木
                    result = "你现在是个职业伐木工了吗？能获得" + indexA + "级是相当了不起了。";
                    break;
                case 3://捕虫
                    result = "谢谢你弄掉了那些烦人的蜜蜂。恭喜你到达" + indexA + "级捕虫技能。";
                    break;
                case 4://钓鱼
                    result = "恭喜你获得" + indexA + "级钓鱼技能。对于酒馆来说，原料越多，菜色就越好。";
                    break;
                case 5://农务
                    result = "恭喜你获得" + indexA + "级农务技能。我有可能也要试着自己种庄稼……";
                    break;
                case 6://烹饪
                    result = "我看出来了，你是想要赶超我的等级。" + indexA + "烹饪技能吗？太可爱了。";
                    break;
                case 7://制造
                    // This slot-7 line includes the town name and never uses indexA, so it reads
                    // the same at any level.
                    result = "继续" + TownName() + "锻炼你的制造技能吧。希望自己的房子能值很多露珠。";
                    break;
                case 8://商贾
                    result = "你现在肯定赚得盆满钵满了吧？听说你已经获得" + indexA + "级贸易技能。真是太厉害了。";
                    break;
                case 9://任务
                    result = string.Empty;
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 5 && type == 3)
        {
            // Count line for sender 5, with indexA written in as the number of items.
            result = "你的博物馆真的很有意思。我数数已经有" + indexA + "件道具。相当厉害。";
        }
        if (senderId == 6 && type == 1)
        {
            // Every listed milestone for sender 6 assigns empty, so any type 1 mail from this
            // sender, whatever indexA is, returns the fallback.
            switch (indexA)
            {
                case 5:
                    result = string.Empty;
                    break;
                case 10:
                    result = string.Empty;
                    break;
                case 15:
                    result = string.Empty;
                    break;
                case 20:
                    result = string.Empty;
                    break;
                case 25:
                    result = string.Empty;
                    break;
                case 30:
                    result = string.Empty;
                    break;
                case 35:
                    result = string.Empty;
                    break;
                case 40:
                    result = string.Empty;
                    break;
                case 45:
                    result = string.Empty;
                    break;
                case 50:
                    result = string.Empty;
                    break;
                case 55:
                    result = string.Empty;
                    break;
                case 60:
                    result = string.Empty;
                    break;
                case 65:
                    result = string.Empty;
                    break;
                case 70:
                    result = string.Empty;
                    break;
                case 75:
                    result = string.Empty;
                    break;
                case 80:
                    result = string.Empty;
                    break;
                case 85:
                    result = string.Empty;
                    break;
                case 90:
                    result = string.Empty;
                    break;
                case 95:
                    result = string.Empty;
                    break;
                case 99:
                    result = string.Empty;
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 6 && type == 2)
        {
            // Sender 6's slot lines for 0 to 8 all include indexA as the level; slot 9 is empty.
            switch (indexI)
            {
                case 0://采集
                    result = "哇哦，" + indexA + "级采集！？厉害了！我有份贺礼！";
                    break;
                case 1://采矿
                    result = "慢点，伙计！我才是这里的专业矿工啊。说真的，恭喜你获得" + indexA + "级采矿技能！";
                    break;
                case 2://伐木
                    result = "你使起斧子来跟十字镐一样顺手。恭喜你获得" + indexA + "级伐木技能！";
                    break;
                case 3://捕虫
                    result = "能弄掉镇子里的那些虫子真是太好了。恭喜你获得" + indexA + "级捕虫技能！";
                    break;
                case 4://钓鱼
                    result = "等级" + indexA + "级钓鱼么？也许今晚你能用这东西给我烧上一份好菜！请保持这样的上佳表现，";
                    break;
                case 5://农务
                    result = "恭喜你获得了" + indexA + "级农务技能。厉害了！";
                    break;
                case 6://烹饪
                    result = "酒馆里的所有人都对你的佳肴赞不绝口。祝贺你到达等级" + indexA + "烹饪技能！";
                    break;
                case 7://制造
                    result = "你可是个大忙人，我听说你刚获得了" + indexA + "级制造技能呢。厉害了！";
                    break;
                case 8://商贾
                    result = "再接再厉，赶紧弄点露珠来！能达到" + indexA + "级商贾技能真是让人刮目相看！";
                    break;
                case 9://任务
                    result = string.Empty;
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 6 && type == 3)
        {
            // The count appears mid-sentence with more words after it.
            result = "我今天去了趟博物馆。你已经捐赠了" + indexA + "件物品这么多！？厉害了！";
        }
        if (senderId == 7 && type == 1)
        {

            // Sender 7 has milestone lines for the nine values 5 through 45; 50 through 99 are
            // empty.
            switch (indexA)
            {
                case 5:
                    // The town name appears after the opening words of the sentence.
                    result = "感谢你愿意让我入住" + TownName() + "。总算能有人相信我了！";
                    break;
                case 10:
                    result = "我成功了！今天我用了火球术，而且房子也没炸飞！我觉得明天就可以尝试大火球术了。";
                    break;
                case 15:
                    result = "昨天劳拉带我参观了你的博物馆。我得说那地方看上去相当不错！";
                    break;
                case 20:
                    result = "我有点内疚……昨天道顿问我能不能教他放火球术，但是我不小心把他头发点着了。";
                    break;
                case 25:
                    result = "艾许和巴布西早上帮我搬了一部分药水。不知道为什么，他们对我真的很好！";
                    break;
                case 30:
                    result = "杜德利昨天帮我抓到了第一条鱼。虽然不大，但是对我来说可是不小的成就了！";
                    break;
                case 35:
                    result = "我昨晚学到了一个新法术。“陨石”！我今天能试一试么?";
                    break;
                case 40:
                    result = "哇哦，那个叫查娜的女孩子真的好厉害。她说魔法对她没有任何效果，所以我就对她用了闪电球！她就直接把法术打飞了！";
                    break;
                case 45:
                    result = "我觉得我今天要试试熔炼点矿石了。我应该能用火焰魔法帮助加快点进度。";
                    break;
                case 50:
                    // Every milestone from here to 99 assigns empty for sender 7.
                    result = string.Empty;
                    break;
                case 55:
                    result = string.Empty;
                    break;
                case 60:
                    result = string.Empty;
                    break;
                case 65:
                    result = string.Empty;
                    break;
                case 70:
                    result = string.Empty;
                    break;
                case 75:
                    result = string.Empty;
                    break;
                case 80:
                    result = string.Empty;
                    break;
                case 85:
                    result = string.Empty;
                    break;
                case 90:
                    result = string.Empty;
                    break;
                case 95:
                    result = string.Empty;
                    break;
                case 99:
                    result = string.Empty;
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 7 && type == 2)
        {
            // Sender 7's slot switch covers 0 to 8, and slot 9 is empty.
            switch (indexI)
            {
                case 0://采集
                    // Slot 0 for this sender does not include indexA, so every level gives the
                    // same text.
                    result = "我听说你在收集各种各样的东西！话说，你要不要把东西全给我，让我去做点新药水啊！？";
                    break;
                case 1:
                    result = "祝贺你到达等级" + indexA + "级采矿技能！再接再厉！";
                    break;
                case 2://伐木
                    result = "听说你已经获得了" + indexA + "级伐木技能。再接再厉！";
                    break;
                case 3://捕虫
                    result = "祝贺你获得了" + indexA + "级捕虫技能。你应该过来跟我一起做点药水。记得把虫子带过来！";
                    break;
                case 4://钓鱼
                    result = "哇哦哦！！！你已经获得" + indexA + "级钓鱼技能了！真希望能像你一样多才多艺！";
                    break;
                case 5://农务
                    result = "祝贺你获得了" + indexA + "级农务技能！我要种点曼陀罗草。希望是我吃他们，而不是被他们吃……";
                    break;
                case 6://烹饪
                    result = "哇哦，你已经获得" + indexA + "级烹饪技能了么！？太好了！给我弄点吃的吧！";
                    break;
                case 7://制造
                    result = "看来你正在忙着鼓捣" + indexA + "级制造技能呢。做的好！我们这些居民们都很感激你的努力。";
                    break;
                case 8://商贾
                    result = "你获得了" + indexA + "级商贾技能！话说……你现在是不是富得流油了?";
                    break;
                case 9://任务
                    result = string.Empty;
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 7 && type == 3)
        {
            // Count line for sender 7; indexA is written in directly, with no lower or upper
            // bound.
            result = "我只想说，博物馆看上去相当不错。看来你已经捐赠了超过" + indexA + "件物品了！";
        }
        if (senderId == 8 && type == 1)
        {

            // Sender 8 has milestone lines for 5 through 45. Four of them, at 5, 20, 35 and 40,
            // call TownName().
            switch (indexA)
            {
                case 5:
                    result = "感谢你愿意让我留在" + TownName() + "...谢谢你。";
                    break;
                case 10:
                    result = "那个叫道顿的家伙说是要测试自己的力量，所以叫我用尽全力去揍他。我饶了他一命。";
                    break;
                case 15:
                    result = "薇洛和劳拉对我很好。我们昨天出去野餐了，还分享了大家最喜欢的食物。但是我觉得他们不喜欢我的沙虫沙拉。";
                    break;
                case 20:
                    result = "我感觉我属于" + TownName() + "。这里的所有人都那么好……尤其是你！太谢谢你了！";
                    break;
                case 25:
                    result = "总有一天我要回部落去，向他们证明我并不软弱。半兽人的人生真的很艰辛。小时候我就一直没有朋友们那样强。";
                    break;
                case 30:
                    result = "那个巴布西一直在盯着我看。我该去找他谈谈么？他是不喜欢我么?";
                    break;
                case 35:
                    // The town name comes near the end here, followed by an ASCII period.
                    result = "我感觉我吃太多了。昨晚道顿和艾许向我挑战食量，我觉得我有可能粉碎了他们当大胃王的梦想，最起码是在" + TownName() + ".";
                    break;
                case 40:
                    result = "我喜欢" + TownName() + "。昨天我跟泰里克过了几手，打的很开心。但是他之后求饶了。";
                    break;
                case 45:
                    result = "你有试过薇洛的饼干了吗?我这辈子吃过最美味的点心了。";
                    break;
                case 50:
                    // Every milestone from here to 99 assigns empty for sender 8.
                    result = string.Empty;
                    break;
                case 55:
                    result = string.Empty;
                    break;
                case 60:
                    result = string.Empty;
                    break;
                case 65:
                    result = string.Empty;
                    break;
                case 70:
                    result = string.Empty;
                    break;
                case 75:
                    result = string.Empty;
                    break;
                case 80:
                    result = string.Empty;
                    break;
                case 85:
                    result = string.Empty;
                    break;
                case 90:
                    result = string.Empty;
                    break;
                case 95:
                    result = string.Empty;
                    break;
                case 99:
                    result = string.Empty;
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 8 && type == 2)
        {
            // Sender 8's slot lines for 0 to 8 all include indexA; slot 9 is empty.
            switch (indexI)
            {
                case 0://采集
                    result = "恭喜你获得了" + indexA + "级采集技能。出于娱乐的目的，我的部落会收集死掉的动物然后把它们做成珠宝。";
                    break;
                case 1:
                    result = "听说你已经获得了" + indexA + "级采矿技能。如果碰到了硬矿就来找我，我可以轻松用自己的拳头打碎它们。";
                    break;
                case 2://伐木
                    result = "恭喜你到达" + indexA + "级伐木技能。我想再次感谢你给了我一个温暖的家。";
                    break;
                case 3://捕虫
                    result = "那么，今晚去我那吃晚饭？我听说你已经获得" + indexA + "级捕虫技能。兽人们真的很喜欢吃昆虫。";
                    break;
                case 4://钓鱼
                    result = "我不钓鱼是因为太看耐心了。恭喜你获得" + indexA + "级的钓鱼技能。";
                    break;
                case 5://农务
                    result = "你已经获得" + indexA + "级农务技能。这是一项壮举，你应该为之自豪。对于我们兽人来说，骄傲是很重要的。";
                    break;
                case 6://烹饪
                    result = "我得说，以前我有在酒馆一次性吃过三份东西。恭喜你获得" + indexA + "级烹饪技能。";
                    break;
                case 7://制造
                    result = "我一直喜欢善于建造之人。我觉得能够获得" + indexA + "级制造技能是不小的成就。";
                    break;
                case 8://商贾
                    result = "祝贺你获得了" + indexA + "级商贾技能。我一直在尝试售卖各类骨制与黏土工艺品，但是没人愿意买。";
                    break;
                case 9://任务
                    result = string.Empty;
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 8 && type == 3)
        {
            // indexA is spliced into the middle of a descriptive phrase, and no count word follows
            // it, so with 40 the digits appear inside the sentence as they are.
            result = "你的博物馆非常不错。我昨晚逛了一圈，里面的物件都太" + indexA + "叹为观止了！";
        }
        if (senderId == 9 && type == 1)
        {
            // Sender 9 has milestone lines for the seven values 5 through 35; 40 through 99 are
            // empty.
            switch (indexA)
            {
                case 5:
                    // The town name goes in the middle of the first sentence.
                    result = "为了适应新生活，我已经做了调整，就为了" + TownName() + "。我期望能够自豪的成为这里的一名骑士！或者是别的什么身份！";
                    break;
                case 10:
                    result = "昨天我用剑砍倒了10颗树。我本来想要借此取悦劳拉女士，但是她连看都没看！她就一直边说“真不错。”，眼睛却没有离开过她的书！";
                    break;
                case 15:
                    result = "你觉得我有魅力么？道顿爵士与艾许爵士和我在比赛谁能逗笑巴布西。我们都无功而返，我本来以为我能行。";
                    break;
                case 20:
                    result = "除了查娜女士与莉莉丝女士之外，我已经打败了这里的所有人。说实话，她们两位让我吓得不清。";
                    break;
                case 25:
                    result = "你觉得我的盔甲需要打理了吗？也许我已经没有以前那样闪耀了。也许我该去理个发了。劳拉女士还是没有注意到我。";
                    break;
                case 30:
                    result = "巴布西爵士真是难以上手。虽然我再三努力，他还是没有被我的笑话打动。道顿爵士一定跟我有同样的感受。";
                    break;
                case 35:
                    result = "你错过了！黑暗巫师的怪物们昨晚回来了！多亏我随身带了剑，我帮你们清理干净了都。我不允许怪物们伤害我的朋友们！";
                    break;
                case 40:
                    result = string.Empty;
                    break;
                case 45:
                    result = string.Empty;
                    break;
                case 50:
                    result = string.Empty;
                    break;
                case 55:
                    result = string.Empty;
                    break;
                case 60:
                    result = string.Empty;
                    break;
                case 65:
                    result = string.Empty;
                    break;
                case 70:
                    result = string.Empty;
                    break;
                case 75:
                    result = string.Empty;
                    break;
                case 80:
                    result = string.Empty;
                    break;
                case 85:
                    result = string.Empty;
                    break;
                case 90:
                    result = string.Empty;
                    break;
                case 95:
                    result = string.Empty;
                    break;
                case 99:
                    result = string.Empty;
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 9 && type == 2)
        {
            // Sender 9 uses one template for all ten slots, and only the activity word between
            // indexA and the shared ending changes from case to case.
            switch (indexI)
            {
                case 0://采集
                    result = "真是太棒了！" + indexA + "级采集技能真的是壮举！恭喜。";
                    break;
                case 1:
                    result = "真是太棒了！" + indexA + "级采矿技能真的是壮举！恭喜。";
                    break;
                case 2:
                    result = "真是太棒了！" + indexA + "级伐木技能真的是壮举！恭喜。";
                    break;
                case 3:
                    result = "真是太棒了！" + indexA + "级捕虫技能真的是壮举！恭喜。";
                    break;
                case 4:
                    result = "真是太棒了！" + indexA + "级钓鱼技能真的是壮举！恭喜。";
                    break;
                case 5:
                    result = "真是太棒了！" + indexA + "级农务技能真的是壮举！恭喜。";
                    break;
                case 6:
                    result = "真是太棒了！" + indexA + "级烹饪技能真的是壮举！恭喜。";
                    break;
                case 7:
                    result = "真是太棒了！" + indexA + "级制造技能真的是壮举！恭喜。";
                    break;
                case 8:
                    result = "真是太棒了！" + indexA + "级商贾技能真的是壮举！恭喜。";
                    break;
                case 9:
                    // Unlike senders 1 to 8, slot 9 has a line here, so a slot-9 mail from sender
                    // 9 does not return the fallback.
                    result = "真是太棒了！" + indexA + "级魔兽塔罗牌技能真的是壮举！恭喜。";
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 9 && type == 3)
        {
            // indexA follows the opening sentence directly as the donation count.
            result = "你的博物馆是全索伦最宏伟的建筑。" + indexA + "件物品捐赠真的是不得了的壮举！";
        }
        if (senderId == 10 && type == 1)
        {

            // Sender 10 has milestone lines for the eight values 5 through 40; 45 through 99 are
            // empty.
            switch (indexA)
            {
                case 5:
                    // The town name appears inside the first sentence.
                    result = "我很荣幸宣布我的门店将建立在" + TownName() + "。再次感谢你给我实现梦想的机会！";
                    break;
                case 10:
                    result = "装饰店的生意如鱼得水！看来居民们都真的很喜欢我的射击！";
                    break;
                case 15:
                    result = "莉莉丝之前有给我看过她的魔杖和魔导服。我有点想要尝试魔法风格的装饰了！";
                    break;
                case 20:
                    result = "哇哦，那个叫查娜的女孩人好好。她帮我免费运了好多装饰！你知道我能怎么报答她吗？";
                    break;
                case 25:
                    result = "昨晚我看着薇洛与道顿在辩论谁才是与你冒险时的怪物杀手。真希望你能回忆起细节，然后让他们收手！";
                    break;
                case 30:
                    result = "杜德利太好心了。今天早上他给我带了新鲜活鱼与蔬菜！他说自己很喜欢从我的店里买的装饰。";
                    break;
                case 35:
                    result = "你知道吗，巴布西和马克西米兰在组建一个秘密诗歌俱乐部诶！？嗯……我也想加入！";
                    break;
                case 40:
                    result = "拜托你了，告诉道顿不要在给我讲没头没脑的笑话了……";
                    break;
                case 45:
                    result = string.Empty;
                    break;
                case 50:
                    result = string.Empty;
                    break;
                case 55:
                    result = string.Empty;
                    break;
                case 60:
                    result = string.Empty;
                    break;
                case 65:
                    result = string.Empty;
                    break;
                case 70:
                    result = string.Empty;
                    break;
                case 75:
                    result = string.Empty;
                    break;
                case 80:
                    result = string.Empty;
                    break;
                case 85:
                    result = string.Empty;
                    break;
                case 90:
                    result = string.Empty;
                    break;
                case 95:
                    result = string.Empty;
                    break;
                case 99:
                    result = string.Empty;
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 10 && type == 2)
        {
            // Sender 10 also uses one template for all ten slots, 0 through 9, each with indexA as
            // the level and the same closing phrase.
            switch (indexI)
            {
                case 0://采集
                    result = "万岁！你已经到了" + indexA + "级采集技能！请保持这样的上佳表现，";
                    break;
                case 1:
                    result = "万岁！你已经到了" + indexA + "级采矿技能！请保持这样的上佳表现，";
                    break;
                case 2://伐木
                    result = "万岁！你已经到了" + indexA + "级伐木技能！请保持这样的上佳表现，";
                    break;
                case 3://捕虫
                    result = "万岁！你已经到了" + indexA + "级捕虫技能！请保持这样的上佳表现，";
                    break;
                case 4://钓鱼
                    result = "万岁！你已经到了" + indexA + "级钓鱼技能了！请保持这样的上佳表现，";
                    break;
                case 5://农务
                    result = "万岁！你已经到了" + indexA + "级农务技能！请保持这样的上佳表现，";
                    break;
                case 6://烹饪
                    // The slot-6 line has slightly different literal text around indexA from the
                    // other slots of this template.
                    result = "万岁！你已经到了" + indexA + "烹饪技能！请保持这样的上佳表现，";
                    break;
                case 7://制造
                    result = "万岁！你已经到了" + indexA + "级制造技能！请保持这样的上佳表现，";
                    break;
                case 8://商贾
                    result = "万岁！你已经到了" + indexA + "级商贾技能！请保持这样的上佳表现，";
                    break;
                case 9://任务
                    // Slot 9 has a line for sender 10 as well, using the same template as the
                    // other slots.
                    result = "万岁！你已经到了" + indexA + "级魔兽塔罗牌！请保持这样的上佳表现，";
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 10 && type == 3)
        {
            // This is the shared count wording that senders 4, 11, 12 and 13 also use.
            result = "我今天去了趟博物馆。你已经捐赠了" + indexA + "件物品吗！？做的好！";
        }
        if (senderId == 11 && type == 1)
        {
            // Sender 11 has milestone lines for the seven values 5 through 35; 40 through 99 are
            // empty.
            switch (indexA)
            {
                case 5:
                    // The town name opens this sentence.
                    result = TownName() + "真是名至实归。你在这里创造的是独一无二的存在。";
                    break;
                case 10:
                    result = "昨天钓鱼的时候，我的几张魔兽塔罗牌不小心掉进水里了！我怎么会真笨手笨脚的！";
                    break;
                case 15:
                    result = "你知道吗，巴布西也有写诗哦？他看上去是个不错的人。我很喜欢他的紫色围巾。";
                    break;
                case 20:
                    result = "昨天我看见查娜同时举起了泰里克与道顿。那个女孩的力气可不得了。我是不会去故意惹毛她的！";
                    break;
                case 25:
                    result = "嘿，你觉得谁有最漂亮的眉毛？我，艾许还是巴布西？我们昨天为此吵个不停。";
                    break;
                case 30:
                    result = "所以那个，你有找到自己喜欢的人了吗？爱的人？我还在寻找爱情。";
                    break;
                case 35:
                    result = "魔兽塔罗牌和写诗是我最大的两个爱好。但是我得承认，烹饪真的很有意思。";
                    break;
                case 40:
                    result = string.Empty;
                    break;
                case 45:
                    result = string.Empty;
                    break;
                case 50:
                    result = string.Empty;
                    break;
                case 55:
                    result = string.Empty;
                    break;
                case 60:
                    result = string.Empty;
                    break;
                case 65:
                    result = string.Empty;
                    break;
                case 70:
                    result = string.Empty;
                    break;
                case 75:
                    result = string.Empty;
                    break;
                case 80:
                    result = string.Empty;
                    break;
                case 85:
                    result = string.Empty;
                    break;
                case 90:
                    result = string.Empty;
                    break;
                case 95:
                    result = string.Empty;
                    break;
                case 99:
                    result = string.Empty;
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 11 && type == 2)
        {
            // Sender 11 uses one template for slots 0 to 9, each with indexA as the level and the
            // same two closing sentences.
            switch (indexI)
            {
                case 0://采集
                    result = "听说你已经获得了" + indexA + "级采集技能。给你份礼物。做的不错。";
                    break;
                case 1:
                    result = "听说你已经获得了" + indexA + "级采矿技能。给你份礼物。做的不错。";
                    break;
                case 2://伐木
                    result = "听说你已经获得了" + indexA + "级伐木技能。给你份礼物。做的不错。";
                    break;
                case 3://捕虫
                    result = "听说你已经获得了" + indexA + "级捕虫技能。给你份礼物。做的不错。";
                    break;
                case 4://钓鱼
                    result = "听说你已经获得了" + indexA + "级钓鱼技能。给你份礼物。做的不错。";
                    break;
                case 5://农务
                    result = "听说你已经获得了" + indexA + "级农务技能。给你份礼物。做的不错。";
                    break;
                case 6://烹饪
                    result = "听说你已经获得了" + indexA + "级烹饪技能。给你份礼物。做的不错。";
                    break;
                case 7://制造
                    result = "听说你已经获得了" + indexA + "级制造技能呢。给你份礼物。做的不错。";
                    break;
                case 8://商贾
                    result = "听说你已经获得了" + indexA + "级商贾技能。给你份礼物。做的不错。";
                    break;
                case 9://任务
                    // Slot 9 has a line for sender 11, which makes three senders (9, 10 and 11)
                    // with text for slot 9.
                    result = "听说你已经获得了" + indexA + "级魔兽塔罗牌。给你份礼物。做的不错。";
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 11 && type == 3)
        {
            // The shared count wording again, the same as for senders 4, 10, 12 and 13.
            result = "我今天去了趟博物馆。你已经捐赠了" + indexA + "件物品吗！？做的好！";
        }
        if (senderId == 12 && type == 1)
        {

            // Every listed milestone for sender 12 is empty, so type 1 mail from sender 12 always
            // returns the fallback.
            switch (indexA)
            {
                case 5:
                    result = string.Empty;
                    break;
                case 10:
                    result = string.Empty;
                    break;
                case 15:
                    result = string.Empty;
                    break;
                case 20:
                    result = string.Empty;
                    break;
                case 25:
                    result = string.Empty;
                    break;
                case 30:
                    result = string.Empty;
                    break;
                case 35:
                    result = string.Empty;
                    break;
                case 40:
                    result = string.Empty;
                    break;
                case 45:
                    result = string.Empty;
                    break;
                case 50:
                    result = string.Empty;
                    break;
                case 55:
                    result = string.Empty;
                    break;
                case 60:
                    result = string.Empty;
                    break;
                case 65:
                    result = string.Empty;
                    break;
                case 70:
                    result = string.Empty;
                    break;
                case 75:
                    result = string.Empty;
                    break;
                case 80:
                    result = string.Empty;
                    break;
                case 85:
                    result = string.Empty;
                    break;
                case 90:
                    result = string.Empty;
                    break;
                case 95:
                    result = string.Empty;
                    break;
                case 99:
                    result = string.Empty;
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 12 && type == 2)
        {
            // Every slot from 0 to 9 is empty for sender 12, so type 2 mail from this sender also
            // returns the fallback at any level.
            switch (indexI)
            {
                case 0://采集
                    result = string.Empty;
                    break;
                case 1:
                    result = string.Empty;
                    break;
                case 2://伐木
                    result = string.Empty;
                    break;
                case 3://捕虫
                    result = string.Empty;
                    break;
                case 4://钓鱼
                    result = string.Empty;
                    break;
                case 5://农务
                    result = string.Empty;
                    break;
                case 6://烹饪
                    result = string.Empty;
                    break;
                case 7://制造
                    result = string.Empty;
                    break;
                case 8://商贾
                    result = string.Empty;
                    break;
                case 9://任务
                    result = string.Empty;
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 12 && type == 3)
        {
            // Type 3 is the only branch that gives sender 12 text of its own, using the shared
            // count wording.
            result = "我今天去了趟博物馆。你已经捐赠了" + indexA + "件物品吗！？做的好！";
        }
        if (senderId == 13 && type == 1)
        {

            // Sender 13 is laid out like sender 12: every milestone case is empty.
            switch (indexA)
            {
                case 5:
                    result = string.Empty;
                    break;
                case 10:
                    result = string.Empty;
                    break;
                case 15:
                    result = string.Empty;
                    break;
                case 20:
                    result = string.Empty;
                    break;
                case 25:
                    result = string.Empty;
                    break;
                case 30:
                    result = string.Empty;
                    break;
                case 35:
                    result = string.Empty;
                    break;
                case 40:
                    result = string.Empty;
                    break;
                case 45:
                    result = string.Empty;
                    break;
                case 50:
                    result = string.Empty;
                    break;
                case 55:
                    result = string.Empty;
                    break;
                case 60:
                    result = string.Empty;
                    break;
                case 65:
                    result = string.Empty;
                    break;
                case 70:
                    result = string.Empty;
                    break;
                case 75:
                    result = string.Empty;
                    break;
                case 80:
                    result = string.Empty;
                    break;
                case 85:
                    result = string.Empty;
                    break;
                case 90:
                    result = string.Empty;
                    break;
                case 95:
                    result = string.Empty;
                    break;
                case 99:
                    result = string.Empty;
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 13 && type == 2)
        {
            // All ten slots are empty for sender 13, so type 2 mail from it returns the fallback.
            switch (indexI)
            {
                case 0://采集
                    result = string.Empty;
                    break;
                case 1:
                    result = string.Empty;
                    break;
                case 2://伐木
                    result = string.Empty;
                    break;
                case 3://捕虫
                    result = string.Empty;
                    break;
                case 4://钓鱼
                    result = string.Empty;
                    break;
                case 5://农务
                    result = string.Empty;
                    break;
                case 6://烹饪
                    result = string.Empty;
                    break;
                case 7://制造
                    result = string.Empty;
                    break;
                case 8://商贾
                    result = string.Empty;
                    break;
                case 9://任务
                    result = string.Empty;
                    break;
                default:
                    break;
            }
        }
        else if (senderId == 13 && type == 3)
        {
            // Type 3 is the only branch with text for sender 13; indexA is written in as the
            // count.
            result = "我今天去了趟博物馆。你已经捐赠了" + indexA + "件物品吗！？做的好！";
        }
        // A single check covers every path: unknown sender or type, an unmatched switch value, or
        // an explicit empty case. Every line that calls TownName() or includes indexA also has
        // non-empty literals, so only the empty paths reach this replacement.
        if (result == string.Empty)
        {
            // The fallback is fixed English text with no sender, level, count or town name in it.
            // For example, (6, 1, 0, 5) and (12, 2, 3, 20) both return exactly this string.
            result = "Great job! (Temporary Text)";
        }
        // The returned string is never null and never empty. It is either a sender's line with its
        // values spliced in or the fallback.
        return result;
    }
}
