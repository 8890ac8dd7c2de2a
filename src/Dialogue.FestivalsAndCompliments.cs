/*
 * Builds the next line a townsperson says, picked by the name passed in, either during a festival
 * or in reply to a compliment. The two festival methods step through a script: each call reads the
 * shared counter GameScript.tdc to choose a line, then adds one to it, so a caller gets a whole
 * conversation by calling repeatedly. GameScript.townsfolkTalkedTo picks between a long and a
 * short script for each townsperson. Reaching the end of the long script clears that entry and
 * writes the townsperson's index into GameScript.townsfolkToAddHeartEXP. The compliment method
 * instead draws one reply at random and never touches tdc.
 */
using UnityEngine;

public partial class Dialogue
{

    /// <summary>
    /// Returns the line for the given name at step GameScript.tdc and then advances tdc, so call it
    /// once per line shown. Each name maps to a fixed index from 1 to 13 in townsfolkTalkedTo. A
    /// nonzero entry selects the long script. The first step past its last case returns "*", sets
    /// the entry to 0 and records the index in townsfolkToAddHeartEXP. A zero entry selects a
    /// shorter script, which also returns "*" past its end but changes no state.
    /// </summary>
    public string GetFarmersDayText(string name)
    {
        // Stays empty when no case matches the name, so the method returns "" for that name but
        // still advances tdc.
        string dialogueText = "";

        // Reset on every call so an unmatched name leaves curTownsfolk at 0 rather than the index
        // kept from an earlier call.
        curTownsfolk = 0;

        switch (name)
        {
            case "Willow":

                // Index 1 is used both to read Willow's townsfolkTalkedTo entry and, at the end of
                // her long script, as the value written into townsfolkToAddHeartEXP.
                curTownsfolk = 1;

                // A zero entry takes this short branch. Once the long script below has cleared the
                // entry, every later call for Willow comes here.
                if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
                {
                    // The short script is a single line: tdc 0 gives the greeting, and tdc 1 or
                    // more gives "*".
                    if (GameScript.tdc == 0)
                    {
                        dialogueText = "祝你农民节快乐！" + N() + "!";
                    }
                    else
                    {
                        // This "*" leaves townsfolkTalkedTo and townsfolkToAddHeartEXP unchanged,
                        // so it can be returned any number of times without side effects.
                        dialogueText = "*";
                    }
                }
                else
                {
                    // Willow's long script has three lines, at tdc 0, 1 and 2. The call made at
                    // tdc 3 reaches the default.
                    switch (GameScript.tdc)
                    {
                        case 0:

                            dialogueText = "农民节快乐！";

                            break;

                        case 1:

                            dialogueText = "城镇广场上有一堆市民在卖农作物。";

                            break;

                        case 2:

                            dialogueText = "你也要检查一下自己的农作物。它们应该差不多要到收割的时候了！";

                            break;

                        // Trace: calls at tdc 0, 1 and 2 return the three lines and leave tdc at
                        // 3. The fourth call lands here, clears entry 1 and records 1, and tdc
                        // becomes 4. Any later call takes the zero branch, where tdc 4 is not 0,
                        // so it also gets "*".
                        default:

                            dialogueText = "*";

                            // Clearing the entry moves every later call to the short branch.
                            // Without it, the long script and its heart-experience step would be
                            // chosen again whenever tdc is 0.
                            GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
                            // townsfolkToAddHeartEXP holds one index, so it is overwritten by
                            // whichever townsperson most recently finished a long script.
                            GameScript.townsfolkToAddHeartEXP = curTownsfolk;

                            break;
                    }
                }

            break;

            case "Dalton":

                // Dalton uses index 2, the same index GetRareSlimeappleText uses for him. Both
                // methods therefore read and clear one shared townsfolkTalkedTo entry.
                curTownsfolk = 2;

                // Same layout as Willow: the short branch is an if with one line at tdc 0.
                if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
                {
                    if (GameScript.tdc == 0)
                    {
                        dialogueText = "我不知道自己最喜欢哪种蔬菜……";
                    }
                    else
                    {
                        dialogueText = "*";
                    }
                }
                else
                {
                    // Dalton's long script has only two lines, at tdc 0 and 1, so it ends on the
                    // third call (tdc 2).
                    switch (GameScript.tdc)
                    {
                        case 0:

                            dialogueText = "嘿 ， " + N() + "，农民节快乐！";

                            break;

                        case 1:

                            dialogueText = "我今天要试试吃点蔬菜。";

                            break;

                        // Reached at tdc 2 or higher while entry 2 is nonzero. It clears the
                        // entry, so the next call (tdc 3) falls to the short branch and returns
                        // "*".
                        default:

                            dialogueText = "*";

                            GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
                            GameScript.townsfolkToAddHeartEXP = curTownsfolk;

                            break;
                    }

                }

                break;

            case "Dudley":

                // Dudley uses index 3.
                curTownsfolk = 3;

                // Unlike Willow and Dalton, Dudley's short branch is a switch with two lines, at
                // tdc 0 and 1. tdc 2 and above give "*" with no side effects.
                if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
                {
                    switch (GameScript.tdc)
                    {
                        case 0:

                            dialogueText = "我囤了一堆胡萝卜。";

                            break;

                        case 1:

                            dialogueText = "我想我要做个最大的胡萝卜蛋糕！";
                            
                            break;

                        default:

                            dialogueText = "*";

                            break;
                    }
                }
                else
                {
                    // The long script also has two lines; the clearing step runs at tdc 2.
                    switch (GameScript.tdc)
                    {
                        case 0:

                            dialogueText = "农民节快乐，" + N() + ".";

                            break;

                        case 1:

                            dialogueText = "没有什么比收获新鲜庄稼更令人放松的了。";

                            break;

                        default:

                            dialogueText = "*";

                            // After this runs, tdc becomes 3. Dudley's short branch only has lines
                            // at tdc 0 and 1, so calls after the end keep returning "*".
                            GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
                            GameScript.townsfolkToAddHeartEXP = curTownsfolk;

                            break;
                    }
                }
                
            break;

            case "Laura":

                // Laura uses index 4.
                curTownsfolk = 4;

                // The short branch is one line at tdc 0, as for Willow and Dalton.
                if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
                {
                    if (GameScript.tdc == 0)
                    {
                        dialogueText = "嗯……但也许我可以对蔬菜和水果做一些田野调查……";
                    }
                    else
                    {
                        dialogueText = "*";
                    }
                }
                else
                {
                    // Two lines, at tdc 0 and 1; the clearing default runs at tdc 2.
                    switch (GameScript.tdc)
                    {
                        case 0:

                            dialogueText = "哈？农民节？";

                            break;

                        case 1:

                            dialogueText = "我是个更喜欢待在室内的人。比起种庄稼，我更喜欢读书。";

                            break;

                        default:

                            dialogueText = "*";

                            GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
                            GameScript.townsfolkToAddHeartEXP = curTownsfolk;

                            break;
                    }
                }

            break;

            case "Bubsy":

                // Bubsy uses index 5.
                curTownsfolk = 5;

                if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
                {
                    // Two short-script lines, then "*" from tdc 2 onward without touching any
                    // state.
                    switch (GameScript.tdc)
                    {
                        case 0:

                            dialogueText = "索伦竟然有这样奇怪的节日。";

                            break;

                        case 1:

                            dialogueText = "在我的家乡，我们有COOKAAW-WACAAW，比这个愚蠢的节日要好多了。";

                            break;

                        default:

                            dialogueText = "*";

                            break;
                    }
                }
                else
                {
                    // Three lines at tdc 0 to 2, so the entry is cleared and index 5 is recorded
                    // on the call made at tdc 3.
                    switch (GameScript.tdc)
                    {
                        case 0:

                            dialogueText = "农民节？噫。";

                            break;

                        case 1:

                            dialogueText = "我竭尽全力不让泥土落到我的羽毛上。";

                            break;

                        case 2:

                            dialogueText = "我恐怕吃卷心菜的时候得在泥里滚来滚去。";

                            break;

                        default:

                            dialogueText = "*";

                            GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
                            GameScript.townsfolkToAddHeartEXP = curTownsfolk;

                            break;
                    }
                }

            break;

            case "Ash":

                // Ash uses index 6.
                curTownsfolk = 6;

                // The short branch has two lines, at tdc 0 and 1.
                if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
                {
                    switch (GameScript.tdc)
                    {
                        case 0:

                            dialogueText = "健康饮食很重要。";

                            break;

                        case 1:

                            dialogueText = "你越健康，你可以探索的地方就越多！";

                            break;

                        default:

                            dialogueText = "*";

                            break;
                    }
                }
                else
                {
                    // The lines at tdc 1 and 2 are one sentence split across two calls, so they
                    // must stay in consecutive cases. The clearing step comes at tdc 3.
                    switch(GameScript.tdc)
                    {
                        case 0:

                            dialogueText = "我肯定是在庆祝农民节！";

                            break;

                        case 1:

                            dialogueText = "我要把我最喜欢的蔬菜和水果装进包里……";

                            break;

                        case 2:

                            dialogueText = "然后去地下的魔尘洞窟！";

                            break;

                        default:

                            dialogueText = "*";

                            GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
                            GameScript.townsfolkToAddHeartEXP = curTownsfolk;

                            break;
                    }
                }

            break;

            case "Lilith":

                // Lilith uses index 7.
                curTownsfolk = 7;

                if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
                {
                    // Two short lines, then "*".
                    switch (GameScript.tdc)
                    {
                        case 0:

                            dialogueText = "嘿，你介意我在这里再种一些曼陀罗草吗？" + TN() + "?";

                            break;

                        case 1:

                            dialogueText = "我可以再泡制一些药水！我这次会非常小心……";

                            break;

                        default:

                            dialogueText = "*";

                            break;
                    }
                }
                else
                {
                    // Three long lines, where tdc 1 and 2 tell one story across two calls. The
                    // entry is cleared at tdc 3.
                    switch (GameScript.tdc)
                    {
                        case 0:

                            dialogueText = "农民快乐！";

                            break;

                        case 1:

                            dialogueText = "我在魔法学校的时候种植过曼陀罗草来泡制药水。";

                        break;

                        case 2:

                            dialogueText = "结果我的药水爆炸了，整个房间都着了火。";

                            break;

                        default:

                            dialogueText = "*";

                            GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
                            GameScript.townsfolkToAddHeartEXP = curTownsfolk;

                            break;
                    }
                }

            break;

            case "Zana":

                // Zana uses index 8.
                curTownsfolk = 8;

                if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
                {
                    // Two short lines at tdc 0 and 1.
                    switch (GameScript.tdc)
                    {
                        case 0:

                            dialogueText = "我见过你们的庄稼和果树" + TN() + ".";

                            break;

                        case 1:

                            dialogueText = "你就像个农务专家。";

                            break;

                        default:

                            dialogueText = "*";

                            break;
                    }
                }
                else
                {
                    // Two long lines; the clearing default runs at tdc 2.
                    switch (GameScript.tdc)
                    {
                        case 0:

                            dialogueText = "我觉得农务很有趣。";

                            break;

                        case 1:

                            dialogueText = "我没有太多的经验，但我愿意尝试。";

                            break;

                        default:

                            dialogueText = "*";

                            GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
                            GameScript.townsfolkToAddHeartEXP = curTownsfolk;

                            break;
                    }
                }

            break;

            case "Terric":

                // Terric uses index 9.
                curTownsfolk = 9;

                if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
                {
                    // Two short lines, then "*" with no state change.
                    switch (GameScript.tdc)
                    {
                        case 0:

                            dialogueText = "我不擅长农务。";

                            break;

                        case 1:

                            dialogueText = "我曾经在德波罗斯有一个花园，但我摔倒了，把花给压扁了。";

                            break;

                        default:

                            dialogueText = "*";

                            break;
                    }
                }
                else
                {
                    // Two long lines at tdc 0 and 1, so the long script ends on the third call.
                    switch (GameScript.tdc)
                    {
                        case 0:

                            dialogueText = "你好，" + N() + "!";

                            break;

                        case 1:

                            dialogueText = "在这个美好的节日里，你们的庄稼和果树看起来都很特别。";

                            break;

                        default:

                            dialogueText = "*";

                            GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
                            GameScript.townsfolkToAddHeartEXP = curTownsfolk;

                            break;
                    }
                }

                break;

            case "Mel":

                // Mel uses index 10.
                curTownsfolk = 10;

                if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
                {
                    // Mel's short branch has three lines (tdc 0 to 2), one more than the long
                    // branch below. The short conversation is longer than the long one here.
                    switch (GameScript.tdc)
                    {
                        case 0:

                            dialogueText = "胡萝卜雕像怎么样？";

                            break;

                        case 1:

                            dialogueText = "不，那个太简单了！";

                        break;

                        case 2:

                            dialogueText = "那……玉米做的人呢！？";

                            break;

                        default:

                            dialogueText = "*";

                            break;
                    }
                }
                else
                {
                    // Two lines. After the clearing default at tdc 2, tdc is 3, which is past the
                    // short branch's last case, so later calls get "*".
                    switch (GameScript.tdc)
                    {
                        case 0:

                            dialogueText = "嘿 ， " + N() + "！农民快乐！";

                            break;

                        case 1:

                            dialogueText = "也许我应该试着做一些以农务为主题的新装饰品……";

                            break;

                        default:

                            dialogueText = "*";

                            GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
                            GameScript.townsfolkToAddHeartEXP = curTownsfolk;

                            break;
                    }
                }

                break;

             case "Maximilian":

                // Maximilian uses index 11.
                curTownsfolk = 11;

                if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
                {
                    // Two short lines at tdc 0 and 1.
                    switch (GameScript.tdc)
                    {
                        case 0:

                            dialogueText = "如果它们不够完美的话，其转售价值就会直线下降。";

                            break;

                        case 1:

                            dialogueText = "别说我没提醒你！";

                            break;

                        default:

                            dialogueText = "*";

                            break;
                    }
                }
                else
                {
                    // Three lines, where tdc 1 and 2 form one remark across two calls. The
                    // clearing step runs at tdc 3.
                    switch (GameScript.tdc)
                    {
                        case 0:

                        dialogueText = "你在庆祝农民节？";

                        break;

                        case 1:

                            dialogueText = "那……在拿魔兽塔罗牌前要洗手……";

                        break;

                        case 2:

                            dialogueText = "我的手一直都很干净的，我不会弄脏我的手的。";

                        break;

                        default:

                        dialogueText = "*";

                            GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
                            GameScript.townsfolkToAddHeartEXP = curTownsfolk;

                        break;
                    }
                }

            break;

            case "Iris":

                // Iris uses index 12.
                curTownsfolk = 12;

                if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
                {
                    // Three short lines at tdc 0 to 2.
                    switch (GameScript.tdc)
                    {
                        case 0:

                        dialogueText = "什么？你的意思是……我要干农务？";

                        break;

                        case 1:

                        dialogueText = "我从来没有想过要做这个。不过，农务似乎总是令人满意的。";

                        break;

                        case 2:

                        dialogueText = "哦，我想我会试着种个洋葱！";

                        break;

                        default:

                        dialogueText = "*";

                        break;
                    }
                }
                else
                {
                    // Three long lines as well. Entry 12 is cleared and index 12 recorded on the
                    // call at tdc 3.
                    switch (GameScript.tdc)
                    {
                        case 0:

                        dialogueText = "哦，今天是农民节？";

                        break;

                        case 1:

                        dialogueText = "你忠诚的仆人会给我们带来美味的水果和蔬菜吗？";

                        break;

                        case 2:

                        dialogueText = "哦？这根本不是农民节？";

                        break;

                        default:

                            dialogueText = "*";

                            GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
                            GameScript.townsfolkToAddHeartEXP = curTownsfolk;

                        break;
                    }
                }

            break;

            case "Stranger":

                // Stranger uses index 13, the highest index in this method, so townsfolkTalkedTo
                // needs at least 14 entries for these lookups to stay in range.
                curTownsfolk = 13;

                if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
                {
                    // Three short lines at tdc 0 to 2.
                    switch (GameScript.tdc)
                    {
                        case 0:

                            dialogueText = "我今天要试试干农务。";

                            break;

                        case 1:

                            dialogueText = "也许其他的市民会喜欢。";

                            break;

                        case 2:

                            dialogueText = "我会想办法给他们留下好印象。";

                            break;

                        default:

                            dialogueText = "*";

                            break;
                    }
                }
                else
                {
                    // Only two long lines, so the clearing default runs at tdc 2. The next call,
                    // at tdc 3, is past the short branch and gets "*".
                    switch (GameScript.tdc)
                    {
                        case 0:

                            dialogueText = "我最喜欢的蔬菜是西兰花。";

                        break;

                        case 1:

                            dialogueText = "它有一种泥土、黑暗、深渊的味道。";

                        break;

                        default:

                            dialogueText = "*";

                            GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
                            GameScript.townsfolkToAddHeartEXP = curTownsfolk;

                        break;
                    }
                }

            break;

        }

        // Runs after the switch on every call, including unmatched names and calls that return
        // "*". The step count therefore keeps rising until something else resets tdc.
        GameScript.tdc += 1;

        return dialogueText;
    }

    /// <summary>
    /// Uses the same stepping scheme as GetFarmersDayText: it reads GameScript.tdc, returns a line
    /// and adds one to tdc. Of the names handled, only Dalton produces text. His long script has
    /// four lines at tdc 0 to 3 and ends at tdc 4 by clearing townsfolkTalkedTo[2] and recording 2
    /// in townsfolkToAddHeartEXP. His short script is one line at tdc 0.
    /// </summary>
    public string GetRareSlimeappleText(string name)
    {
        // Returned unchanged for any name that produces no line here.
        string dialogueText = "";

        // Left at 0 for any name other than Dalton.
        curTownsfolk = 0;

        switch (name)
        {
            case "Dalton":

                // Index 2 is the same one Dalton uses in GetFarmersDayText, so finishing either
                // long script switches the other method to its short branch too.
                curTownsfolk = 2;

                if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
                {
                    // With entry 2 at zero, only tdc 0 gives a line; every later step gives "*".
                    if (GameScript.tdc == 0)
                    {
                        dialogueText = "希 望 我 能 吃 掉 一 个 完 美 的 黏 糊 果 … … ";
                    }
                    else
                    {
                        dialogueText = "*";
                    }
                }
                else
                {
                    // Four lines at tdc 0 to 3. The lines at tdc 2 and 3 are one sentence split
                    // over two calls and must stay adjacent.
                    switch (GameScript.tdc)
                    {
                        case 0:

                        dialogueText = "嘿 ， " + N() + "!";

                        break;

                        case 1:

                        dialogueText = "今 天 很 特 殊 。 ";

                        break;

                        case 2:

                        dialogueText = "传 闻 如 果 你 今 天 拿 起 一 个 黏 糊 果 ， 就 会 有 1%几 率 … … ";

                        break;

                        case 3:

                        dialogueText = "得 到 完 美 的 黏 糊 果 。 ";

                        break;

                        // Trace: four calls cover tdc 0 to 3. The fifth, at tdc 4, lands here,
                        // clears entry 2 and records 2, and tdc becomes 5. The next call then
                        // takes the short branch and returns "*".
                        default:

                            dialogueText = "*";

                            GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
                            GameScript.townsfolkToAddHeartEXP = curTownsfolk;

                        break;
                    }
                }

            break;

            case "Dudley":

            break;
        }

        // Advanced even when no case produced text and the result is "".
        GameScript.tdc += 1;

        return dialogueText;
    }


    /// <summary>
    /// Returns one random reply to a compliment for the named townsperson. It neither reads nor
    /// changes GameScript.tdc or townsfolkTalkedTo, so each call is an independent draw and can be
    /// made at any point. It sets curTownsfolk to the same index the festival methods use, and
    /// calls PortraitBlush before the name is checked.
    /// </summary>
    public string GetComplimentText(string name)
    {
        // Returned as "" when the name matches no case.
        string dialogueText = "";

        // Reset so an unmatched name leaves the index at 0.
        curTownsfolk = 0;

        // Exclusive upper bound for Random.Range below. The int overload never returns the
        // maximum, so draws run from 0 to 9, one value for each case in a full ten-reply list.
        int maxCompliments = 10;

        // Placed before the switch, so it runs for every call, whether or not the name matches.
        PortraitBlush();

        switch (name)
        {
            case "Willow":

            // Willow keeps index 1 here, matching the festival methods, though this method never
            // uses it to read townsfolkTalkedTo.
            curTownsfolk = 1;

            // Cases 0 to 9 each have a reply, so with maxCompliments at 10 each one has a 1-in-10
            // chance and the default is never reached. Raising maxCompliments without adding cases
            // would send the new values to "*".
            switch (UnityEngine.Random.Range(0, maxCompliments))
            {
                case 0:

                dialogueText = "骗人，我今天的发型很难看啊！你人真好，" + N() + ".";

                break;

                case 1:

                dialogueText = "You really think so? I guess I am handy!";

                break;

                case 2:

                dialogueText = "噢，你是认真的？谢谢，" + N() + "!";

                break;

                case 3:

                dialogueText = "别说了，你会让我脸红的！";

                break;

                case 4:

                dialogueText = "噢，你是认真的？你也很好，" + N() + ".";

                break;

                case 5:

                dialogueText = "You really like my Blueprints? Well I like it when you build them!";

                break;

                case 6:

                dialogueText = "You're so sweet, " + N() + ".";

                break;

                case 7:

                dialogueText = "Wow, you really mean that!?";

                break;

                case 8:

                dialogueText = "Now I REALLY wish you could remember all of the fun times we had in the past...";

                break;

                case 9:

                dialogueText = "You always know how make me feel good, you know that?";

                break;

                // Fallback for any draw outside 0 to 9; unreachable while maxCompliments is 10.
                default: dialogueText = "*"; break;
            }

            break;

            case "Dalton":

            // Dalton uses index 2, shared with both festival methods.
            curTownsfolk = 2;

            // Ten replies, one per draw from 0 to 9.
            switch (UnityEngine.Random.Range(0, maxCompliments))
            {
                case 0:

                dialogueText = "哇，你真的认为我是最酷的吗？！";

                break;

                case 1:

                dialogueText = "喔，谢谢！说实话，我只是想像你一样";

                break;

                case 2:

                dialogueText = "我敢肯定我是整个索伦里最棒的捕虫者！！！";

                break;

                case 3:

                dialogueText = "No way... Are you serious!? You think I'm just as heroic as you!?";

                break;

                case 4:

                dialogueText = "You're so cool, " + N() + "... And you're really good at giving compliments.";

                break;

                case 5:

                dialogueText = "Aw jeez you're such a cool hero, " + N() + "...";

                break;

                case 6:

                dialogueText = "Huh? You like my hair!? Well I do use the finest Slime gel extracted from Slimeapples.";

                break;

                case 7:

                dialogueText = "谢 谢 ， " + N() + "! You smell good sometimes, too.";

                break;

                case 8:

                dialogueText = "You like my outfit!? It's pretty heroic, right?";

                break;

                case 9:

                dialogueText = "Well I do like five and a half pushups every morning, you know.";

                break;

                default: dialogueText = "*"; break;
            }

            break;

            case "Dudley":

            // Dudley uses index 3.
            curTownsfolk = 3;

            // A draw of 9 gives the only reply in this list that is built from two calls besides
            // fixed text.
            switch (UnityEngine.Random.Range(0, maxCompliments))
            {
                case 0:

                dialogueText = "我一直都知道你会成为一个好人。";

                break;

                case 1:

                dialogueText = "现在我都不怎么出门了，所以你的话真的让我有种与众不同的感觉。";

                break;

                case 2:

                dialogueText = "真的吗？你觉得我的帽子很漂亮？";

                break;

                case 3:

                dialogueText = "I just trimmed my beard this morning. I am glad you like it.";

                break;

                case 4:

                dialogueText = "You sure know how to make people feel good, " + N() + ".";

                break;

                case 5:

                dialogueText = "You are truly something special, " + N() + ".";

                break;

                case 6:

                dialogueText = "I guess do look good for my age. Thanks for that, " + N() + ".";

                break;

                case 7:

                dialogueText = "谢 谢 " + N() + ". My morning walks help me keep my figure.";

                break;

                case 8:

                dialogueText = "You always brighten my day, " + N() + ".";

                break;

                case 9:

                dialogueText = "I'm so proud of you, " + N() + "。 " + TN() + " is truly something great because of you.";

                break;

                default: dialogueText = "*"; break;
            }

            break;

            case "Laura":

            // Laura uses index 4.
            curTownsfolk = 4;

            // Full ten-case list, so every draw matches a reply.
            switch (UnityEngine.Random.Range(0, maxCompliments))
            {
                case 0:

                dialogueText = "什么？你-你……觉得我很漂亮？";

                break;

                case 1:

                dialogueText = "谢 谢 ， " + N() + "！我今天真的需要你的夸奖。";

                break;

                case 2:

                dialogueText = "你喜欢我的眼镜？我在刀城买的，那座黄金之城！";

                break;

                case 3:

                dialogueText = "噢，你真是太好了，" + N() + "!";

                break;

                case 4:

                dialogueText = "谢谢，你今天看起来也很棒！";

                break;

                case 5:

                dialogueText = "Aww, thanks! I guess I am the best researcher in Solemn!";

                break;

                case 6:

                dialogueText = "Wow, do you really mean that!?";

                break;

                case 7:

                dialogueText = "You always know the right words to say, " + N() + "!";

                break;

                case 8:

                dialogueText = "You like my hair!? I always thought it was rather boring!";

                break;

                case 9:

                dialogueText = "I don't know what to say! You're so nice, " + N() + ".";

                break;

                default: dialogueText = "*"; break;
            }

            break;

            case "Bubsy":

            // Bubsy uses index 5.
            curTownsfolk = 5;

            // Ten replies. Draws 0 and 9 build the text with the same call, the rest use fixed
            // text or the other call.
            switch (UnityEngine.Random.Range(0, maxCompliments))
            {
                case 0:

                dialogueText = "是的。我的眉毛确实是所有眉毛中最好的" + TN() + ".";

                break;

                case 1:

                dialogueText = "I groom my feathers everyday. That is why I look so beautiful.";

                break;

                case 2:

                dialogueText = "嗯……你真是太好了。也许有一天我会赞美你的。";

                break;

                case 3:

                dialogueText = "You can't possible mean that...";

                break;

                case 4:

                dialogueText = "I suppose you are right. I do have a sort of... Radiant glow.";

                break;

                case 5:

                dialogueText = "Hmm? You think my feathers look nice? I was thinking they look perfect.";

                break;

                case 6:

                dialogueText = "You have good taste if you think this scarf looks stylish.";

                break;

                case 7:

                dialogueText = "Hmm... Why are you being so nice to me today?";

                break;

                case 8:

                dialogueText = "Oh? Is that so? You are too kind, hero.";

                break;

                case 9:

                dialogueText = "I'm the best looking Townsfolk in " + TN() + "? I couldn't agree more.";

                break;

                default: dialogueText = "*"; break;
            }

            break;

            case "Ash":

            // Ash uses index 6.
            curTownsfolk = 6;

            // All ten draws covered; the default only guards values outside 0 to 9.
            switch (UnityEngine.Random.Range(0, maxCompliments))
            {
                case 0:

                dialogueText = "Whoa, really? I have been working out more, you know.";

                break;

                case 1:

                dialogueText = "Huh? You think the dust makes me look strong and rugged!?";

                break;

                case 2:

                dialogueText = "谢 谢 ， " + N() + "! I guess I am pretty good at handling my pickaxe.";

                break;

                case 3:

                dialogueText = "You think my arms look good!? I guess all of those hours working in the caverns has paid off!";

                break;

                case 4:

                dialogueText = "Thanks! Wait, how can I be both cool AND hot?";

                break;

                case 5:

                dialogueText = "Thanks for cheering me up! I get lonely sometimes if I spend too long in the caverns.";

                break;

                case 6:

                dialogueText = "谢 谢 ， " + N() + "! We should go on the Air Balloon sometime, I bet we could see a whole new world up there.";

                break;

                case 7:

                dialogueText = "I suppose I can be pretty charming, huh!?";

                break;

                case 8:

                dialogueText = "What!? You really mean that!?";

                break;

                case 9:

                dialogueText = "That's so nice of you to say, " + N() + "!";

                break;

                default: dialogueText = "*"; break;
            }

            break;

            case "Lilith":

            // Lilith uses index 7.
            curTownsfolk = 7;

            // Ten replies, each equally likely.
            switch (UnityEngine.Random.Range(0, maxCompliments))
            {
                case 0:

                dialogueText = "谢 谢 ， " + N() + ". You're the nicest person I've ever met.";

                break;

                case 1:

                dialogueText = "You think my magic is super cool!? Thanks, " + N() + ".";

                break;

                case 2:

                dialogueText = "Me? Pretty!? You really mean that?";

                break;

                case 3:

                dialogueText = "You like my hat? Thanks! Purple is my favorite color!";

                break;

                case 4:

                dialogueText = "You really think I could be the best mage in the world one day?";

                break;

                case 5:

                dialogueText = "You really know how to make me feel happy, " + N() + ".";

                break;

                case 6:

                dialogueText = "Oh I don't know... I always thought my hair was rather plain.";

                break;

                case 7:

                dialogueText = "Wow... You really mean it!? Thanks, " + N() + ".";

                break;

                case 8:

                dialogueText = "I... Kind of look forward to your compliments every day...";

                break;

                case 9:

                dialogueText = "That's too nice! You're just the best, " + N() + ".";

                break;

                default: dialogueText = "*"; break;
            }

            break;

            case "Zana":

            // Zana uses index 8.
            curTownsfolk = 8;

            // Full set of cases 0 to 9.
            switch (UnityEngine.Random.Range(0, maxCompliments))
            {
                case 0:

                dialogueText = "Wow I can't believe you think that!";

                break;

                case 1:

                dialogueText = "Oh " + N() + " you didn't have to say that...";

                break;

                case 2:

                dialogueText = "You... Really think so? I guess my hair can be pretty sometimes.";

                break;

                case 3:

                dialogueText = "Really? I guess I am fitting in pretty well here.";

                break;

                case 4:

                dialogueText = "You're so nice, " + N() + "! You have the best compliments.";

                break;

                case 5:

                dialogueText = "谢 谢 ， " + N() + ". You always make me feel like I'm at home.";

                break;

                case 6:

                dialogueText = "Really!? You mean it!? I did try extra hard this morning to look pretty.";

                break;

                case 7:

                dialogueText = "No way, are you sure!? But all of the other girls are much prettier than me...";

                break;

                case 8:

                dialogueText = "You just made my day, " + N() + "!";

                break;

                case 9:

                dialogueText = "Thanks so much for that, " + N() + ". You're really awesome too.";

                break;

                default: dialogueText = "*"; break;
            }

            break;

            case "Terric":

            // Terric uses index 9.
            curTownsfolk = 9;

            // Ten replies. Draws 2 and 7 append a call's result, the rest are fixed strings.
            switch (UnityEngine.Random.Range(0, maxCompliments))
            {
                case 0:

                dialogueText = "I am not worthy of your kindess, hero!";

                break;

                case 1:

                dialogueText = "A compliment from the great hero!? This is a good day indeed!";

                break;

                case 2:

                dialogueText = "Is that so? Well I do polish my armor quite often. Thank you, " + N() + ".";

                break;

                case 3:

                dialogueText = "You think I'm the greatest knight in all of the land!? Impossible!";

                break;

                case 4:

                dialogueText = "I am not worthy of these kind words you bestow upon me!";

                break;

                case 5:

                dialogueText = "Well I shall compliment YOU as well! You look exceptionally heroic today.";

                break;

                case 6:

                dialogueText = "That is the nicest thing anyone has ever said to me!";

                break;

                case 7:

                dialogueText = "You like the color of my cape!? Thank you, " + N() + "!";

                break;

                case 8:

                dialogueText = "Why thank you, great hero! I have been working out a lot lately.";

                break;

                case 9:

                dialogueText = "You are too kind to me, great hero!";

                break;

                default: dialogueText = "*"; break;
            }

            break;

            case "Mel":

            // Mel uses index 10.
            curTownsfolk = 10;

            // Each of the ten draws has its own reply.
            switch (UnityEngine.Random.Range(0, maxCompliments))
            {
                case 0:

                dialogueText = "Oh you're too kind, " + N() + ".";

                break;

                case 1:

                dialogueText = "You really like my flower!? Thanks so much, " + N() + "!";

                break;

                case 2:

                dialogueText = "Really? It's hard to keep a good figure with such great food at the Tavern.";

                break;

                case 3:

                dialogueText = "Aww... Thanks, " + N() + ". You look nice today too!";

                break;

                case 4:

                dialogueText = "Thank you! It actually is my natural hair color.";

                break;

                case 5:

                dialogueText = "You think I'm pretty!? That's very sweet, " + N() + ".";

                break;

                case 6:

                dialogueText = "You're too nice to me, " + N() + "!";

                break;

                case 7:

                dialogueText = "Thanks for that. Your compliments always brighten my day!";

                break;

                case 8:

                dialogueText = "Aww... Thanks, " + N() + ". I really needed that!";

                break;

                case 9:

                dialogueText = "You always know exactly what to say to get me in a good mood!";

                break;

                default: dialogueText = "*"; break;
            }

            break;

            case "Maximilian":

            // Maximilian uses index 11.
            curTownsfolk = 11;

            // Complete list of ten cases.
            switch (UnityEngine.Random.Range(0, maxCompliments))
            {
                case 0:

                dialogueText = "I guess I am a great poet. Thanks for that, " + N() + ".";

                break;

                case 1:

                dialogueText = "Huh... You're pretty cool too, " + N() + ".";

                break;

                case 2:

                dialogueText = "Thanks! This hoodie was from my old Tarott Monster team.";

                break;

                case 3:

                dialogueText = "I guess I do have a unique hair color. You're being nice today.";

                break;

                case 4:

                dialogueText = "You're a charming hero, you know that?";

                break;

                case 5:

                dialogueText = "Psh... You don't mean that, do you?";

                break;

                case 6:

                dialogueText = "Thanks a lot for that, " + N() + ".";

                break;

                case 7:

                dialogueText = "You're one cool hero, " + N() + ".";

                break;

                case 8:

                dialogueText = "Yep, I trim them. They aren't as great as Bubsy's, though.";

                break;

                case 9:

                dialogueText = "Really? Okay, I have to give you a high five for that one.";

                break;

                default: dialogueText = "*"; break;
            }

            break;

            case "Iris":

            // Iris uses index 12.
            curTownsfolk = 12;

            // The draw still spans 0 to 9, but only 0, 1 and 2 have cases. The other seven values
            // fall to the default and return "*", which happens 7 times in 10.
            switch (UnityEngine.Random.Range(0, maxCompliments))
            {
                case 0:
                dialogueText = "谢谢夸奖！（临时文字）";
                break;

                case 1:
                dialogueText = "谢谢夸奖！（临时文字）";
                break;

                case 2:
                dialogueText = "谢谢夸奖！（临时文字）";
                break;

                default: dialogueText = "*"; break;
            }

            break;

            case "Stranger":

            // Stranger uses index 13.
            curTownsfolk = 13;

            // Same split as Iris: draws 0 to 2 return a reply and draws 3 to 9 return "*".
            switch (UnityEngine.Random.Range(0, maxCompliments))
            {
                case 0:
                dialogueText = "谢谢夸奖！（临时文字）";
                break;

                case 1:
                dialogueText = "谢谢夸奖！（临时文字）";
                break;

                case 2:
                dialogueText = "谢谢夸奖！（临时文字）";
                break;

                default: dialogueText = "*"; break;
            }

            break;
        }
        // Unlike the festival methods, nothing here advances tdc, so a compliment never moves the
        // step counter of a conversation in progress.
        return dialogueText;
    }
}
