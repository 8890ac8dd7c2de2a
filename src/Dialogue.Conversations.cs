/*
 * Builds the text of a townsfolk conversation one step per call. The name passed in picks a
 * speaker branch, and that branch sets curTownsfolk to the speaker's index. The value at that
 * index in GameScript.townsfolkLevel picks a scripted stage, and GameScript.tdc picks one line of
 * that stage. Some steps also call helpers such as Unlock, LVLUP, STL, Portrait or GiveItem, or
 * write GameScript arrays directly, in the same call that produces their line. Every path ends by
 * incrementing tdc once, so repeated calls walk through a stage, and the text, '#' token or '*'
 * marker is returned unchanged for the caller.
 */
using UnityEngine;

public partial class Dialogue
{
    /// <summary>
    /// Produces exactly one step of text per call, in three nested selections: speaker by name,
    /// then stage by townsfolkLevel, then line by tdc. The name has to equal a case label exactly,
    /// with the same spacing and capitals, as in "Mayor Wadsworth". A null name is legal in a C#
    /// string switch; it matches no label and runs the generic default branch. No branch returns
    /// early, so every call reaches the tdc increment at the end, whichever branch ran.
    /// </summary>
    public string GetDialogueText(string name)
    {
        // Starts empty and is overwritten by whichever case matches. If nothing inside a branch
        // matches, the method returns it unchanged. The Gobby branches show this most plainly:
        // when their townsfolkLevel entry is anything other than 0, they assign nothing at all.
        string output = string.Empty;
        // Getting the townsfolk number of who we're currently talking to
        curTownsfolk = 0;
        // Each named case below has the same shape: assign curTownsfolk, switch on
        // GameScript.townsfolkLevel[curTownsfolk], then switch on GameScript.tdc. Within a stage,
        // numbered steps run consecutively from 0, and a tdc past the last step, or a negative
        // one, lands in that stage's default. Inserting or deleting a step therefore shifts every
        // later index, including the steps that carry calls, so those calls fire at a different
        // point in the conversation.
        switch (name)
        {
            case "Willow":
                // Index 1 belongs to this branch, and the Willow0 and Willow1 branches below use
                // it too, so all three work against the same slot. Stages 1 to 16 and 19 to 36 are
                // scripted. A stage of 0, 17, 18 or anything above 36 goes to the GetRandomText
                // call at the end of this branch.
                curTownsfolk = 1;
                // Array reads here use fixed indices. The largest index this method passes to
                // townsfolkLevel is 35, in the Corvus branch, so that array needs at least 36
                // entries or the read throws IndexOutOfRangeException. The same applies to
                // discoverLevel, whose largest index read here is 208.
                switch (GameScript.townsfolkLevel[curTownsfolk])
                {
                    case 1:
                        // Stage 1 runs twenty numbered steps, tdc 0 to 19, and mixes spoken text
                        // with '#' tokens such as #?, #moveDown, #surprised and #faceUp. The
                        // method does nothing with those tokens except return them, so each token
                        // uses up one tdc step exactly like a line of speech.
                        switch (GameScript.tdc)
                        {
                            // N() is joined with the + operator. C# string concatenation treats a
                            // null operand as an empty string, so this join cannot throw, whatever
                            // that call returns.
                            case 0: output = N() + "！你终于醒了！！"; break;
                            case 1: output = "我都担心死了。你昏睡了整整三天了！"; break;
                            case 2: output = "索伦大陆上的所有小镇终于开始慢慢复苏了。"; break;
                            case 3: output = "#?"; break;
                            case 4: output = "什么？你全都不记得了吗？"; break;
                            case 5: output = "拜托，别说傻话了！"; break;
                            case 6: output = "#moveDown"; break;
                            case 7: output = "#surprised"; break;
                            case 8: output = "你是索伦大陆的英雄啊，是你击败了黑暗巫师，拯救了这个世界！"; break;
                            case 9: output = "#faceUp"; break;
                            case 10: output = "#moveUp"; break;
                            case 11: output = "..."; break;
                            case 12: output = "你真的什么都不记得了吗？"; break;
                            case 13: output = "#moveDown"; break;
                            case 14: output = "那…你应该也不记得…"; break;
                            case 15: output = "#faceUp"; break;
                            case 16: output = "算了…当我没说！我们很快会让你恢复过来的！"; break;
                            case 17: output = "#moveRight"; break;
                            case 18: output = "#faceDown"; break;
                            case 19: output = "好吧…先从重要的事情开始吧，我们需要重建这座小镇！"; break;
                            // Every call with tdc 20 or more lands in this default, and each such
                            // call repeats both LVLUP() and the write of 1 to
                            // GameScript.cutsceneLevel[0]. Trace: the call with tdc 19 returns the
                            // last spoken line and leaves tdc at 20. The next call returns '*',
                            // makes both calls, and leaves tdc at 21. A further call would make
                            // both calls again. Writing 1 twice leaves the same value, but LVLUP
                            // runs once per such call.
                            default: output = "*"; LVLUP(); GameScript.cutsceneLevel[0] = 1; break;
                        }
                        break;
                    case 2:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我都还不知道这座小镇叫什么名字呢…"; break;
                            case 1: output = "#!"; break;
                            case 2: output = "不如我们给它起个新名字吧？"; break;
                            case 3: output = "你觉得怎么样，" + N() + "?"; break;
                            // The #input_ token and the LVLUP() call share the tdc 4 step, so the
                            // call happens before the caller receives the token. Stage 3 below is
                            // the first of Willow's stages to build its lines with TN().
                            case 4: output = "#input_Littlewood"; LVLUP(); break;
                        }
                        break;
                    case 3:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "就这么定了，这座小镇以后就叫" + TN() + "!"; break;
                            case 1: output = "喂…那边那个是道顿吗？"; break;
                            case 2: output = "看来他收到我的信了！太好了，现在有人来帮我们重建" + TN() + "."; break;
                            case 3: output = "噢，差点忘了…"; break;
                            case 4: output = "这是房屋的蓝图。你现在就可以开始建了！"; break;
                            // Worked trace with townsfolkLevel[1] equal to 3: calls with tdc 0 to
                            // 4 return the five spoken lines. The call with tdc 5 returns
                            // '#unlock' and, before returning, runs Unlock(120), LVLUP() and
                            // STL(6) in that order. Calls past that return '*' and make no further
                            // calls.
                            case 5: output = "#unlock"; Unlock(120); LVLUP(); STL(6); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 4:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我那栋绿屋顶的房子边上有些建筑材料。"; break;
                            case 1: output = "尽管拿去用吧！"; break;
                            case 2: output = "我等着看你建栋大房子出来呢！"; LVLUP(); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 5:
                        // The id 120 passed to Unlock in stage 3 is the same index read here.
                        // Stage 5 chooses between two sets of lines by whether
                        // GameScript.discoverLevel[120] equals 2 at the moment of the call. The
                        // returned text can therefore change from one talk to the next while
                        // townsfolkLevel stays at 5. Neither set makes any call.
                        if (GameScript.discoverLevel[120] == 2)
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "明天我们应该就可以砍树挖矿了。"; break;
                                case 1: output = "道顿说他明天早上会给我们准备些新工具！"; break;
                                default: output = "*"; break;
                            }
                        }
                        else
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "嗯？快去建造你的家吧！"; break;
                                default: output = "*"; break;
                            }
                        }
                        break;
                    case 6:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你 好 ， " + N() + "!"; break;
                            case 1: output = "还习惯吗，以后你的新家就在这" + TN() + "."; break;
                            case 2: output = "现在有了你的帮助后，我们就可以大展宏图了。"; break;
                            case 3: output = "我觉得这座小镇的下一步规划就是赚点露珠！"; break;
                            case 4: output = "索伦大陆上有许多都想买东西的旅行者和商人。"; break;
                            case 5: output = "我们可以建一座…"; break;
                            case 6: output = "集市！"; break;
                            // Same shape as stage 3, moved along: the tdc 7 step runs Unlock(164),
                            // LVLUP() and STL(8). Eight calls starting at tdc 0 return the seven
                            // spoken lines followed by '#unlock', and only the eighth makes the
                            // three calls.
                            case 7: output = "#unlock"; Unlock(164); LVLUP(); STL(8); break;
                            default: output = "*"; break;
                        }
                        break;

                    case 7:
                        // Stages 7 and 9 make no calls. They return their fixed lines and then '*'
                        // from tdc 3 onward, so talking to Willow at these stages changes no state
                        // here except tdc.
                        switch (GameScript.tdc)
                        {
                            case 0: output = "在建筑模式中可以移开其他的物品来给集市腾出空间。"; break;
                            case 1: output = "建好后你就可以尝试把这些讨厌的杂草卖掉了。"; break;
                            case 2: output = "卖出的东西在第二天会变成露珠！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 8:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "有了集市后，新的旅行者和商人就会前来买你的东西。"; break;
                            case 1: output = "建议你把附近找到的杂草和陨石都卖了吧。"; break;
                            // In this stage LVLUP() and STL(10) sit on the last spoken step, tdc
                            // 2, not in the default. A pass through the stage therefore makes the
                            // pair of calls exactly once, and later calls get a plain '*'.
                            case 2: output = "能赚不少露珠呢！"; LVLUP(); STL(10); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 9:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "戈哔商人会花大价钱购买他们爱吃的杂草零食。"; break;
                            case 1: output = "不过他们吃不吃陨石我就不知道了。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 10:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "话说，今天早上道顿说的还挺有道理的。"; break;
                            case 1: output = "他说你得有个正式的头衔…还得有自己的办公室！"; break;
                            case 2: output = "你觉得自己该用什么头衔，" + N() + "?"; break;
                            // Same pattern as stage 2: the tdc 3 step returns an #input_ token and
                            // calls LVLUP() in that same call, with no STL call. Stage 11 that
                            // follows is the first here to use Title(), placing it between N() and
                            // TN() with a literal ' of '.
                            case 3: output = "#input_Title"; LVLUP(); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 11:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "就这么定了！从现在起你就是" + N() + ", " + Title() + " of " + TN() + "."; break;
                            case 1: output = "听起来还真不错！"; break;
                            case 2: output = "好了…我们新任的" + Title() + "应该有一座办公楼。"; break;
                            case 3: output = "这样的话你就可以在那里给" + TN() + "和镇民们制定新的规章制度！"; break;
                            // The tdc 4 step returns '#unlock' after Unlock(163), LVLUP() and
                            // STL(13). The explicit tdc 5 case returns string.Empty instead of
                            // '*', so the default is reached only from tdc 6 onward.
                            case 4: output = "#unlock"; Unlock(163); LVLUP(); STL(13); break;
                            case 5: output = string.Empty; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 12:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你真是有建造师的天赋啊，" + N() + "."; break;
                            case 1: output = "在你的激励下，我应该更勤奋，更有创造性！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 13:
                        // discoverLevel[163], for the id unlocked in stage 11, picks the set. Each
                        // set has its own '*' default and neither makes a call, so both end the
                        // same way once tdc runs past their last line.
                        if (GameScript.discoverLevel[163] == 2)
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "Your office looks great from the outside."; break;
                                case 1: output = "不如进去仔细看看吧？"; break;
                                default: output = "*"; break;
                            }
                        }
                        else
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = TN() + "绝对是最漂亮的小镇！"; break;
                                case 1: output = "这都多亏了你，了不起的" + Title() + "."; break;
                                case 2: output = "对了，你还应该为自己建造个办公室！"; break;
                                default: output = "*"; break;
                            }
                        }
                        break;

                    case 14:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "哇，这就是属于你自己的办公室！"; break;
                            case 1: output = "#moveLeft"; break;
                            case 2: output = "#faceUp"; break;
                            case 3: output = "#faceDown"; break;
                            case 4: output = "#moveRight"; break;
                            case 5: output = "真是好适合" + TN() + "的" + Title() + "."; break;
                            case 6: output = "#faceUp"; break;
                            case 7: output = "那些就是你崭新的办公椅和办公桌。"; break;
                            case 8: output = "#faceRight"; break;
                            case 9: output = "你可以坐在那里制定小镇愿望！"; break;
                            case 10: output = "墙上的牌匾也很重要哦。"; break;
                            case 11: output = "你可以查看" + TN() + "的城镇美景得分。"; break;
                            // The tdc 12 step returns its line only after it has run LVLUP(),
                            // STL(15) and written 1 to GameScript.cutsceneLevel[8], in that order.
                            // The steps before it are lines and movement or facing tokens with no
                            // calls.
                            case 12: output = "怎么样，" + N() + "？去看看吧！"; LVLUP(); STL(15); GameScript.cutsceneLevel[8] = 1; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 15:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "噢！忘记告诉你了…"; break;
                            case 1: output = "我正在研发新的蓝图！"; break;
                            // The last spoken step, tdc 2, carries LVLUP() and STL(19). The STL
                            // argument does not follow one formula in this branch: stage 15 passes
                            // 19, stage 14 passes 15 and stage 8 passes 10. Keep each value as
                            // written when editing.
                            case 2: output = "…不过还没完成呢。"; LVLUP(); STL(19); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 16:
                        switch (GameScript.tdc)
                        {
                            // Stage 16 has a single line and no call. From tdc 1 onward it returns
                            // '*'.
                            case 0: output = "我打算绕着" + TN() + "跑跑步，锻炼锻炼。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    // Stage numbers jump from 16 to 19, so townsfolkLevel[1] values of 17 and 18
                    // reach the outer default and get GetRandomText("Willow", tdc).
                    case 19:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "嘿 ， " + N() + "!"; break;
                            case 1: output = "我熬了一晚上夜，终于搞定这个新杰作了。"; break;
                            case 2: output = "史上最振奋人心的蓝图！"; break;
                            case 3: output = "之前我就在琢磨周游索伦的你需要工具才行。"; break;
                            case 4: output = "肯定有很多人都想在见你一面。"; break;
                            case 5: output = "对了，其他地方也能找到很多奇珍异宝。"; break;
                            case 6: output = "好了，废话就不多说了，这个给你了！"; break;
                            // The tdc 7 step returns '#unlock' with Unlock(168), LVLUP() and
                            // STL(21). The explicit tdc 8 case returns string.Empty, so '*' starts
                            // at tdc 9. Stage 20 after it has two lines and no call.
                            case 7: output = "#unlock"; Unlock(168); LVLUP(); STL(21); break;
                            case 8: output = string.Empty; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 20:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "现在你就能用气球遨游天空了。"; break;
                            case 1: output = "一定要带上我啊！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 21:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "今天早上道顿和我讨论了我俩以前的冒险故事。"; break;
                            case 1: output = "唤醒亚历山大森林的翡翠龙的就是他。"; break;
                            case 2: output = "但我们能逃出生天都是我的功劳！"; break;
                            // Stages 21, 25, 27, 31 and 35 each put LVLUP() and an STL call on
                            // their last numbered step rather than in the default. A pass through
                            // any of them therefore makes that pair of calls once, at a known tdc:
                            // 3 here, 2 in stages 25 and 27, 3 in 31 and 1 in 35.
                            case 3: output = "嗨。你还是记不起来啊…"; LVLUP(); STL(23); break;
                            default: output = "*"; break;
                        }
                        break;

                    case 22:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我觉得道顿完全记错了…"; break;
                            case 1: output = "他总是喜欢吹嘘夸大自己的成就！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 23:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "嘿 ， " + N() + "! "; break;
                            case 1: output = TN() + "看起来很不错啊。"; break;
                            case 2: output = "那个…我有个大消息要告诉你。"; break;
                            case 3: output = "昨晚我劳心劳神了好久…"; break;
                            case 4: output = "…总算做出这张酷炫的新蓝图了！"; break;
                            case 5: output = "绝对会让" + TN() + "更加漂亮的！！！"; break;
                            // Unlock(170) here pairs with the discoverLevel[170] test in stage 29.
                            // Between the two, stage 24 returns two lines and '*' and makes no
                            // calls.
                            case 6: output = "#unlock"; Unlock(170); LVLUP(); STL(25); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 24:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "城镇广场是举办特殊活动的完美地点。"; break;
                            case 1: output = "只要" + TN() + "造了一个，我们就能庆祝节日了！"; break;
                            default: output = "*"; break;
                        }
                        break;

                    case 25:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "杜德利在跟我聊你的第一次钓鱼经历。"; break;
                            // Portrait("WillowLaughing") is called on tdc 1, before tdc 2 makes
                            // the exit calls. The named portrait is passed as a literal, so
                            // renaming it means changing every literal that uses it, including
                            // stage 26.
                            case 1: output = "他说你掉进了水里…被鱼吓到了！"; Portrait("WillowLaughing"); break;
                            case 2: output = "难以相信那位竟然是打败了黑暗巫师的英雄！"; LVLUP(); STL(27); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 26:
                        switch (GameScript.tdc)
                        {
                            // ResetPortrait() with no argument runs on the first step of stage 26
                            // and again on the first step of stage 27, each time before the line
                            // is returned. Stage 26 then calls Portrait("WillowLaughing") again at
                            // tdc 1.
                            case 0: output = "也许我们可以找个时间一起去钓鱼。"; ResetPortrait(); break;
                            case 1: output = "不过我肯定不会拿鱼吓你的。"; Portrait("WillowLaughing"); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 27:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你可以在建造模式中使用泥土建造土路。"; ResetPortrait(); break;
                            case 1: output = "我觉得他们" + TN() + "很漂亮！"; break;
                            case 2: output = "还有，如果你在悬崖底部放置土路，就是一道楼梯了！"; LVLUP(); STL(29); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 28:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "失忆还是有好处的。"; break;
                            case 1: output = "你去哪个地方都是全新的体验！"; break;
                            default: output = "*"; break;
                        }
                        break;

                    case 29:
                        // Stage 29 tests discoverLevel[170], the id unlocked in stage 23. Only the
                        // set taken when that value equals 2 calls LVLUP() and STL(31), on its tdc
                        // 3 step. The other set, which is in English, returns three lines and then
                        // '*' with no calls.
                        if (GameScript.discoverLevel[170] == 2)
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "想要知道我的完美一天是什么样子的吗？"; break;
                                case 1: output = "喝杯咖啡，出去走两步，然后等砍点木头后就去研究蓝图！"; break;
                                case 2: output = "规律的生活能够让我的大脑聚精会神。"; break;
                                case 3: output = "我也想听听你的日常行程！"; LVLUP(); STL(31); break;
                                default: output = "*"; break;
                            }
                        }
                        else
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "Hi " + N() + "!"; break;
                                case 1: output = "I'm super excited to celebrate town events here in " + TN() + "."; break;
                                case 2: output = "When you get a chance, try building that Town Square!"; break;
                                default: output = "*"; break;
                            }
                        }
                        break;
                    case 30:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "那天道顿给我看了看他乱糟糟的房间。"; break;
                            case 1: output = "他甚至都不自己铺床，你敢信？！"; break;
                            case 2: output = "里面的地板上甚至盖满了烂掉的黏黏果核……"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 31:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "那个…"; break;
                            case 1: output = "你不记得打败黑暗巫师前的所有事情了？"; break;
                            case 2: output = "你最喜欢的颜色？你最喜欢的食物？"; break;
                            case 3: output = "你最喜欢的……朋友?"; LVLUP(); STL(33); break;
                            default: output = "*"; break;
                        }
                        break;

                    case 32:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "抱歉，我有点兴奋过头了。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 33:
                        // The id 160 read here is the one the Bubsy branch passes to Unlock at its
                        // stage 5. What Willow says at stage 33, and whether LVLUP() and STL(35)
                        // run on tdc 2, therefore depends on progress in another speaker's branch.
                        if (GameScript.discoverLevel[160] == 2)
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "我的天啊。"; break;
                                case 1: output = "昨晚我试了试酒馆里的软泥布丁。"; break;
                                case 2: output = "我从未吃过这样的美食！！！"; LVLUP(); STL(35); break;
                                default: output = "*"; break;
                            }
                        }
                        else
                        {
                            switch (GameScript.tdc)
                            {
                                // When discoverLevel[160] is not 2, this set returns two lines and
                                // '*' and makes no calls.
                                case 0: output = "如果" + TN() + "能有个酒馆什么的就好了。"; break;
                                case 1: output = "如果我们能找到一名大厨就好了…"; break;
                                default: output = "*"; break;
                            }
                        }
                        break;
                    case 34:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我想要每天晚饭都在" + TN() + "的酒馆吃！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 35:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "听好了，昨天晚上我绝对有看见什么东西站在森林边。"; break;
                            case 1: output = "它……看上去就像是个可怕幽灵！！！"; LVLUP(); STL(37); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 36:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "如果是黑暗巫师的怪物们回来了怎么办！？"; break;
                            default: output = "*"; break;
                        }
                        break;
                    // GetRandomText receives tdc before the increment at the end of the method, so
                    // it sees the same value a scripted case would have matched. The name passed
                    // is the literal "Willow", not the name argument.
                    default:
                        output = GetRandomText("Willow", GameScript.tdc); break;
                }
                break;
            // Willow0 and Willow1 reuse index 1 but never read townsfolkLevel. Their lines depend
            // only on tdc, so the same script plays whatever stage Willow's slot holds.
            case "Willow0":
                curTownsfolk = 1;
                switch (GameScript.tdc)
                {
                    case 0: output = "#!"; break;
                    case 1: output = "这房子跟你这样的大英雄简直就是绝配。"; break;
                    case 2: output = "可是……好像有点空荡荡的！"; break;
                    case 3: output = "#faceLeft"; break;
                    case 4: output = "#faceRight"; break;
                    case 5: output = "#faceDown"; break;
                    case 6: output = "你应该可以造床了吧！"; break;
                    // Copies curTownsfolk, which is 1 at this point, into
                    // GameScript.townsfolkToAddHeartEXP, then calls Unlock(320). This branch makes
                    // no LVLUP or STL call. Its default returns '*' from tdc 8 onward with no
                    // calls.
                    case 7: output = "#unlock"; GameScript.townsfolkToAddHeartEXP = curTownsfolk; Unlock(320); break;
                    default: output = "*"; break;
                }
                break;
            case "Willow1":
                curTownsfolk = 1;
                switch (GameScript.tdc)
                {
                    case 0: output = "#!"; break;
                    case 1: output = "哇哦！！！你的建筑技艺真是炉火纯青！"; break;
                    case 2: output = "#faceLeft"; break;
                    case 3: output = "#faceRight"; break;
                    case 4: output = "#faceDown"; break;
                    case 5: output = "做的好。你现在可以坐在椅子上写规则了" + TN() + "."; break;
                    case 6: output = "更多的果树，更多的粮食，池塘里的鱼也更多了…"; break;
                    // The tdc 7 step runs LVLUP() and STL(14) without checking townsfolkLevel
                    // first, so these calls happen whatever stage index 1 holds when this name is
                    // used.
                    case 7: output = "都靠你了，" + N() + "!"; LVLUP(); STL(14); break;
                    default: output = "*"; break;
                }
                break;
            case "Dalton":
                // Dalton's slot is index 2. Stages 1 to 22 are all scripted; a stage of 0 or
                // anything above 22 gets GetRandomText("Dalton", tdc).
                curTownsfolk = 2;
                switch (GameScript.townsfolkLevel[curTownsfolk])
                {
                    case 1:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "#!"; break;
                            case 1: output = "哇，看来传言是真的啊…"; break;
                            case 2: output = "真的…是你啊！！！"; break;
                            case 3: output = N() + "，将我们从黑暗巫师手中救下的英雄，你还活着！"; break;
                            case 4: output = "#?"; break;
                            case 5: output = "什么？不认识我了？？？"; break;
                            case 6: output = "可我们一起经历过那么多任务…"; break;
                            case 7: output = "嗯…或许是黑暗巫师的魔法抹掉了你的记忆。"; break;
                            case 8: output = "不管怎样，这都值得庆祝一下。"; break;
                            case 9: output = "我决定了，我要立马搬到这个小镇来。"; break;
                            case 10: output = "希望你还记得我以前在冒险途中跟你讲过的那些笑话。"; break;
                            // The tdc 11 step returns '#unlock' and runs Unlock(122), LVLUP() and
                            // STL(3). The id 122 is the index tested in discoverLevel at stage 3,
                            // so the two stages are linked through that value.
                            case 11: output = "#unlock"; Unlock(122); LVLUP(); STL(3); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 2:
                        // Stage 2 picks its lines by whether MenuScript.townName still equals
                        // string.Empty. In C#, == between a null string and string.Empty is false,
                        // so a null townName takes the second set. Neither set makes a call.
                        if (MenuScript.townName == string.Empty)
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "你应该跟薇洛谈谈，给这镇子取个名。"; break;
                                case 1: output = "记得挑点好看的！"; break;
                                default: output = "*"; break;
                            }
                        }
                        else
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "明天一早醒来记得先来我家。"; break;
                                case 1: output = "我给这小镇想了几个好点子！"; break;
                                case 2: output = "也许你还不知道吧，跟床互动就可以提早上床睡觉了。"; break;
                                default: output = "*"; break;
                            }
                        }
                        break;
                    case 3:
                        // Only the set taken when discoverLevel[122] equals 2 reaches Unlock(165),
                        // LVLUP() and STL(4), on its tdc 15 step. The other set returns five lines
                        // and then '*' with no calls.
                        if (GameScript.discoverLevel[122] == 2)
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "嘿 ， " + N() + "!"; break;
                                case 1: output = "你给我造的这座房子真舒服。谢了！"; break;
                                case 2: output = "现在我们这些英雄们总算是可以休息了。"; break;
                                // Portrait changes are pinned to particular steps:
                                // "DaltonEatApple" at tdc 3, "DaltonGulp" at tdc 7,
                                // "DaltonBigEyes" at tdc 11, and ResetPortrait() at tdc 13. Moving
                                // a line also moves the point at which each of these calls
                                // happens.
                                case 3: output = "(CRUNCH.)"; Portrait("DaltonEatApple"); break;
                                case 4: output = "我本来想了个超酷的点子给" + TN() + "."; break;
                                case 5: output = "但一觉醒来给忘记了！"; break;
                                case 6: output = "我想我还是把我们上次见面后听到的笑话给你讲一遍好了。"; break;
                                case 7: output = "(GULP)"; Portrait("DaltonGulp"); break;
                                case 8: output = "好了好了…准备好了吗?!"; break;
                                case 9: output = "两个食人魔走进一家店里。其中一个食人魔对同伴说，你觉得他们这里有人吃么？"; break;
                                case 10: output = "你猜猜另一个食人魔说了什么！！！"; break;
                                case 11: output = "#!"; Portrait("DaltonBigEyes"); break;
                                // Unlike the other steps of this stage, this one takes the town
                                // name from TownNameUppercase() instead of TN().
                                case 12: output = "等下。我想到了点子给" + TownNameUppercase() + "."; break;
                                case 13: output = "要是这座小镇有间商店的话，说不定能吸引来大量的旅行者呢！"; ResetPortrait(); break;
                                case 14: output = "而且每来一个新访客，都能帮助你重拾一点记忆！"; break;
                                case 15: output = "#unlock"; Unlock(165); LVLUP(); STL(4); break;
                                default: output = "*"; break;
                            }
                        }
                        else
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "你好，" + N() + "!"; break;
                                case 1: output = TN() + "这个镇子的名字很不错。"; break;
                                case 2: output = "我相信这里一定能吸引到各式各样的旅人！"; break;
                                case 3: output = "话说，你能帮我建栋房子吗？"; break;
                                case 4: output = "昨晚我真的很不舒服……只能睡在冰冷冷的硬泥地上。"; break;
                                default: output = "*"; break;
                            }
                        }
                        break;
                    case 4:
                        // discoverLevel[165], for the id unlocked at the end of stage 3, chooses
                        // the set. Neither set makes a call, so while Dalton is at stage 4,
                        // talking only returns text and moves tdc on.
                        if (GameScript.discoverLevel[165] == 2)
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "你造了商店！！！"; break;
                                case 1: output = "有机会就来里面找我。我准备了一些特别的礼物！"; break;
                                default: output = "*"; break;
                            }
                        }
                        else
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "哦可恶，后半段笑话我给忘记了。"; break;
                                case 1: output = "也许我的记忆也被黑暗巫师给搞坏了。"; break;
                                default: output = "*"; break;
                            }
                        }
                        break;
                    case 5:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "这个店铺真是太完美了！"; break;
                            case 1: output = "#faceRight"; break;
                            case 2: output = "对了，我存了几样还不错的工具。你想要的话直接拿去好了。"; break;
                            case 3: output = "#moveDown"; break;
                            case 4: output = "#moveLeft"; break;
                            case 5: output = "那幅手套适合用来采摘水果和种植作物。"; break;
                            case 6: output = "#faceRight"; break;
                            case 7: output = "That pickaxe will break any stone or ores around here."; break;
                            case 8: output = "#faceLeft"; break;
                            case 9: output = "还有那把斧子，可以用来砍伐木头！"; break;
                            case 10: output = "#moveRight"; break;
                            // The eleven numbered steps, tdc 0 to 10, are tokens and lines. The
                            // default, reached at tdc 11 and after, returns '*' and runs LVLUP(),
                            // STL(7) and the write of 1 to GameScript.cutsceneLevel[1]. Each later
                            // call with a higher tdc runs the same three again.
                            default: output = "*"; LVLUP(); STL(7); GameScript.cutsceneLevel[1] = 1; break;
                        }
                        break;
                    case 6:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "Now that my shop is open, I’ll have to stock it with cool things every Tuesday and Thursday."; break;
                            case 1: output = "从基础物品到华丽家具，我这里应有尽有！"; break;
                            case 2: output = "再次感谢你的帮助。这绝对能吸引新的旅行者前来" + TN() + "!"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 7:
                        switch (GameScript.tdc)
                        {
                            // Portrait("DaltonStung") is called on the first step of stage 7 and
                            // again on the first step of stage 8. The next ResetPortrait() in this
                            // branch comes at stage 21, tdc 2.
                            case 0: output = "嘿 ， " + N() + "."; Portrait("DaltonStung"); break;
                            case 1: output = "我知道，我知道。我的脸色很差…"; break;
                            case 2: output = "今天早上本来打算拔掉家附近的杂草…"; break;
                            case 3: output = "…结果被一只大龙蜂给蛰了下！！！"; break;
                            case 4: output = "我要做个大捕虫网，把这些臭虫子通通都抓起来！"; LVLUP(); STL(9); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 8:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "给我点时间制作捕虫网吧。"; Portrait("DaltonStung"); break;
                            case 1: output = "我现在动动嘴脸都疼……"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 9:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "喂" + N() + "!"; break;
                            case 1: output = "我的脸好了！看得出来吗?"; break;
                            case 2: output = "还有，我做了个捕虫网，现在我们可以去把那些烦人的龙蜂一网打尽了。"; break;
                            case 3: output = "诺，这个是给你的！"; break;
                            // Unlock(729) runs on tdc 4 together with LVLUP() and STL(11). This
                            // branch passes 122, 165, 729 and 483 to Unlock, and only 122 and 165
                            // are read back through discoverLevel within the branch.
                            case 4: output = "#unlock"; Unlock(729); LVLUP(); STL(11); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 10:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "镇上会出现各种各样的虫子。"; break;
                            case 1: output = "主要还是看季节和时间。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 11:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "记得有次我们在德波罗斯沙漠中找到了一个宝箱么？"; break;
                            case 1: output = "被埋在沙子里面的一整艘飞空艇！"; break;
                            case 2: output = "后来因为我，大家被那只巨大的沙丘蠕虫攻击了…"; break;
                            case 3: output = "我们的冒险真是多姿多彩，" + N() + "."; LVLUP(); STL(13); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 12:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你知道吗，将矿石放进冶炼坊就能变成金属锭了？"; break;
                            case 1: output = "你还可以在伐木场将木头制作成木板。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 13:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "嘿 ， " + N() + "!"; break;
                            case 1: output = "还记得那时候穿越亚历山大森林的时候么？"; break;
                            case 2: output = "薇洛一直讲个不停，翡翠龙都被她吵醒了！"; break;
                            case 3: output = "多亏了我极致的剑技，不然我们都要变烤肉了。"; LVLUP(); STL(15); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 14:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "有次我吃了只虫。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 15:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "嘿 ， " + N() + "!"; break;
                            case 1: output = "我知道你现在肯定忙着重建" + TN() + "什么的，但是……"; break;
                            case 2: output = "可以给我早点帅气家具么？"; break;
                            case 3: output = "我用这份蓝图换了张桌子。如果你能造一张，我就可以写下自己的点子了！"; break;
                            // Same shape as stage 9: Unlock(483), LVLUP() and STL(17) run on the
                            // tdc 4 step. Stage 16 that follows has six steps and no call.
                            case 4: output = "#unlock"; Unlock(483); LVLUP(); STL(17); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 16:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "如果你能给居民们都造张桌子的话，他们就能为你写下自己的要求了！"; break;
                            case 1: output = "我觉得你肯定要成为一个大忙人了……"; break;
                            case 2: output = "#!"; break;
                            case 3: output = "哦！还有……"; break;
                            case 4: output = "试试在自己家造张桌子，看看会发生什么！"; break;
                            case 5: output = "我打赌那样你就可以记录自己的目标了……"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 17:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你有给居民们建造桌子了吗？"; break;
                            case 1: output = "有些人也许会想要住在高地上，或者说想要住在某些特定建筑附近的" + TN() + "."; break;
                            // The exit pair LVLUP() and STL(19) runs on the tdc 2 step, which
                            // holds an English line. Editing or splitting that text must keep the
                            // two calls on the same index.
                            case 2: output = "Try interacting with desks in different houses to see people's current requests!"; LVLUP(); STL(19); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 18:
                        switch (GameScript.tdc)
                        {
                            case 0: output = TN() + "真的很轻松惬意。"; break;
                            case 1: output = "这里所有人都和和气气的，而且我想要抓多少昆虫都行！"; break;
                            case 2: output = "能再跟你结伴也是我求之不得的好事。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 19:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "(CRUNCH.)"; Portrait("DaltonEatApple"); break;
                            case 1: output = "哦嘿" + N() + "."; break;
                            case 2: output = "我一般都在这时候吃黏黏果。"; break;
                            case 3: output = "想吃的话可以分你一个。"; break;
                            // The tdc 4 call makes four calls in order: Portrait("DaltonGulp"),
                            // GiveItem(120, 1), LVLUP() and STL(21). GiveItem sits on a numbered
                            // step, not in the default, so it runs once per pass through the
                            // stage, not on every '*' call.
                            case 4: output = "(GULP)"; Portrait("DaltonGulp"); GiveItem(120, 1); LVLUP(); STL(21); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 20:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "今天我已经筋疲力尽。"; break;
                            case 1: output = "昨晚我努力跑遍了" + TN() + "."; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 21:
                        // Tests townsfolkHasDesk at curTownsfolk, here 2. Only an exact 1 takes
                        // the first set, which runs ResetPortrait(), LVLUP() and STL(23) on tdc 2;
                        // any other value takes the second set, which makes no calls.
                        if (GameScript.townsfolkHasDesk[curTownsfolk] == 1)
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "Helloooooowowowo."; break;
                                case 1: output = "雷金踢咩WAGALAGALAGA！？"; Portrait("DaltonBigEyes"); break;
                                case 2: output = "我在鼓捣自己的新语言。"; ResetPortrait(); LVLUP(); STL(23); break;
                                default: output = "*"; break;
                            }
                        }
                        else
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "嘿 ， " + N() + "!"; break;
                                case 1: output = "我有那么多好点子……"; break;
                                case 2: output = "等有机会了，能不能给我造张桌子？"; break;
                                default: output = "*"; break;
                            }
                        }
                        break;
                    case 22:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "PFFPTPFPTPFT WAGAGA。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    default:
                        output = GetRandomText("Dalton", GameScript.tdc); break;
                }
                break;
            case "Dudley":
                // Dudley's slot is index 3. The stage switch covers 1 to 8 and 10 to 25. Stage 9
                // and anything outside the covered range get GetRandomText("Dudley", tdc).
                curTownsfolk = 3;
                switch (GameScript.townsfolkLevel[curTownsfolk])
                {
                    case 1:
                        switch (GameScript.tdc)
                        {
                            case 0: output = N() + "？真的是你吗？"; break;
                            case 1: output = "天啊，你都长这么大了啊！"; break;
                            case 2: output = "薇洛写信给跟说你在与黑暗巫师的战斗中活了下来！"; break;
                            case 3: output = "我本来还担心你去冒险……"; break;
                            case 4: output = "嗯？你不记得了吗？"; break;
                            case 5: output = "没关系，" + N() + "。重要的是，多亏了你，这个世界现在安全了。"; break;
                            case 6: output = "也许我这把老骨头还能帮忙重建这座小镇。"; break;
                            // Unlock(123) is called here, but no stage in this method tests
                            // discoverLevel[123], unlike 122 and 124 in the Dalton and Laura
                            // branches.
                            case 7: output = "#unlock"; Unlock(123); LVLUP(); STL(2); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 2:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我还记得你第一次出发冒险的那天。"; break;
                            case 1: output = "现在想起来都令人激动！"; break;
                            case 2: output = "对了，有时间来我家坐坐。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 3:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "谢谢你帮我造的房子，" + N() + "."; break;
                            case 1: output = "#faceLeft"; break;
                            case 2: output = "#faceUp"; break;
                            case 3: output = "#faceRight"; break;
                            case 4: output = "真是完美啊。我觉得我会在这里留下很多美好的回忆。"; break;
                            case 5: output = "说到回忆，你还记得怎么钓鱼吗？"; break;
                            case 6: output = "呃……看来我还是从头开始再教你一遍吧。"; break;
                            // The tdc 7 step runs Unlock(732), LVLUP(), STL(5) and then writes 1
                            // to GameScript.cutsceneLevel[3], all before returning '#unlock'.
                            case 7: output = "#unlock"; Unlock(732); LVLUP(); STL(5); GameScript.cutsceneLevel[3] = 1; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 4:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "钓鱼需要耐心。"; break;
                            case 1: output = "千万记得要往鱼的旁边抛饵，别朝鱼头上抛。"; break;
                            case 2: output = "然后只需要坐等鱼饵上钩，然后收线就行了！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 5:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "还记得我们第一次一起钓鱼的时候吗?"; break;
                            case 1: output = "嗯…看来黑暗巫师对你造成的伤害不小啊。"; break;
                            case 2: output = "那时候你还很小。而我嘛，正值壮年！"; break;
                            case 3: output = "我们一起乘着我的那艘旧船前去奥吉沃基湖，钓了整整一天。"; break;
                            case 4: output = "最后你被晒伤了，我只能用冷毛巾给你盖上！"; break;
                            case 5: output = "不过我们在水上还是玩得很开心。"; break;
                            case 6: output = "现在多亏了你，世界各地的人们可以再次过上那样的日子了。"; LVLUP(); STL(7); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 6:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "薇洛总是谈到你。"; break;
                            case 1: output = "她说你是所有人的楷模。这点我非常同意！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 7:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "嘿 ， " + N() + "。我有些事昨天忘说了。"; break;
                            case 1: output = "你出去冒险的时候，我这老头发掘了自己的园艺天赋！"; break;
                            case 2: output = "我在自家旧农场里面种了各种各样的蔬菜。很有满足感。"; break;
                            // GiveItem(2, 20) runs on the numbered tdc 3 step, so it runs once per
                            // pass. GiveItem(140, 6) sits in the default together with LVLUP() and
                            // STL(10), so it runs on every call with tdc 6 or higher, not only the
                            // first.
                            case 3: output = "如果你想要尝试种庄稼的话，请收下这个。"; GiveItem(2, 20); break;
                            case 4: output = "首先你需要耕土，然后再在上面放置作物！"; break;
                            case 5: output = "索伦里有许多种作物。我相信你肯定能找齐！"; break;
                            default: output = "*"; GiveItem(140, 6); LVLUP(); STL(10); break;
                        }
                        break;
                    case 8:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "胡萝卜需要大约2天才能熟成。"; break;
                            case 1: output = "你可以拿去露珠卖掉或者是用来当烹饪原料。"; break;
                            case 2: output = "嗯…这时候就得来块胡萝卜蛋糕了。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    // Stage numbers step from 8 to 10 here. Stage 8 makes no call and returns '*'
                    // from tdc 3.
                    case 10:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "自从你击败黑暗巫师后，我去了不少地方。"; break;
                            case 1: output = "许多城镇都在重建，知道和平重现的人们都很高兴。"; LVLUP(); STL(12); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 11:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "That Dalton fellow seems to be a very good friend of yours."; break;
                            case 1: output = "Good friends like him are hard to come by!"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 12:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "好好休息非常重要。"; break;
                            case 1: output = "如果你在自己的床上睡觉，第二天你能获得额外的25%能量。"; break;
                            case 2: output = "你必须好好对待自己的身体，" + N() + "!"; LVLUP(); STL(14); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 13:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我这个老头很喜欢你的小镇。"; break;
                            case 1: output = "做的好，" + N() + "."; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 14:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你好" + N() + "!"; break;
                            case 1: output = "我有些特别的东西想要跟你分享。"; break;
                            case 2: output = "这能够提供帮助" + TN() + " and even allow you to master new hobbies faster."; break;
                            case 3: output = "但是……还没有准备好。"; break;
                            case 4: output = "明天再来问我。"; LVLUP(); STL(16); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 15:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我的点子绝对能让你一整天元气满满！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 16:
                        // This test reads townsfolkHasDesk at the fixed index 0, not at
                        // curTownsfolk, which is 3 here; Dalton's and Laura's desk tests use
                        // curTownsfolk. Only an exact 1 takes the first set.
                        if (GameScript.townsfolkHasDesk[0] == 1)
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "好了，准备好了吗，" + N() + "?"; break;
                                case 1: output = "这就是我一直在鼓捣的蓝图！"; break;
                                // Unlock(169), LVLUP() and STL(18) run at tdc 2 of the first set
                                // only. The second set returns three lines and '*' with no calls.
                                case 2: output = "#unlock"; Unlock(169); LVLUP(); STL(18); break;
                                default: output = "*"; break;
                            }
                        }
                        else
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "你 好 ， " + N() + "."; break;
                                case 1: output = "在我给你这份蓝图前，你应该努力给自己造张桌子。"; break;
                                case 2: output = "我相信你肯定很忙，桌子应该能够帮助你好好整理" + TN() + "."; break;
                                default: output = "*"; break;
                            }
                        }
                        break;
                    case 17:
                        switch (GameScript.tdc)
                        {
                            case 0: output = TN() + "绝对能够成为一个大热门地点，毕竟我们现在有了一间咖啡店。"; break;
                            case 1: output = "一杯温暖人心的咖啡和一份甜甜圈是清晨的最佳选择了。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 18:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "嘿 ， " + N() + "."; break;
                            case 1: output = "既然你是索伦的英雄……"; break;
                            case 2: output = "每天在咖啡馆的第一份订单是免费的！"; break;
                            case 3: output = "不要忘了早上来这逛逛。"; LVLUP(); STL(20); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 19:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我的咖啡不要加糖也不要加奶。"; break;
                            case 1: output = "没什么比的上那种浓郁苦味了！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 20:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "噢！我昨天忘记给你这个了。"; break;
                            case 1: output = "我太公传给我的这份蓝图。"; break;
                            // Stage 20 is two lines followed by an '#unlock' step that runs
                            // Unlock(481), LVLUP() and STL(22). Stage 22 repeats the shape with
                            // Unlock(60) at tdc 4.
                            case 2: output = "#unlock"; Unlock(481); LVLUP(); STL(22); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 21:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "也许有一天你能收集索伦里面的所有蓝图。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 22:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "嘿 ， " + N() + "."; break;
                            case 1: output = "Did you know that if you leave tree stumps, the trees will grow back?"; break;
                            case 2: output = "如果想要弄额外木材的话，这是个森林再利用的好方法。"; break;
                            case 3: output = "给，不要忘记栽树！"; break;
                            case 4: output = "#unlock"; Unlock(60); LVLUP(); STL(24); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 23:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "有人认为有些特殊图腾能够让你种出不一样的树……"; break;
                            case 1: output = "但是我从来没有见过这种东西！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 24:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "嘿 ， " + N() + "."; break;
                            case 1: output = "你有在检查自宅桌子上的\"个人目标\"吧?"; break;
                            case 2: output = "如果你还没有造桌子的话，我建议你赶紧着手！"; break;
                            // Here the exit pair sits in the default rather than on a numbered
                            // step, so every call from tdc 3 upward makes the LVLUP() and STL(26)
                            // calls again.
                            default: output = "*"; LVLUP(); STL(26); break;
                        }
                        break;
                    case 25:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "尝试与碰到的所有物件与家具互动。"; break;
                            case 1: output = "你永远也不知道自己能找到什么！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    default:
                        output = GetRandomText("Dudley", GameScript.tdc); break;
                }
                break;
            case "Laura":
                // Laura's slot is index 4. Stages 1 to 23 are all scripted, and other values get
                // GetRandomText("Laura", tdc).
                curTownsfolk = 4;
                switch (GameScript.townsfolkLevel[curTownsfolk])
                {
                    case 1:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我的笔记本呢…明明放在背包里了！"; break;
                            case 1: output = "我怎么会弄丢了？所有珍贵的记录都在上面呢…"; break;
                            case 2: output = "地上也没有。难道…难道我丢在那里了？？或许我—"; break;
                            case 3: output = "#!"; break;
                            case 4: output = "哦……你好。"; break;
                            case 5: output = "抱歉，太入神了没看到你。有时候我就会这样太投入了。"; break;
                            case 6: output = "我是劳拉。探索索伦万事万物的研究员。"; break;
                            case 7: output = "或许你也听到了，我的笔记本不见了。"; break;
                            case 8: output = "如果你有找到的话，请务必告诉我！"; break;
                            case 9: output = "待会儿见。我得去森林里再看一眼。"; break;
                            // The '#LauraDisappear' token is returned by the same call that runs
                            // LVLUP() and STL(2). The steps before it include a '#!' token at tdc
                            // 3, which also uses up a step.
                            case 10: output = "#LauraDisappear"; LVLUP(); STL(2); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 2:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我的笔记本一定就在这附近……"; break;
                            case 1: output = "找到的话请告诉我！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 3:
                        switch (GameScript.tdc)
                        {
                            // This stage changes the portrait three times: "LauraMessy" at tdc 0,
                            // "LauraMessySad" at tdc 6 and "LauraMessy" again at tdc 10. Laura's
                            // branch contains no ResetPortrait() call.
                            case 0: output = "唉…没找到啊…"; Portrait("LauraMessy"); break;
                            case 1: output = "我树上去过，洞里穿过，甚至还掉进过一个-"; break;
                            case 2: output = "#!"; break;
                            case 3: output = "是我的笔记本吗？你找到了！！！"; break;
                            case 4: output = "我的所有笔记和研究，都完完全全记录在了这里面-"; break;
                            case 5: output = "#?"; break;
                            case 6: output = "啊…不！根本看不清了…"; Portrait("LauraMessySad"); break;
                            case 7: output = "每一页都被浸透了。"; break;
                            case 8: output = "看来我得重头开始了…"; break;
                            case 9: output = "#!"; break;
                            case 10: output = "等等，你能不能帮我一起研究！?"; Portrait("LauraMessy"); break;
                            case 11: output = "如果我们合作的话，那就能事半功倍了。"; break;
                            case 12: output = "就这样决定了。我要搬去你的小镇！"; break;
                            // The tdc 13 step runs Unlock(124), LVLUP() and STL(4). Stage 4 tests
                            // discoverLevel[124], the same id.
                            case 13: output = "#unlock"; Unlock(124); LVLUP(); STL(4); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 4:
                        // Stage 4 picks its set by whether discoverLevel[124] equals 2. Neither
                        // set makes an exit call. The second set calls Portrait("LauraMessy")
                        // again on its first step.
                        if (GameScript.discoverLevel[124] == 2)
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "谢谢你给我造了一座房子，" + N() + "."; break;
                                case 1: output = "我们赶紧去里面瞧瞧吧！"; break;
                                default: output = "*"; break;
                            }
                        }
                        else
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "哦?你是" + N() + "?这名字听上去就像是个英雄！"; Portrait("LauraMessy"); break;
                                case 1: output = "好吧" + N() + ", 我需要跟你谈谈要紧事情……"; break;
                                case 2: output = "赶紧给我造栋房子！"; break;
                                default: output = "*"; break;
                            }
                        }
                        break;
                    case 5:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "哇哦！这里面好舒服！"; break;
                            case 1: output = "#faceLeft"; break;
                            case 2: output = "#faceUp"; break;
                            case 3: output = "#faceRight"; break;
                            case 4: output = "谢谢你让我留在" + TN() + "."; break;
                            // The last numbered step, tdc 5, runs LVLUP(), STL(7) and writes 1 to
                            // GameScript.cutsceneLevel[4]. The default after it only returns '*'.
                            case 5: output = "我们绝对能够研究出万千世界！"; LVLUP(); STL(7); GameScript.cutsceneLevel[4] = 1; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 6:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "好激动，能够重启研究了，就在" + TN() + "!"; break;
                            case 1: output = "明天我要好好转一转。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 7:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "嗯……是的……"; break;
                            case 1: output = "黏黏果饱满多汁，桃果则是酸咸生津。"; break;
                            case 2: output = "#!"; break;
                            case 3: output = "哦你好啊，" + N() + "."; break;
                            case 4: output = "我刚在弄针对索伦水果的新研究。"; LVLUP(); STL(9); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 8:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "嗯……但是为什么李果是蓝的？"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 9:
                        switch (GameScript.tdc)
                        {
                            case 0: output = N() + "!!!"; break;
                            case 1: output = "今早我想到一个惊人的点子！！！"; break;
                            case 2: output = "你看啊，我把所有发现都写在小笔记本里面了。"; break;
                            case 3: output = "只是些话而已！言语最为无聊了！"; break;
                            case 4: output = "如果我想要跟索伦分享我的研究，我就需要一些夺人耳目的……"; break;
                            case 5: output = "工具准备好，" + N() + "."; break;
                            case 6: output = "我们要建造全索伦最大的博物馆了！"; break;
                            // Unlock(161) runs with LVLUP() and STL(11) on tdc 7. No stage in this
                            // method reads discoverLevel[161].
                            case 7: output = "#unlock"; Unlock(161); LVLUP(); STL(11); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 10:
                        switch (GameScript.tdc)
                        {
                            case 0: output = TN() + "的博物馆涵盖水果，植物，昆虫和鱼，一切应有尽有！"; break;
                            case 1: output = "但是要留哪个房间给杂物呢！？"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 11:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "博物馆怎么样了，" + N() + "?"; break;
                            case 1: output = "我等不及展示我们的发现了！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 12:
                        switch (GameScript.tdc)
                        {
                            case 0: output = N() + "!!!"; break;
                            case 1: output = "我今早刚在跟薇洛聊天，然后……"; break;
                            case 2: output = "她说你是索伦的大英雄！！！"; break;
                            case 3: output = "这么重要的事情，难道不应该告诉我么！？"; break;
                            case 4: output = "#moveUp"; break;
                            case 5: output = "#moveUp"; break;
                            case 6: output = "#faceLeft"; break;
                            case 7: output = "哇哦……博物馆看上去好棒。"; break;
                            case 8: output = "#moveDown"; break;
                            case 9: output = "#moveDown"; break;
                            case 10: output = "#faceRight"; break;
                            case 11: output = "好了，英雄！是时候接受你的下一项大任务了……"; break;
                            case 12: output = "将索伦里面所有东西都捐一份给博物馆！"; break;
                            case 13: output = "我们将携手打造索伦最伟大的知识宝库！！！"; break;
                            // The default, from tdc 14 onward, returns '*' and runs LVLUP(),
                            // STL(14) and the write of 1 to GameScript.cutsceneLevel[5]. Each
                            // further call repeats all three.
                            default: output = "*"; LVLUP(); STL(14); GameScript.cutsceneLevel[5] = 1; break;
                        }
                        break;
                    case 13:
                        // Passes GameScript.structureUpgradeEXP[21] to GetUpgradeLevelAndRemainder
                        // and compares element 0 of the returned array with 3. For example,
                        // element 0 equal to 2 takes the first set, and 3 or more takes the
                        // second. The returned array needs at least one element or the [0] read
                        // throws. Neither set makes a call.
                        if (GetUpgradeLevelAndRemainder(GameScript.structureUpgradeEXP[21])[0] < 3)
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "看来现在只有西翼开放了。"; break;
                                case 1: output = "如果我们把博物馆升级，我们说不定就能展示更多物件了！"; break;
                                default: output = "*"; break;
                            }
                        }
                        else
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "给博物馆找展品的工作做的不错，" + N() + "."; break;
                                case 1: output = "现在这里已经感觉像是全索伦最棒的一间了！"; break;
                                default: output = "*"; break;
                            }
                        }
                        break;
                    case 14:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我的梦想就是研究索伦中的所有物件-最罕见的也不放过。"; break;
                            case 1: output = "多亏了你，我也许能够梦想成真了！"; break;
                            // Stages 14 and 18 put LVLUP() and STL in the default. Both run again
                            // on each call once tdc reaches 2, past the last line of each stage.
                            default: output = "*"; LVLUP(); STL(16); break;
                        }
                        break;
                    case 15:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你知道有种鱼的鳞片上长着宝石吗？"; break;
                            case 1: output = "我听说那些宝石会随着季节变换！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 16:
                        // Uses townsfolkHasDesk at curTownsfolk, which is 4 here. Only the set
                        // taken for an exact 1 runs LVLUP() and STL(18), and it runs them in its
                        // default, so they repeat from tdc 3. The other set returns two lines and
                        // '*'.
                        if (GameScript.townsfolkHasDesk[curTownsfolk] == 1)
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "人们真的以你为榜样，" + N() + "."; break;
                                case 1: output = "你不仅拯救了世界，你还建造了全索伦最棒的小镇！"; break;
                                case 2: output = "我觉得" + TN() + "能够成为一颗明星。"; break;
                                default: output = "*"; LVLUP(); STL(18); break;
                            }
                        }
                        else
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "嘿，道顿之前在跟我有关桌子的点子……"; break;
                                case 1: output = "你可以给我造一张吗！？"; break;
                                default: output = "*"; break;
                            }
                        }
                        break;
                    case 17:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "为什么道顿这么喜欢黏黏果?"; break;
                            case 1: output = "根本没有金铃好吃嘛。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 18:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你可以通过捐赠露珠，木板以及砖块升级博物馆。"; break;
                            case 1: output = "其实吧，这里的大部分建筑" + TN() + "都可以升级！"; break;
                            default: output = "*"; LVLUP(); STL(20); break;
                        }
                        break;
                    case 19:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你知道吗，龙蜂可以长到最长一尺？"; break;
                            case 1: output = "他们甚至可以直接抓鱼！"; break;
                            case 2: output = "我是觉得有点吓人啦……"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 20:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "嘿 ， " + N() + "!"; break;
                            case 1: output = "早上我在整理旧物……"; break;
                            case 2: output = "然后找到了一份蓝图！我觉得你应该会喜欢的！"; break;
                            // Unlock(208), LVLUP() and STL(22) run on tdc 3. Stage 22 tests
                            // discoverLevel[208], the same id.
                            case 3: output = "#unlock"; Unlock(208); LVLUP(); STL(22); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 21:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我喜欢读书。"; break;
                            case 1: output = "你知道吗，索伦有一座大图书馆？"; break;
                            case 2: output = "也许哪天我们能够一起去那里看看，" + N() + "!"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 22:
                        // When discoverLevel[208] equals 2, the first set runs LVLUP() and STL(24)
                        // in its default, from tdc 3 onward. Otherwise four lines are returned and
                        // then '*', with no calls.
                        if (GameScript.discoverLevel[208] == 2)
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "Nice job with building the Quest Board!"; break;
                                case 1: output = "Now the Townsfolk can post any quests that they may have."; break;
                                case 2: output = "I bet you could get some really neat rewards from it!"; break;
                                default: output = "*"; LVLUP(); STL(24); break;
                            }
                        }
                        else
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "I was walking around " + TN() + " and I can't help but think..."; break;
                                case 1: output = "This is already the prettiest town I've ever seen!"; break;
                                case 2: output = "请 保 持 这 样 的 上 佳 表 现 ， " + N() + "."; break;
                                case 3: output = "Also, have you tried building that Blueprint I gave you? It's the Quest Board!"; break;
                                default: output = "*"; break;
                            }
                        }
                        break;
                    case 23:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "Those 4 Museum Pedestals in the entrance room are for really rare items."; break;
                            case 1: output = "I have no idea how to get them!"; break;
                            default: output = "*"; break;
                        }
                        break;
                    default:
                        output = GetRandomText("Laura", GameScript.tdc); break;
                }
                break;
            case "Bubsy":
                // Bubsy's slot is index 5. Stages 1 to 34 are all scripted, and other values get
                // GetRandomText("Bubsy", tdc).
                curTownsfolk = 5;
                switch (GameScript.townsfolkLevel[curTownsfolk])
                {
                    case 1:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你好啊。"; break;
                            case 1: output = "在森林里散步时不经意的就到了这座小镇。"; break;
                            case 2: output = "有人说你叫" + N() + "，是索伦的英雄。"; break;
                            case 3: output = "嗯……我以为你会更具……英雄气呢。"; break;
                            case 4: output = "我叫巴布西，是索伦最伟大的厨师和时尚鉴赏家。"; break;
                            case 5: output = "这个地方看上去急需我的佳肴与时尚感。"; break;
                            case 6: output = "我的招牌菜软泥布丁或者泡泡龙饮品绝对会让你的镇民们满意的。"; break;
                            // Unlock(125), LVLUP() and STL(2) run on tdc 7. Stage 2 tests
                            // discoverLevel[125], but neither of its sets makes any call.
                            case 7: output = "#unlock"; Unlock(125); LVLUP(); STL(2); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 2:
                        if (GameScript.discoverLevel[125] == 2)
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "谢谢你给我造了房子，英雄。"; break;
                                case 1: output = "要不要进来喝杯茶？"; break;
                                default: output = "*"; break;
                            }
                        }
                        else
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "怎么样？我可不要睡在地上。"; break;
                                case 1: output = "我家应该建在所有人都能注视到的地方。"; break;
                                default: output = "*"; break;
                            }
                        }
                        break;
                    case 3:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "Hmm..."; break;
                            case 1: output = "这里比我以前常待的地方要小不少，不过也差不多了。"; break;
                            case 2: output = "跟我们的英雄住在一个镇上已经算是超大的福利了。"; break;
                            case 3: output = "好吧……接下来我要梳洗下我的羽毛了。"; break;
                            case 4: output = "也许明天我们一起在" + TN() + "转转。"; break;
                            // The default, from tdc 5 onward, runs LVLUP(), STL(5) and writes 1 to
                            // GameScript.cutsceneLevel[6]. Each later call repeats all three.
                            default: output = "*"; LVLUP(); STL(5); GameScript.cutsceneLevel[6] = 1; break;
                        }
                        break;
                    case 4:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你熟悉索伦的时尚潮流吗？"; break;
                            case 1: output = "这围巾就是我的智慧与个性的证明。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 5:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "早上好，" + N() + "."; break;
                            case 1: output = "我带来" + TN() + "需要的东西了。"; break;
                            case 2: output = "镇民只吃黏黏果、树枝和石头的日子一去不复返了。"; break;
                            // Unlock(160) sits in the default together with LVLUP() and STL(6), so
                            // it runs on every call with tdc 3 or more. The id 160 is tested in
                            // stage 6 here and in Willow's stage 33.
                            default: output = "*"; Unlock(160); LVLUP(); STL(6); break;
                        }
                        break;
                    case 6:
                        // Stage 6 picks its set by whether discoverLevel[160] equals 2. Neither
                        // set makes a call, so nothing in this method moves past stage 6 from
                        // here.
                        if (GameScript.discoverLevel[160] == 2)
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "酒馆……看起来好壮观。"; break;
                                case 1: output = "我们现在就进去烹饪料理杰作吧！"; break;
                                default: output = "*"; break;
                            }
                        }
                        else
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "啊，饿死我了。"; break;
                                case 1: output = "道顿再给我黏黏果的话，我都要吐了。"; break;
                                case 2: output = "如果你已准备好烹饪真正的食物的话，那就去造酒馆吧，" + N() + "!"; break;
                                default: output = "*"; break;
                            }
                        }
                        break;
                    case 7:
                        // Stage 7 is the longest in this method, with numbered steps tdc 0 to 33.
                        // Most of them are #moveUp, #moveRight, #moveLeft, #faceDown and #faceLeft
                        // tokens placed between explanatory lines. The calls wait for the default
                        // at tdc 34.
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我的天……这个酒馆造得真不错。"; break;
                            case 1: output = "我们就在这里烹饪出杰作吧！"; break;
                            case 2: output = "#moveUp"; break;
                            case 3: output = "#faceLeft"; break;
                            case 4: output = "My mind is racing with the possibilities... There are so many recipes to discover!"; break;
                            case 5: output = "#moveDown"; break;
                            case 6: output = "#faceRight"; break;
                            case 7: output = "你知道吗，要是你足够努力的话，就可以成为整个索伦第二棒的厨师。"; break;
                            case 8: output = "最棒的厨师，自然一直都会是我了。"; break;
                            case 9: output = "就让我在这新酒馆里，教教你怎么好好烹饪食物吧。"; break;
                            case 10: output = "#moveUp"; break;
                            case 11: output = "#moveRight"; break;
                            case 12: output = "#moveUp"; break;
                            case 13: output = "#moveRight"; break;
                            case 14: output = "#faceDown"; break;
                            case 15: output = "你可以在这里添加食材进行调制，然后发现新的食谱。"; break;
                            case 16: output = "#moveRight"; break;
                            case 17: output = "#faceDown"; break;
                            case 18: output = "这是泡泡锅，是三种烹饪方式之一。"; break;
                            case 19: output = "跟它互动，将两种有效的食材调制在一起！！"; break;
                            case 20: output = "#moveLeft"; break;
                            case 21: output = "#moveLeft"; break;
                            case 22: output = "#moveLeft"; break;
                            case 23: output = "#faceDown"; break;
                            case 24: output = "这是食品贮藏柜，在这里可以查看当前正在出售的菜肴。"; break;
                            case 25: output = "镇民们每天都会来吃饭，然后给你露珠！"; break;
                            case 26: output = "#moveLeft"; break;
                            case 27: output = "#moveUp"; break;
                            case 28: output = "#faceDown"; break;
                            case 29: output = "这里存放着你已经发现的食谱。"; break;
                            case 30: output = "发现新的食谱后，可以在这里立即烹饪出来。"; break;
                            case 31: output = "#moveLeft"; break;
                            case 32: output = "#faceDown"; break;
                            case 33: output = "怎么样？到四处看看吧！"; break;
                            // From tdc 34 onward the default returns '*' and runs LVLUP(), STL(9)
                            // and the write of 1 to GameScript.cutsceneLevel[7]. Each further call
                            // repeats all three.
                            default: output = "*"; LVLUP(); STL(9); GameScript.cutsceneLevel[7] = 1; break;
                        }
                        break;
                    case 8:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "每天食品贮藏柜内的菜肴都会变成露珠。"; break;
                            case 1: output = "烹饪可以致富的哦！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 9:
                        // From stage 9 through stage 31, odd stages put LVLUP() and an STL call in
                        // their default, and even stages return lines and '*' with no calls. In
                        // each of those odd stages the STL argument is the stage number plus 2;
                        // stage 9, for example, calls STL(11).
                        switch (GameScript.tdc)
                        {
                            case 0: output = "啊，那个道顿，怎么全身一股烂水果味道。"; break;
                            case 1: output = "我每天早晨都要在池塘里洗澡，这样体味就好闻了。"; break;
                            default: output = "*"; LVLUP(); STL(11); break;
                        }
                        break;
                    case 10:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你最近在酒馆里经常烹饪吗？"; break;
                            case 1: output = "别以为你已经是比我更棒的厨师了啊。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 11:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "前几天薇洛给我烤了些饼干。"; break;
                            case 1: output = "真不忍心告诉她其实都完全下不了口。"; break;
                            case 2: output = "我们的天赋可是万里无一啊，" + N() + "."; break;
                            default: output = "*"; LVLUP(); STL(13); break;
                        }
                        break;
                    case 12:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "在酒馆里烹饪的感觉怎么样，是不是很享受啊？"; break;
                            case 1: output = "我听镇民说现在你烹饪出来的菜肴超棒。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 13:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你知道吗？我本来的毛色其实是蓝色的。"; break;
                            case 1: output = "我喜欢泡草药浴，毛色就变成了鲜艳的绿色。"; break;
                            case 2: output = "你泡澡过吗？"; break;
                            default: output = "*"; LVLUP(); STL(15); break;
                        }
                        break;
                    case 14:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我已经在酒馆里烹饪出了五种杰作，你懂的。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 15:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我其实挺喜欢杜德利那人的。"; break;
                            case 1: output = "他说他们认为我的毛色很好看。"; break;
                            case 2: output = "我觉得他的帽子挺时髦。"; break;
                            default: output = "*"; LVLUP(); STL(17); break;
                        }
                        break;
                    case 16:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我不是吹嘘，只是……"; break;
                            case 1: output = "我觉得我的眉毛形状冠绝" + TN() + "."; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 17:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "这些烦人的戈哔一直在烦我。"; break;
                            case 1: output = "难道除了整天制造噪音他们就不能让我做其他事情么？"; break;
                            case 2: output = "什么Poogy这的，Woogy那的…到底是啥意思？"; break;
                            default: output = "*"; LVLUP(); STL(19); break;
                        }
                        break;
                    case 18:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你还是这么美丽动人啊，" + N() + "."; break;
                            case 1: output = "你用什么牌子的洗发露啊？"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 19:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你好，" + N() + "..."; break;
                            case 1: output = "我有要事相问。"; break;
                            case 2: output = "你认为，镇子里的谁最漂亮呢？"; break;
                            case 3: output = "我给你仔细考虑答案的机会，"; break;
                            default: output = "*"; LVLUP(); STL(21); break;
                        }
                        break;
                    case 20:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "扪心自问吧。我是最美丽的！"; break;
                            case 1: output = "你知道这是真的。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 21:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你知道吗？任何一位镇民见到你都会情不自禁喜欢上你哦。"; break;
                            case 1: output = "毕竟你是拯救索伦的大英雄。谁不想讨你的欢心呢？"; break;
                            case 2: output = "我竟然还是个单身狗。"; break;
                            case 3: output = "…不过我打算找另一半了。"; break;
                            default: output = "*"; LVLUP(); STL(23); break;
                        }
                        break;
                    case 22:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "那么？你喜欢什么类型？"; break;
                            case 1: output = "我喜欢强壮的英雄类型。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 23:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "人们总是称赞我的紫色围巾。"; break;
                            case 1: output = "这是梅红色…不是紫色。"; break;
                            default: output = "*"; LVLUP(); STL(25); break;
                        }
                        break;
                    case 24:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我的衣柜里总是摆满最新最时髦的衣服。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 25:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "昨天，道顿喝了我的李果汁。"; break;
                            case 1: output = "你敢相信吗？他居然只说这……还行？"; break;
                            case 2: output = "大概有的人的味蕾就是这么不发达吧。"; break;
                            default: output = "*"; LVLUP(); STL(27); break;
                        }
                        break;
                    case 26:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我很容易就会被激怒。"; break;
                            case 1: output = "你会因为什么被激怒呢，" + N() + "?"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 27:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "所有人都喜欢咖啡和甜甜圈。"; break;
                            case 1: output = "这些平淡无味的东西不合我的胃口。"; break;
                            case 2: output = "我更喜欢花草茶和青草吐司。"; break;
                            default: output = "*"; LVLUP(); STL(29); break;
                        }
                        break;
                    case 28:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你有最喜欢的点心吗？"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 29:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "那个叫劳拉的女孩子似乎挺聪明。"; break;
                            case 1: output = "她的眼镜不是设计师品牌真是太可惜了。"; break;
                            default: output = "*"; LVLUP(); STL(31); break;
                        }
                        break;
                    case 30:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我的衣服都是设计师设计的。"; break;
                            case 1: output = "什么？它们确实花费很多露珠。"; break;
                            case 2: output = "这些花出去的露珠都是值得的。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 31:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你好，" + N() + "。今天怎么样啊？"; break;
                            case 1: output = "今天早上一块陨石砸中了我的脑袋！"; break;
                            default: output = "*"; LVLUP(); STL(33); break;
                        }
                        break;
                    case 32:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "还好，我华丽的羽毛没有被破坏掉。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 33:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我有很重要的东西要给你看。"; break;
                            case 1: output = "这是一个蓝图，我想大家都可以用。"; break;
                            case 2: output = "我看这些人穿着丑陋的服装就觉得恶心！"; break;
                            // Stage 33 breaks the odd-stage pattern: Unlock(482), LVLUP() and
                            // STL(35) run on the numbered tdc 3 step, not in the default. Stage 34
                            // returns one line and '*'.
                            case 3: output = "#unlock"; Unlock(482); LVLUP(); STL(35); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 34:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你的衣服还挺有范。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    default:
                        output = GetRandomText("Bubsy", GameScript.tdc); break;
                }
                break;
            case "Ash":
                // Ash's slot is index 6. Stages 1 to 20 are scripted, and other values get
                // GetRandomText("Ash", tdc).
                curTownsfolk = 6;
                switch (GameScript.townsfolkLevel[curTownsfolk])
                {
                    case 1:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "嘿，你！"; break;
                            case 1: output = "你可不可以帮帮我！？这些球球怪要吃掉我了！"; break;
                            case 2: output = "我把我的哨子丢在那儿了……拿起来吹一下吧！"; break;
                            // '#FocusCam' is returned as text like any other token. Stage 1 has no
                            // LVLUP or STL call, and its default returns '*' with no call.
                            case 3: output = "#FocusCam"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 2:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "Whew..."; break;
                            case 1: output = "真是好险。"; break;
                            case 2: output = "非常感谢你帮助我。"; break;
                            case 3: output = "我叫艾许。是魔尘矿井里采矿的！"; break;
                            case 4: output = "哈？" + N() + "？这名字是？索伦的英雄吗？"; break;
                            case 5: output = "哇……你就是那个大英雄！？"; break;
                            case 6: output = "好极了！很荣幸见到你，" + N() + "."; break;
                            case 7: output = "#moveRight"; break;
                            case 8: output = "从现在开始我必须要更加小心了。"; break;
                            case 9: output = "#faceLeft"; break;
                            case 10: output = "我不能总是指望着被大英雄救啊。"; break;
                            case 11: output = "#!"; break;
                            case 12: output = "你帮助了我，我以后会报答你的。"; break;
                            case 13: output = "你住在" + TN() + "，是吧？大家都总是谈论那里呢。"; break;
                            case 14: output = "我以后会去看看的。我会给你带很好的礼物哦！"; break;
                            // The default, from tdc 15 onward, runs LVLUP(), STL(4) and writes 1
                            // to GameScript.cutsceneLevel[10]. Each further call repeats them.
                            default: output = "*"; LVLUP(); STL(4); GameScript.cutsceneLevel[10] = 1; break;
                        }
                        break;
                    case 3:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "这些球球怪真是凶狠。"; break;
                            case 1: output = "不过它们攻击我们矿工，我也不好责怪。"; break;
                            case 2: output = "这是它们的家园。但是我总得赚点露珠吧。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 4:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "嘿 ， " + N() + "!"; break;
                            case 1: output = "我决定停下来看看" + TN() + "."; break;
                            case 2: output = "那些故事都是真的，这个镇子真漂亮！"; break;
                            case 3: output = "#!"; break;
                            case 4: output = "噢！给你，谢谢你在洞穴里救了我，不给我都要忘记了。"; break;
                            // The calls here run in the order LVLUP(), STL(6), Unlock(721), unlike
                            // Willow's branch, where Unlock comes first. All three repeat on every
                            // call from tdc 5.
                            default: output = "*"; LVLUP(); STL(6); Unlock(721); break;
                        }
                        break;
                    case 5:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我在洞穴的深处发现了这些手套……一定是什么人丢掉的！"; break;
                            case 1: output = "知道吗？使用更好的工具，就有更高的几率获得额外材料。"; break;
                            case 2: output = "传说甚至还有黄金工具！我希望我有一个黄金镐……"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 6:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你好，" + N() + "."; break;
                            case 1: output = "你知道的，在我们相见之后，我就有些想知道你的更多事情。"; break;
                            case 2: output = "I just had to come back here to ask you something."; break;
                            case 3: output = "我可不可以留在这里帮助你重建" + TN() + "?"; break;
                            case 4: output = "我的家在魔尘洞窟边上，它……灰尘挺多的。"; break;
                            case 5: output = "此外，我还可以帮忙收集建筑材料。"; break;
                            case 6: output = "我们还可以一起出去玩，我还可以和你约会！"; break;
                            case 7: output = "Huh?"; break;
                            case 8: output = "我们以后多出去玩吧，" + TN() + "这很好！"; break;
                            case 9: output = "耶！一起去吧，" + N() + "!"; break;
                            // Unlock(126) runs after LVLUP() and STL(8) in the default, on every
                            // call from tdc 10. No stage in this method tests discoverLevel[126].
                            default: output = "*"; LVLUP(); STL(8); Unlock(126); break;
                        }
                        break;
                    case 7:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "如果有东西坏了我就可以修好，到时请来找我。"; break;
                            case 1: output = "I built a chair before."; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 8:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "嘿 ， " + N() + "!"; break;
                            case 1: output = "我在捣鼓新的蓝图，那东西可以让你获得更多的建筑材料。"; break;
                            case 2: output = "明天再来问我。我等不及要给你看这个了！"; break;
                            default: output = "*"; LVLUP(); STL(10); break;
                        }
                        break;
                    case 9:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我可以驯服球球怪吗？"; break;
                            case 1: output = "我真的很想要养一只……"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 10:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "好，就是这个了！"; break;
                            case 1: output = "I call it the Quarry! If you build this structure, us Townsfolk can pull up new ore deposits for you!"; break;
                            case 2: output = "谁知道我们还可以开采出其他什么稀奇又有趣的东西！？"; break;
                            // Unlock(166) runs in the default after LVLUP() and STL(12), from tdc
                            // 3 onward. Stage 13 tests discoverLevel[166].
                            default: output = "*"; LVLUP(); STL(12); Unlock(166); break;
                        }
                        break;
                    case 11:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "当黑暗巫师还存活的时候，在魔尘洞窟采矿更加危险。"; break;
                            case 1: output = "如果你觉得球球怪很坏，大概是没见过这儿的吸血蝙蝠、巨大软泥怪和蛇怪吧。"; break;
                            case 2: output = "I guess you could say I learned to use my pickaxe very well!"; break;
                            default: output = "*"; LVLUP(); STL(13); break;
                        }
                        break;
                    case 12:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我对矿石了如指掌，我会把它们熔炼成砖块。"; break;
                            case 1: output = "那个伐木场把我难住了。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 13:
                        // Only the set taken when discoverLevel[166] equals 2 runs LVLUP() and
                        // STL(15), in its default from tdc 4. The other set returns three lines
                        // and '*'.
                        if (GameScript.discoverLevel[166] == 2)
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "嘿 ， " + N() + "."; break;
                                case 1: output = "今天我去看了看采石场，一切都很顺利。"; break;
                                case 2: output = "每天我都会尽力找到新的矿藏让你开采。"; break;
                                case 3: output = "如果幸运的话，甚至会找到珍稀的矿石！"; break;
                                default: output = "*"; LVLUP(); STL(15); break;
                            }
                        }
                        else
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "嘿 ， " + N() + "."; break;
                                case 1: output = "如果你有机会就去建造采石场吧。"; break;
                                case 2: output = "我可以帮你找到新的矿床，让你可以开矿！"; break;
                                default: output = "*"; break;
                            }
                        }
                        break;
                    case 14:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "矿场比魔尘洞窟好多了。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 15:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "昨天，我在魔尘洞窟，试着驯服一只野生球球怪。"; break;
                            case 1: output = "我很擅长与动物相处。"; break;
                            case 2: output = "我一般可以让野生动物喜欢上我……但这些球球怪不行！"; break;
                            // Stages 15 and 19 place LVLUP() and STL on their last numbered step,
                            // tdc 3, so the pair runs once per pass rather than on each '*' call.
                            case 3: output = "我真的想和一只球球怪交朋友！"; LVLUP(); STL(17); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 16:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "除了没有发现它们的矿工以外，不知道球球怪还吃什么？"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 17:
                        switch (GameScript.tdc)
                        {
                            case 0: output = TN() + "有一个很棒的酒馆。我可以整天都在那里吃东西。"; break;
                            case 1: output = "等等，你是厨师？！"; break;
                            case 2: output = "好极了！你什么都会？"; break;
                            default: output = "*"; LVLUP(); STL(19); break;
                        }
                        break;
                    case 18:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "道顿认为他的食量比我更大。"; break;
                            case 1: output = "看来只能来场大胃王比赛解决这个问题了。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 19:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "那个…"; break;
                            case 1: output = "你…你有喜欢的人吗，在" + TN() + "?"; break;
                            case 2: output = "我很高兴看到有一个地方可以让我遇见陌生人。"; break;
                            case 3: output = "我在洞穴里是很孤独的。"; LVLUP(); STL(21); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 20:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "道顿认为他的食量比我更大。"; break;
                            case 1: output = "看来只能来场大胃王比赛解决这个问题了。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    default:
                        output = GetRandomText("Ash", GameScript.tdc); break;
                }
                break;
            case "Lilith":
                // Lilith's slot is index 7. Stages 1 to 9 are scripted, and other values get
                // GetRandomText("Lilith", tdc).
                curTownsfolk = 7;
                switch (GameScript.townsfolkLevel[curTownsfolk])
                {
                    case 1:
                        // A one-line stage handled with if/else instead of a switch. Trace: at tdc
                        // 0 the line is returned and tdc becomes 1. At tdc 1 or more, '*' is
                        // returned and townsfolkLevel[7] is incremented in place.
                        if (GameScript.tdc == 0)
                        {
                            output = "哦……啊……嘿，菲欧娜。";
                        }
                        else
                        {
                            output = "*";
                            // Here the stage value is changed with ++ on GameScript.townsfolkLevel
                            // directly, not through LVLUP(), and no STL call follows. Stages 2 to
                            // 4 do the same with ++ or += 1, which have the same effect on the
                            // entry.
                            GameScript.townsfolkLevel[curTownsfolk]++;
                        }
                        break;
                    case 2:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我……对此感到很抱歉，菲欧娜。"; break;
                            case 1: output = "请再给我一次机会吧。"; break;
                            case 2: output = "我一直梦想成为雷霆法师！"; break;
                            default: output = "*"; GameScript.townsfolkLevel[curTownsfolk] += 1; break;
                        }
                        break;
                    case 3:
                        if (GameScript.tdc == 0)
                        {
                            output = "But...";
                        }
                        else
                        {
                            output = "*";
                            GameScript.townsfolkLevel[curTownsfolk]++;
                        }
                        break;
                    case 4:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "..."; break;
                            case 1: output = "F-Fine!"; break;
                            case 2: output = "那我走了！"; break;
                            // Stage 4 ends with '#END' instead of '*'. The default, from tdc 3,
                            // adds 1 to townsfolkLevel[7] and writes 1 to
                            // GameScript.cutsceneLevel[9], and each further call repeats both.
                            default: output = "#END"; GameScript.townsfolkLevel[curTownsfolk] += 1; GameScript.cutsceneLevel[9] = 1; break;
                        }
                        break;
                    case 5:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "Hello."; break;
                            case 1: output = "嘿，我有一天在无尽森林旁边看到你……"; break;
                            case 2: output = "我是莉莉丝。我听说" + TN() + "是一个发展中的小镇，我觉得……"; break;
                            case 3: output = "也许我可以安顿在这里。"; break;
                            case 4: output = "当然如果你不想让我留下来我也可以理解。"; break;
                            case 5: output = "我有时确实无法控制自己的魔法。"; break;
                            case 6: output = "#?"; break;
                            case 7: output = "真的吗？你认为我可以融入这里吗？"; break;
                            case 8: output = "太好了！我听说索伦的大英雄也住在这里。"; break;
                            case 9: output = "等不及想要见到英雄了！我是他的大粉丝。"; break;
                            // LVLUP(), STL(7) and Unlock(127) run in the default, in that order,
                            // on every call from tdc 10. Stage 7 tests discoverLevel[127].
                            default: output = "*"; LVLUP(); STL(7); Unlock(127); break;
                        }
                        break;
                    case 6:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我试着不让我的魔法摧毁" + TN() + "吧。"; break;
                            case 1: output = "只要不要偷偷跟在我后面忽然吓我一跳就好。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 7:
                        // Stage 7 picks its set by whether discoverLevel[127] equals 2. Neither
                        // set makes a call.
                        if (GameScript.discoverLevel[127] == 2)
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "那边的房子是给我的吗？"; break;
                                case 1: output = "我想进去看看。"; break;
                                default: output = "*"; break;
                            }
                        }
                        else
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "我前一晚睡在草地上。"; break;
                                case 1: output = "这……也不是第一次了。"; break;
                                case 2: output = "当然，我喜欢住房子。"; break;
                                default: output = "*"; break;
                            }
                        }
                        break;
                    case 8:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "道顿那个人告诉我……"; break;
                            case 1: output = "你就是拯救索伦的大英雄！？"; break;
                            case 2: output = "很，很高兴遇见你！"; break;
                            case 3: output = "I'm your biggest fan!"; break;
                            case 4: output = "Back at the Magical Academy everyone always talked about you and..."; break;
                            case 5: output = "How you mastered all five elements of magic!"; break;
                            case 6: output = "Do you remember any of your spells?"; break;
                            // The default, from tdc 7, runs LVLUP(), STL(10) and writes 1 to
                            // GameScript.cutsceneLevel[16]. Steps 3 to 6 before it hold English
                            // lines.
                            default: output = "*"; LVLUP(); STL(10); GameScript.cutsceneLevel[16] = 1; break;
                        }
                        break;
                    case 9:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "I've only learned spells from two elements."; break;
                            case 1: output = "Fire and Dark spells are my specialty!"; break;
                            default: output = "*"; break;
                        }
                        break;
                    default:
                        output = GetRandomText("Lilith", GameScript.tdc); break;
                }
                break;
            case "Stranger":
                // The Stranger branch has its own slot, 13. Its stages 5 to 7 call Unlock(127) and
                // test discoverLevel[127], the same id as the Lilith branch, and stage 4 writes
                // cutsceneLevel[9] as Lilith's stage 4 does. State changed through either branch
                // is therefore seen by both.
                curTownsfolk = 13;
                switch (GameScript.townsfolkLevel[curTownsfolk])
                {
                    case 1:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "Greetings."; break;
                            case 1: output = "似乎……我忘了自己的名字。"; break;
                            case 2: output = "我好像在哪儿，做着什么重要的事情，然后……"; break;
                            case 3: output = "啊，还是不行啊。还是什么也想不起来。"; break;
                            case 4: output = "那么？也许我应该有个新名字了。"; break;
                            case 5: output = "你觉得怎么样？我应该取个什么名字？"; break;
                            // The '#input_Stranger' token is returned by the same call that runs
                            // LVLUP(), with no STL call. Stage 2 then builds its first line from
                            // SN().
                            case 6: output = "#input_Stranger"; LVLUP(); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 2:
                        switch (GameScript.tdc)
                        {
                            case 0: output = SN() + "...这名字好。"; break;
                            case 1: output = "谢谢你的帮忙。"; break;
                            case 2: output = "嘿，我可以问你一些问题吗？"; break;
                            // LVLUP() without STL sits in the default, so it runs on every call
                            // from tdc 3.
                            default: output = "*"; LVLUP(); break;
                        }
                        break;
                    case 3:
                        if (GameScript.tdc == 0)
                        {
                            output = "But...";
                        }
                        else
                        {
                            output = "*";
                            // Changes townsfolkLevel[13] directly with ++, as the one-line stages
                            // in the Lilith branch do with index 7.
                            GameScript.townsfolkLevel[curTownsfolk]++;
                        }
                        break;
                    case 4:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "..."; break;
                            case 1: output = "F-Fine!"; break;
                            case 2: output = "那我离开了！"; break;
                            // Returns '#END', adds 1 to townsfolkLevel[13] and writes 1 to
                            // cutsceneLevel[9], the same slot that Lilith's stage 4 writes.
                            default: output = "#END"; GameScript.townsfolkLevel[curTownsfolk] += 1; GameScript.cutsceneLevel[9] = 1; break;
                        }
                        break;
                    case 5:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "Hello."; break;
                            case 1: output = "嘿，我有一天在无尽森林旁边看到你……"; break;
                            case 2: output = "我是莉莉丝。我听说" + TN() + "是一个发展中的小镇，我觉得……"; break;
                            case 3: output = "也许我可以安顿在这里。"; break;
                            case 4: output = "当然如果你不想让我留下来我也可以理解。"; break;
                            case 5: output = "我有时确实无法控制自己的魔法。"; break;
                            case 6: output = "#?"; break;
                            case 7: output = "真的吗？你认为我可以融入这里吗？"; break;
                            case 8: output = "太好了！我听说索伦的大英雄也住在这里。"; break;
                            case 9: output = "等不及想要见到英雄了！我是他的大粉丝。"; break;
                            default: output = "*"; LVLUP(); STL(7); Unlock(127); break;
                        }
                        break;
                    case 6:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我试着不让我的魔法摧毁" + TN() + "吧。"; break;
                            case 1: output = "只要不要偷偷跟在我后面忽然吓我一跳就好。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 7:
                        if (GameScript.discoverLevel[127] == 2)
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "那边的房子是给我的吗？"; break;
                                case 1: output = "我想进去看看。"; break;
                                default: output = "*"; break;
                            }
                        }
                        else
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "我前一晚睡在草地上。"; break;
                                case 1: output = "这……也不是第一次了。"; break;
                                case 2: output = "当然，我喜欢住房子。"; break;
                                default: output = "*"; break;
                            }
                        }
                        break;
                    case 8:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "道顿那个人告诉我……"; break;
                            case 1: output = "你就是拯救索伦的大英雄！？"; break;
                            case 2: output = "很，很高兴遇见你！"; break;
                            case 3: output = "其实我们见过一次。"; break;
                            case 4: output = "你那时刚好路过亚历山大城魔法学院……"; break;
                            case 5: output = "你对我说我应该去追求梦想！"; break;
                            case 6: output = "但是……追求梦想好困难啊……"; break;
                            case 7: output = "我真的适合当一名魔法师吗……"; break;
                            // Stage 8 here ends with LVLUP() and STL(10) in the default but writes
                            // no cutsceneLevel entry. Stages 9 and 10 follow, and stage 10's
                            // default calls STL(12).
                            default: output = "*"; LVLUP(); STL(10); break;
                        }
                        break;
                    case 9:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "WowowoWOOOW."; break;
                            case 1: output = "只要不要偷偷跟在我后面忽然吓我一跳就好。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 10:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我试着不让我的魔法摧毁" + TN() + "吧。"; break;
                            case 1: output = "只要不要偷偷跟在我后面忽然吓我一跳就好。"; break;
                            default: output = "*"; LVLUP(); STL(12); break;
                        }
                        break;
                    default:
                        output = GetRandomText("Stranger", GameScript.tdc); break;
                }
                break;
            case "Hamilton":
                // Hamilton's slot is index 28, so townsfolkLevel needs more than 28 entries for
                // this read.
                curTownsfolk = 28;
                switch (GameScript.townsfolkLevel[curTownsfolk])
                {
                    case 1:
                        switch (GameScript.tdc)
                        {
                            // The first step of stages 1 to 4 calls ResetPortrait with
                            // curTownsfolk, here 28, while most other branches call it with no
                            // argument. Stages 5 and 6 switch to Portrait("HamiltonPunched").
                            case 0: output = "嘿，嘿，你！"; ResetPortrait(curTownsfolk); break;
                            case 1: output = "你是半兽人吗？"; break;
                            // Stages 1 to 4 raise townsfolkLevel[28] directly, with += 1 or ++,
                            // from their default or else branch. No LVLUP or STL call is made in
                            // them.
                            default: output = "*"; GameScript.townsfolkLevel[curTownsfolk] += 1; break;
                        }
                        break;
                    case 2:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我听说半兽人吃虫子……"; ResetPortrait(curTownsfolk); break;
                            case 1: output = "呼出来的气还很臭！"; break;
                            default: output = "*"; GameScript.townsfolkLevel[curTownsfolk] += 1; break;
                        }
                        break;
                    case 3:
                        if (GameScript.tdc == 0)
                        {
                            output = "我还听说兽人都是大胖子！";
                            ResetPortrait(curTownsfolk);
                        }
                        else
                        {
                            output = "*";
                            GameScript.townsfolkLevel[curTownsfolk]++;
                        }
                        break;
                    case 4:
                        if (GameScript.tdc == 0)
                        {
                            output = "我还听说——";
                            ResetPortrait(curTownsfolk);
                        }
                        else
                        {
                            output = "*";
                            GameScript.townsfolkLevel[curTownsfolk]++;
                        }
                        break;
                    case 5:
                        if (GameScript.tdc == 0)
                        {
                            output = "Ow...";
                            Portrait("HamiltonPunched");
                        }
                        else
                        {
                            // After tdc 0, each call returns '#END', adds 1 to townsfolkLevel[28],
                            // writes 1 to GameScript.cutsceneLevel[11] and calls STL(7). It makes
                            // no LVLUP call.
                            output = "#END";
                            GameScript.townsfolkLevel[curTownsfolk]++;
                            GameScript.cutsceneLevel[11] = 1;
                            STL(7);
                        }
                        break;
                    case 6:
                        if (GameScript.tdc == 0)
                        {
                            output = "脸好疼……";
                            Portrait("HamiltonPunched");
                        }
                        else
                        {
                            // Stage 6 makes no call and never touches townsfolkLevel, so talking
                            // at this stage here only advances tdc.
                            output = "*";
                        }
                        break;
                    case 7:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你好。我是汉密尔顿。"; break;
                            case 1: output = "这么说你不是因为我被那位兽人姑娘揍了一拳来的？"; break;
                            case 2: output = "虽然说是我咎由自取…"; break;
                            case 3: output = "你知道她是谁吗？我要上哪里去找她？"; break;
                            // LVLUP() and STL(9) run on the numbered tdc 4 step. Stages 9 and 11
                            // later do the same in their default and on tdc 2.
                            case 4: output = "我…我只是想为自己之前说的话道歉而已，知道么？"; LVLUP(); STL(9); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 8:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我以后说话会注意点的，你知道吗？"; break;
                            case 1: output = "啊，我不知道。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 9:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你就是大家都在谈论的大英雄吗？"; break;
                            case 1: output = "据说你是个热心肠的好人。"; break;
                            case 2: output = "多谢你捐助的露珠和材料！"; break;
                            default: output = "*"; LVLUP(); STL(11); break;
                        }
                        break;
                    case 10:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你有去转过幸运轮盘吗？"; break;
                            case 1: output = "我听说有几率赢得一些稀有道具。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 11:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "沃兹沃斯镇长很怪。"; break;
                            case 1: output = "他总是四处让别人捐东西。"; break;
                            case 2: output = "我曾经看到他站在码头上，居然还光着屁股！他简直疯了！"; LVLUP(); STL(13); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 12:
                        // Stage 12 picks its lines by GameScript.isIndoor at the moment of the
                        // call. Neither set makes a call.
                        if (GameScript.isIndoor)
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "我喜欢在赌场放松。"; break;
                                case 1: output = "一旦我感觉到我会超幸运，我马上就会回到老虎机这里！"; break;
                                default: output = "*"; break;
                            }
                        }
                        else
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "德卢卡的这个公园很适合放松。"; break;
                                case 1: output = "如果我要去约会，我就把我的女友带到这里来！"; break;
                                default: output = "*"; break;
                            }
                        }
                        break;
                    default:
                        output = GetRandomText("Hamilton", GameScript.tdc); break;
                }
                break;
            case "Fiona":
                // Fiona's slot is index 29. Stages 1 to 5 raise townsfolkLevel[29] directly, while
                // stages 6 and 7 call LVLUP() and STL(8).
                curTownsfolk = 29;
                switch (GameScript.townsfolkLevel[curTownsfolk])
                {
                    case 1:
                        if (GameScript.tdc == 0)
                        {
                            output = "LILITH!";
                        }
                        else
                        {
                            output = "*";
                            GameScript.townsfolkLevel[curTownsfolk]++;
                        }
                        break;
                    case 2:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "已经给过你机会了。你被除名了！"; break;
                            case 1: output = "你的魔法失控，差点把我们都杀了……"; break;
                            case 2: output = "……你差点把我们的回转虫都杀死了！我们差点就被困了！"; break;
                            default: output = "*"; GameScript.townsfolkLevel[curTownsfolk] += 1; break;
                        }
                        break;
                    case 3:
                        switch (GameScript.tdc)
                        {
                            // Stages 3 and 4 call ResetPortrait with curTownsfolk, which is 29
                            // here, on their first step.
                            case 0: output = "这些任务很危险，莉莉丝。"; ResetPortrait(curTownsfolk); break;
                            case 1: output = "雷霆法师的职责是保护无尽森林。"; break;
                            case 2: output = "对不起，但是……我们所受的风险已经足够，再也承受不起更大的风险。"; break;
                            case 3: output = "魔法……不是人人都能掌握。"; break;
                            default: output = "*"; GameScript.townsfolkLevel[curTownsfolk] += 1; break;
                        }
                        break;
                    case 4:
                        if (GameScript.tdc == 0)
                        {
                            output = "这是最终决定。你被除名了。";
                            ResetPortrait(curTownsfolk);
                        }
                        else
                        {
                            output = "*";
                            GameScript.townsfolkLevel[curTownsfolk]++;
                        }
                        break;
                    case 5:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你好。很抱歉让你看到了。"; break;
                            case 1: output = "莉莉丝是个好女孩。她只是无法控制自己的魔法。"; break;
                            case 2: output = "我……从未见到有着如此破坏力的法师。"; break;
                            default: output = "*"; GameScript.townsfolkLevel[curTownsfolk] += 1; break;
                        }
                        break;
                    case 6:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你好。很抱歉让你看到了。"; break;
                            case 1: output = "莉莉丝是个好女孩。她只是无法控制自己的魔法。"; break;
                            case 2: output = "我……从未见到有着如此破坏力的法师。"; break;
                            // Stages 6 and 7 both pass 8 to STL. Stage 6 does it in its default
                            // from tdc 3, and stage 7 in the else branch from tdc 1.
                            default: output = "*"; LVLUP(); STL(8); break;
                        }
                        break;
                    case 7:
                        if (GameScript.tdc == 0)
                        {
                            output = "无尽森林很危险。要时刻小心自己的背后！";
                        }
                        else
                        {
                            output = "*";
                            LVLUP();
                            STL(8);
                        }
                        break;
                    default:
                        output = GetRandomText("Fiona", GameScript.tdc); break;
                }
                break;
            case "Zana":
                // Zana's slot is index 8. Stages 1 to 11 are scripted, and other values get
                // GetRandomText("Zana", tdc).
                curTownsfolk = 8;
                // Writes the stage about to be read to the Unity console through
                // MonoBehaviour.print, on every call for this name. Dialogue selection does not
                // depend on it.
                UnityEngine.MonoBehaviour.print("查娜要发话了。GameScript.townsfolkLevel[curTownsfolk]:" + GameScript.townsfolkLevel[curTownsfolk]);
                switch (GameScript.townsfolkLevel[curTownsfolk])
                {
                    case 1:
                        if (GameScript.tdc == 0)
                        {
                            output = "...";
                        }
                        else
                        {
                            output = "*";
                            // Stages 1 to 3 are one-line stages: tdc 0 returns the line, and any
                            // later tdc returns '*' and adds 1 to townsfolkLevel[8].
                            GameScript.townsfolkLevel[curTownsfolk]++;
                        }
                        break;
                    case 2:
                        if (GameScript.tdc == 0)
                        {
                            output = "...";
                        }
                        else
                        {
                            output = "*";
                            GameScript.townsfolkLevel[curTownsfolk]++;
                        }
                        break;
                    case 3:
                        if (GameScript.tdc == 0)
                        {
                            output = "Stop...";
                        }
                        else
                        {
                            output = "*";
                            GameScript.townsfolkLevel[curTownsfolk]++;
                        }
                        break;
                    case 4:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "给我停下！！！"; break;
                            case 1: output = "#moveRight"; break;
                            // Steps 1 to 8 of stage 4 are tokens such as #moveRight, #zanaPunch,
                            // #moveDown and #leaveThroughDoor, each taking one tdc step. The
                            // default from tdc 9 adds 1 to townsfolkLevel[8].
                            case 2: output = "#zanaPunch"; break;
                            case 3: output = "#moveDown"; break;
                            case 4: output = "#moveRight"; break;
                            case 5: output = "#moveDown"; break;
                            case 6: output = "#moveDown"; break;
                            case 7: output = "#moveDown"; break;
                            case 8: output = "#leaveThroughDoor"; break;
                            default: output = "*"; GameScript.townsfolkLevel[curTownsfolk] += 1; break;
                        }
                        break;
                    case 5:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "哦。你好。"; break;
                            case 1: output = "你看起来很熟悉。"; break;
                            case 2: output = "哦天哪！你是在赌场里的……"; break;
                            case 3: output = "我……不应该打他的。"; break;
                            case 4: output = "似乎我不管到哪里都无法融入啊。"; break;
                            case 5: output = "#?"; break;
                            case 6: output = "哈？你就是" + Title() + " of " + TN() + "?"; break;
                            case 7: output = "大家都说那个地方有多好。"; break;
                            case 8: output = "好吧……也许我以后会去看看。"; break;
                            // LVLUP() and STL(7) run on the numbered tdc 9 step, in the same call
                            // that returns the last line of this stage.
                            case 9: output = "对了，我叫查娜。很高兴见到你。"; LVLUP(); STL(7); break;
                        }
                        break;
                    case 6:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "德卢卡是个好地方。"; break;
                            case 1: output = "我希望可以交到朋友。"; break;
                        }
                        break;
                    case 7:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "哇哦，" + TN() + "太棒了！"; break;
                            case 1: output = "我一上午都在这里逛，看着这些很酷的东西。"; break;
                            case 2: output = "我遇到的这里的人都对我很好。"; break;
                            case 3: output = "嘿，嗯……"; break;
                            case 4: output = "你这里有没有多余的房间？"; break;
                            case 5: output = "没有也可以理解，这是最后时刻——"; break;
                            case 6: output = "你认为我可以融入这里吗？真的吗！？"; break;
                            case 7: output = "非常感谢，" + N() + "！我真是好兴奋啊！！！"; break;
                            // Unlock(128), after LVLUP() and STL(9), runs in the default on every
                            // call from tdc 8. Stage 9 tests discoverLevel[128].
                            default: output = "*"; LVLUP(); STL(9); Unlock(128); break;
                        }
                        break;
                    case 8:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "那个……我们现在是朋友了吗？"; break;
                            case 1: output = "这就是拥有了朋友的感觉吗！？"; break;
                        }
                        break;
                    case 9:
                        // Stage 9 picks its set by whether discoverLevel[128] equals 2. Neither
                        // set makes a call.
                        if (GameScript.discoverLevel[128] == 2)
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "哇……这整个大房子都是我的！？"; break;
                                case 1: output = "我等不及想要进去看看了！"; break;
                                default: output = "*"; break;
                            }
                        }
                        else
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "嘿 ， " + N() + "!"; break;
                                case 1: output = "盖我的房子的话，请不要着急啦。"; break;
                                case 2: output = "我以前在部落里都是睡在泥土床上，所以我已经习惯睡外面了。"; break;
                                default: output = "*"; break;
                            }
                        }
                        break;
                    case 10:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "这个房子真大！"; break;
                            case 1: output = "我从未睡在室内过，别说拥有自己的大房子了！"; break;
                            case 2: output = "那么我应该把泥土放在哪里好呢？"; break;
                            case 3: output = "也许我可以在天花板上开个洞让雨水流下来好冲个澡。"; break;
                            case 4: output = "你是这么装修房子的吗？"; break;
                            // The default, from tdc 5, runs LVLUP(), STL(12) and writes 1 to
                            // GameScript.cutsceneLevel[15].
                            default: output = "*"; LVLUP(); STL(12); GameScript.cutsceneLevel[15] = 1; break;
                        }
                        break;
                    case 11:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我在部落里的时候，从来没有拥有过这样的私人空间。"; break;
                            case 1: output = "这……对我来说很有意义，" + N() + "."; break;
                            default: output = "*"; break;
                        }
                        break;
                    default:
                        output = GetRandomText("Zana", GameScript.tdc); break;
                }
                break;
            case "Terric":
                // Terric's slot is index 9. Stages 1 to 10 are scripted, and other values get
                // GetRandomText("Terric", tdc).
                curTownsfolk = 9;
                switch (GameScript.townsfolkLevel[curTownsfolk])
                {
                    case 1:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你好，" + N() + "！很荣幸见到索伦的英雄。"; break;
                            case 1: output = "我是泰里克，亚历山大城的皇家骑士。"; break;
                            case 2: output = "这个嘛…我曾经是。"; break;
                            case 3: output = "现在人们都不需要骑士了…"; break;
                            case 4: output = "怪物们都消失了，我就没有人要去保护了。"; break;
                            case 5: output = "我这样的骑士在这里可以派上用场吗？"; break;
                            case 6: output = "我可以…用我的剑砍树！"; break;
                            case 7: output = "或者负责在晚上巡逻小镇，以防那些魔物卷土重来…"; break;
                            case 8: output = "那么？你怎么看，大英雄！？"; break;
                            // LVLUP(), STL(2) and Unlock(129) run in the default from tdc 9, and
                            // stage 2 tests discoverLevel[129]. Neither set of stage 2 makes a
                            // call.
                            default: output = "*"; LVLUP(); STL(2); Unlock(129); break;
                        }
                        break;
                    case 2:
                        if (GameScript.discoverLevel[129] == 2)
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "在我们的新家再见吧。"; break;
                                case 1: output = "我们有要事需要讨论！"; break;
                                default: output = "*"; break;
                            }
                        }
                        else
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "我热切地等待着我的新家建成在" + TN() + "."; break;
                                case 1: output = "同时，我要将我的剑磨得更锋利，这样就可以砍树。"; break;
                                default: output = "*"; break;
                            }
                        }
                        break;
                    case 3:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "啊，你建造的这个建筑是如此宏伟。"; break;
                            case 1: output = "#moveUp"; break;
                            case 2: output = N() + "...我承认，"; break;
                            case 3: output = "就算现在天下一片太平，但我依然热切期盼着一场艰险的大冒险！"; break;
                            case 4: output = "#moveDown"; break;
                            case 5: output = "#faceRight"; break;
                            case 6: output = "作为一名高傲的骑士，接受这样的现实并不容易……"; break;
                            case 7: output = "但我感觉我已经失去了人生意义了。"; break;
                            case 8: output = "#?"; break;
                            case 9: output = "哈？寻找人生意义，何不来" + TN() + "?"; break;
                            case 10: output = "当然！我们的英雄也要适应新的世道，我也要适应了！"; break;
                            case 11: output = "#moveLeft"; break;
                            case 12: output = "你启发了我，" + N() + "。没有时间伤心了！"; break;
                            case 13: output = "我还有新的任务要完成……"; break;
                            case 14: output = "#moveRight"; break;
                            // The tdc 15 step runs LVLUP(), STL(5) and writes 1 to
                            // GameScript.cutsceneLevel[12] before returning its line. The default
                            // after it returns '*' with no calls.
                            case 15: output = "我要学习很多东西，找到新的生活意义，住在" + TN() + "!"; LVLUP(); STL(5); GameScript.cutsceneLevel[12] = 1; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 4:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "一想到就是你打败了黑暗巫师……"; break;
                            case 1: output = "感觉我有了特别好的同伴的样子。真是太棒了！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 5:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你好，英雄！"; break;
                            case 1: output = "道顿先生今天早上和我决斗了。"; break;
                            case 2: output = "我的剑技还未荒废，他却缺乏训练，于是我三下五除二就打败了他！"; break;
                            case 3: output = "在你去打败黑暗巫师的时候，他真的和你同行吗？"; break;
                            // Stages 5, 7 and 9 put LVLUP() and an STL call, argument stage plus
                            // 2, in their default. Stages 4, 6, 8 and 10 make no calls.
                            default: output = "*"; LVLUP(); STL(7); break;
                        }
                        break;
                    case 6:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "也许我应该和这个镇子里所有人决斗，这样我就可以认识他们。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 7:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "劳拉小姐请我看了" + TN() + "的博物馆！"; break;
                            case 1: output = "真是一道胜景。太壮观了！"; break;
                            case 2: output = "你有很多的才能，" + N() + "。我有一天也会发现自己的才能的！"; break;
                            default: output = "*"; LVLUP(); STL(9); break;
                        }
                        break;
                    case 8:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我想我应该学钓鱼。"; break;
                            case 1: output = "你是要用剑刺水面呢？还是把剑扔出去呢？"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 9:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你好，" + N() + "！我今天早上又决斗了。"; break;
                            case 1: output = "……对方是一只讨厌的龙蜂！"; break;
                            case 2: output = "还好，道顿先生有一个独特的武器，它抓住了那野兽让其屈服了！"; break;
                            case 3: output = "我知道你为什么要让他和你一起同行，去杀死黑暗巫师了。"; break;
                            default: output = "*"; LVLUP(); STL(11); break;
                        }
                        break;
                    case 10:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "镇子里的这个大玩意是什么？热气球！？"; break;
                            case 1: output = "我永远不会上那东西的！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    default:
                        output = GetRandomText("Terric", GameScript.tdc); break;
                }
                break;
            case "Mel":
                // Mel's slot is index 10. Scripted stages are 0, 1 and 4 to 12; stages 2 and 3 go
                // to GetRandomText("Mel", tdc) like any other unscripted value.
                curTownsfolk = 10;
                switch (GameScript.townsfolkLevel[curTownsfolk])
                {
                    case 0:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你好啊。"; break;
                            case 1: output = "德卢卡这地方确实很美。"; break;
                            case 2: output = "听说有座更美丽的小镇…好像叫" + TN() + "!"; break;
                            case 3: output = "啊？你就是" + Title() + " of " + TN() + "!?"; break;
                            // Stage 0 calls LVLUP() on its tdc 4 step without an STL call. Stage 1
                            // makes no call.
                            case 4: output = "太神奇了！"; LVLUP(); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 1:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "很高兴遇见你，" + N() + "."; break;
                            case 1: output = "或许我会去拜访" + TN() + "你好！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 4:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "嘿 ， " + N() + "!"; break;
                            case 1: output = "说起来…今天发生了件超奇怪的事。"; break;
                            case 2: output = "本来我在店里像往常一样卖饰品，然后…"; break;
                            case 3: output = "我这儿有位顾客说，" + Title() + " of " + TN() + "是……"; break;
                            case 4: output = "索伦的英雄！！！"; break;
                            case 5: output = "我来打个招呼，感谢你做的一切！"; LVLUP(); STL(6); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 5:
                        switch (GameScript.tdc)
                        {
                            case 0: output = TN() + "真的是很漂亮的镇子。"; break;
                            case 1: output = "呃…我得赶紧回家了。"; break;
                            case 2: output = "我自己开着一家装饰店，可是……"; break;
                            case 3: output = "事情不太顺！"; break;
                            case 4: output = "或许我们还会见面的，" + N() + "!"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 6:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "哦，你好" + N() + "."; break;
                            case 1: output = "我…今天真是不顺啊。"; break;
                            case 2: output = "我的店…倒闭了…"; break;
                            case 3: output = "到底该怎么办啊啊啊啊！"; break;
                            case 4: output = "做漂亮的装饰是我的爱好。"; break;
                            case 5: output = "我就该更加努力的，或许情况就不一样了…"; break;
                            case 6: output = "#?"; break;
                            case 7: output = "哈？你觉得我可以把店开到" + TN() + "?"; break;
                            case 8: output = "嗯…至少我会试试的！"; break;
                            case 9: output = "我得回家赶紧收拾东西了！"; break;
                            // The default, from tdc 10, runs Unlock(130), LVLUP() and STL(8), in
                            // that order. Stage 8 tests discoverLevel[130].
                            default: output = "*"; Unlock(130); LVLUP(); STL(8); break;
                        }
                        break;
                    case 7:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "没想到还能有第二次机会。"; break;
                            case 1: output = "这对我来说很有意义，" + N() + "!"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 8:
                        // Stage 8 picks its set by whether discoverLevel[130] equals 2. Neither
                        // set makes a call.
                        if (GameScript.discoverLevel[130] == 2)
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "我看到你盖了我的房子！"; break;
                                case 1: output = "怎么样？进去吧！"; break;
                                default: output = "*"; break;
                            }
                        }
                        else
                        {
                            switch (GameScript.tdc)
                            {
                                case 0: output = "在你改了我的房子以后，我就可以开始设计新的家具店了！"; break;
                                default: output = "*"; break;
                            }
                        }
                        break;
                    case 9:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "这房子真好看！"; break;
                            case 1: output = "虽然不知道你怎么做到的，" + N() + "."; break;
                            case 2: output = "似乎你做什么都很精通啊！"; break;
                            case 3: output = "我……我连装饰店也开不好……"; break;
                            // PortraitCry() runs on the tdc 4 step and ResetPortrait() on the tdc
                            // 7 step. The steps between them return lines with that portrait call
                            // already made.
                            case 4: output = "..."; PortraitCry(); break;
                            case 5: output = "对不起，我还是沉浸在自己的失败中。"; break;
                            case 6: output = "我只是想向父母和朋友证明我可以独立完成任何事情。"; break;
                            case 7: output = "#?"; ResetPortrait(); break;
                            case 8: output = "你还是认为我还有机会吗？"; break;
                            case 9: output = "我想我要鼓起勇气……更加努力！"; break;
                            case 10: output = "#moveLeft"; break;
                            case 11: output = "好，" + N() + "。我会尽力设计出最棒的装饰店的！"; break;
                            // The default, from tdc 12, runs LVLUP(), STL(11) and writes 1 to
                            // GameScript.cutsceneLevel[13].
                            default: output = "*"; LVLUP(); STL(11); GameScript.cutsceneLevel[13] = 1; break;
                        }
                        break;
                    case 10:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我毕生所学都会体现在这个装饰店中。"; break;
                            case 1: output = "明天，我就会给你一个全新的蓝图！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 11:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "嘿 ， " + N() + "!"; break;
                            case 1: output = "我为了做这份蓝图熬夜熬到很晚。"; break;
                            case 2: output = "虽然我之前经历了惨痛的失败，但我不会因为这些失败就停滞不前。"; break;
                            case 3: output = "不停尝试，最终总是会胜利的！"; break;
                            // Unlock(171), then LVLUP() and STL(13), run in the default from tdc
                            // 4. No stage in this method tests discoverLevel[171].
                            default: output = "*"; Unlock(171); LVLUP(); STL(13); break;
                        }
                        break;
                    case 12:
                        // Stage 12 is a one-line stage with no call: tdc 0 returns the line, and
                        // later calls return '*'.
                        if (GameScript.tdc == 0)
                        {
                            output = "我要将这里打造成史上最棒的装饰店！！！";
                        }
                        else
                        {
                            output = "*";
                        }
                        break;
                    default:
                        output = GetRandomText("Mel", GameScript.tdc); break;
                }
                break;
            case "Maximilian":
                // Maximilian's slot is index 11. Stages 1 to 19 are scripted, and other values get
                // GetRandomText("Maximilian", tdc).
                curTownsfolk = 11;
                switch (GameScript.townsfolkLevel[curTownsfolk])
                {
                    case 1:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "#faceDown"; break;
                            case 1: output = "#!"; break;
                            case 2: output = "嗨。你好啊。"; break;
                            case 3: output = "#moveDown"; break;
                            case 4: output = "#moveDown"; break;
                            case 5: output = "你是来玩魔兽塔罗牌的吗？"; break;
                            case 6: output = "#?"; break;
                            case 7: output = "哈?你没听说过魔兽塔罗牌？"; break;
                            case 8: output = "..."; break;
                            case 9: output = "这可是索伦最好玩的卡牌游戏啊。"; break;
                            case 10: output = "#moveUp"; break;
                            case 11: output = "铲除黑暗巫师后，他麾下所有的魔兽都被封印到这些卡牌里了。"; break;
                            case 12: output = "#faceLeft"; break;
                            case 13: output = "全索伦的人都在收集这种卡牌，然后互相对决。"; break;
                            case 14: output = "#faceDown"; break;
                            case 15: output = "…而我就是最厉害的魔兽塔罗牌决斗家！"; break;
                            case 16: output = "#moveDown"; break;
                            case 17: output = "对了，我叫马克西米兰。"; break;
                            case 18: output = "#?"; break;
                            case 19: output = N() + "名字不错哦。很高兴见到你。"; break;
                            case 20: output = "这些卡牌给你吧，这样你也开始收集之旅了！"; break;
                            // This default returns '#unlock' rather than '*'. Every call from tdc
                            // 21 onward runs Unlock(1000), LVLUP(), STL(3) and the write of 1 to
                            // GameScript.cutsceneLevel[14].
                            default: output = "#unlock"; Unlock(1000); LVLUP(); STL(3); GameScript.cutsceneLevel[14] = 1; break;
                        }
                        break;
                    case 2:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我可是魔兽塔罗牌的常胜将军。"; break;
                            case 1: output = "每年的竞标赛我都是第一名。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 3:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "嘿 ， " + N() + "."; break;
                            case 1: output = "今天在卡牌店里的人说起了你。"; break;
                            case 2: output = "你真的是索伦的大英雄吗？"; break;
                            case 3: output = "#!"; break;
                            case 4: output = "哇…原来我们能玩上魔兽塔罗牌都是你的功劳啊！"; break;
                            case 5: output = "要不是你，这些魔兽都还在肆虐人间呢…"; break;
                            default: output = "*"; LVLUP(); STL(5); break;
                        }
                        break;
                    case 4:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我很喜欢旅游。"; break;
                            case 1: output = "游览不同的城镇，与其他魔兽塔罗牌选手对决…"; break;
                            case 2: output = "…好想找到自己的另一半啊…"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 5:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "没玩魔兽塔罗牌的时候我就喜欢写诗。"; break;
                            case 1: output = "我这个人其实很浪漫的。"; break;
                            case 2: output = "今天我遇到了特殊的那个人…你呢？遇到了你的特殊之人吗？"; break;
                            default: output = "*"; LVLUP(); STL(7); break;
                        }
                        break;
                    case 6:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "今天不知道该做什么呢。"; break;
                            case 1: output = "卡牌店的生意一般般啊。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 7:
                        switch (GameScript.tdc)
                        {
                            case 0: output = N() + "!"; break;
                            case 1: output = "我需要你的帮助。"; break;
                            case 2: output = "我正在写一首新诗，但想不到什么好的优美之词。"; break;
                            case 3: output = "你觉得呢？还有其他的词能替代 \"美丽\"吗？"; break;
                            // Stages 7, 11 and 15 each end with an '#input_Poem' token numbered 0,
                            // 1 or 2, returned by the same call that runs LVLUP() and an STL call.
                            // Stages 8, 12 and 16 then read GameScript.poemString at the matching
                            // index.
                            case 4: output = "#input_Poem0"; LVLUP(); STL(9); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 8:
                        switch (GameScript.tdc)
                        {
                            // Reads GameScript.poemString[0], so that array needs at least one
                            // entry here and three by stage 16. A null entry concatenates as an
                            // empty string and does not throw.
                            case 0: output = GameScript.poemString[0] + "...厉害啊！"; break;
                            case 1: output = "谢谢你的帮助，" + N() + "."; break;
                            case 2: output = "写诗真难啊…但是我喜欢有价值的挑战！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 9:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "去年魔兽塔罗牌竞标赛上我遇到了一名实力强劲的对手。"; break;
                            case 1: output = "是名戈哔选手。他的计策很不错！"; break;
                            case 2: output = "不过最后侥幸以平局结束。"; break;
                            case 3: output = "这样高超的技艺真是头一次见呢。希望有朝一日我们还有对决的机会…"; break;
                            default: output = "*"; LVLUP(); STL(11); break;
                        }
                        break;
                    case 10:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "今天我想试试赌场的游戏。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 11:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "嘿 ， " + N() + "."; break;
                            case 1: output = "又得拜托你帮我想想词汇了。"; break;
                            case 2: output = "上次你告诉我的词是" + GameScript.poemString[0] + "..."; break;
                            // poemString[0] is used twice in this stage, on tdc 2 and tdc 3.
                            // poemString[1] is not read until stage 12.
                            case 3: output = "这次，我需要比较" + GameScript.poemString[0] + "!"; break;
                            case 4: output = "你觉得呢？"; break;
                            case 5: output = "#input_Poem1"; LVLUP(); STL(13); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 12:
                        switch (GameScript.tdc)
                        {
                            case 0: output = GameScript.poemString[1] + "...这还用说！"; break;
                            case 1: output = "这首诗绝对是我的杰作！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 13:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "说起来…拯救世界后的生活怎么样？"; break;
                            case 1: output = "你肯定想念冒险的紧张刺激了吧。"; break;
                            case 2: output = "#?"; break;
                            case 3: output = "哦…之前的事你大多不记得了？"; break;
                            case 4: output = "不过至少不用担心黑暗巫师会再出现了。"; break;
                            default: output = "*"; LVLUP(); STL(15); break;
                        }
                        break;
                    case 14:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "卡组里到底该不该加飞龙了。"; break;
                            case 1: output = "虽然攻击很高，但生命值太低了。嗯…"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 15:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "好了，我的诗就快大功告成了。"; break;
                            case 1: output = "其实这首诗是献给我遇到的特殊之人的！"; break;
                            case 2: output = "嗯…能拜托你帮我想想最后一个词吗？"; break;
                            case 3: output = "我需要形容气味芬芳的词。"; break;
                            case 4: output = "你觉得呢？"; break;
                            // The '#input_Poem2' step runs LVLUP() and STL(17). The next stage
                            // reads the result back from poemString[2].
                            case 5: output = "#input_Poem2"; LVLUP(); STL(17); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 16:
                        switch (GameScript.tdc)
                        {
                            case 0: output = GameScript.poemString[2] + "...你可真厉害，换做是我估计根本想不到！"; break;
                            case 1: output = "这首诗绝对是我的巅峰之作！"; break;
                            case 2: output = "明天我就要把这首诗送给之前遇到的特殊之人！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 17:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "嘿 ， " + N() + "."; break;
                            case 1: output = "我打算去看看" + TN() + "毕竟大伙儿都在谈论呢！"; break;
                            case 2: output = "而且我之前遇到的特殊之人也住在这里！"; break;
                            case 3: output = "..."; break;
                            case 4: output = "好了，废话不多说了…"; break;
                            case 5: output = "这就是我为你写的诗，" + N() + "!"; break;
                            // Assembles one line from all three poemString entries, in index order
                            // 0, 1, 2, with fixed text between them. Stage 18 builds the identical
                            // string again.
                            case 6: output = "\"你" + GameScript.poemString[0] + "如" + GameScript.poemString[1] + "。你在我心中独一无二，闻起来就像" + GameScript.poemString[2] + ".\""; break;
                            case 7: output = "怎么样？你觉得呢？"; break;
                            case 8: output = "虽然我们才认识不久…"; break;
                            case 9: output = "不过对你敞开心扉真是毫无负担。我们该多一起玩玩！"; break;
                            case 10: output = "怎么样？你觉得怎么样！？"; break;
                            // Unlock(131), LVLUP() and STL(18) run in the default from tdc 11. No
                            // stage in this method tests discoverLevel[131].
                            default: output = "*"; Unlock(131); LVLUP(); STL(18); break;
                        }
                        break;
                    case 18:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "\"你" + GameScript.poemString[0] + "如" + GameScript.poemString[1] + "。你在我心中独一无二，闻起来就像" + GameScript.poemString[2] + ".\""; break;
                            case 1: output = "这可是我的得意之作！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 19:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "这房子真好看。"; break;
                            case 1: output = "对了！或许我能邀请其他居民一起玩魔兽塔罗牌！"; break;
                            case 2: output = "如果能举办一场大型比赛就太酷了。"; break;
                            // Stage 19's default runs LVLUP() and STL(21) on every call from tdc
                            // 3.
                            default: output = "*"; LVLUP(); STL(21); break;
                        }
                        break;
                    default:
                        output = GetRandomText("Maximilian", GameScript.tdc); break;
                }
                break;
            case "Iris":
                // Iris's slot is index 12. Neither scripted stage makes a call, so talking to Iris
                // changes no state here apart from tdc.
                curTownsfolk = 12;
                switch (GameScript.townsfolkLevel[curTownsfolk])
                {
                    case 1:
                        switch (GameScript.tdc)
                        {
                            case 0: output = TN() + "真漂亮。"; break;
                            case 1: output = ""; break;
                            case 2: output = ""; break;
                            case 3: output = ""; break;
                            case 4: output = ""; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 2:
                        switch (GameScript.tdc)
                        {
                            case 0: output = ""; break;
                            case 1: output = ""; break;
                            case 2: output = ""; break;
                            case 3: output = ""; break;
                            case 4: output = ""; break;
                            default: output = "*"; break;
                        }
                        break;
                    default:
                        output = GetRandomText("Iris", GameScript.tdc); break;
                }
                break;
            case "Toad":
                // Toad's slot is index 30. Here the even stages 0, 2, 4 and 6 carry LVLUP() and an
                // STL call, argument stage plus 2, in their default; odd stages make no calls.
                curTownsfolk = 30;
                switch (GameScript.townsfolkLevel[curTownsfolk])
                {
                    case 0:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你好啊。"; break;
                            case 1: output = "我是矿工大师托德，人们也喜欢叫我…"; break;
                            case 2: output = "蛤蟆。"; break;
                            default: output = "*"; LVLUP(); STL(2); break;
                        }
                        break;
                    case 1:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "在魔尘洞窟一定要小心！"; break;
                            case 1: output = "你可千万别遇到球球怪。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 2:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "怎么样？你遇到过球球怪吗？"; break;
                            case 1: output = "球球怪这种凶猛的生物能直接咬下你的脑袋。"; break;
                            case 2: output = "不然你以为我戴着头盔干嘛？嗯！？"; break;
                            default: output = "*"; LVLUP(); STL(4); break;
                        }
                        break;
                    case 3:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我曾经亲眼看到一哥们被球球怪吃了。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 4:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "虽然大伙儿都叫我蛤蟆，但有时候我觉得自己更像青蛙。"; break;
                            case 1: output = "WIBBIT WIGGITY WOOO."; break;
                            default: output = "*"; LVLUP(); STL(6); break;
                        }
                        break;
                    case 5:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "人们都怎么叫你的！？"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 6:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "老实交代，我的矿采设备怎么样？"; break;
                            case 1: output = "是不是很酷！？这幅护目镜可是花了15露珠在黑市上买来的。"; break;
                            default: output = "*"; LVLUP(); STL(8); break;
                        }
                        break;
                    case 7:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "Bap ba da dooo BOP."; break;
                            default: output = "*"; break;
                        }
                        break;
                    default:
                        output = GetRandomText("Toad", GameScript.tdc); break;
                }
                break;
            case "Olivia":
                // Olivia's slot is index 31. Stage 0 runs LVLUP() and STL(2) in its default from
                // tdc 5, and stage 1 makes no call.
                curTownsfolk = 31;
                switch (GameScript.townsfolkLevel[curTownsfolk])
                {
                    case 0:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你好啊！"; break;
                            case 1: output = "我是奥利维亚。负责照料无尽森林里的回转虫。"; break;
                            case 2: output = "等他们把你落在森林里后，想要离开的话首先打开菜单。"; break;
                            case 3: output = "然后选择\"离开森林\"，这样你的回转虫就能带你回到这里了！"; break;
                            case 4: output = "…前提是你还活着的话。"; break;
                            default: output = "*"; LVLUP(); STL(2); break;
                        }
                        break;
                    case 1:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "无尽森林非常危险。一定要多加小心啊！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    default:
                        output = GetRandomText("Olivia", GameScript.tdc); break;
                }
                break;
            case "Mayor Wadsworth":
                // The mayor's slot is index 27. Stages 0 to 12 are scripted, and other values get
                // GetRandomText("Mayor Wadsworth", tdc), with the space in the name kept.
                curTownsfolk = 27;
                // Writes the length of GameScript.townsfolkLevel to the Unity console on every
                // call for this name. The read on the next line needs that length to exceed 27.
                UnityEngine.MonoBehaviour.print("GameScript.townsfolkLevel: " + GameScript.townsfolkLevel.Length);
                switch (GameScript.townsfolkLevel[curTownsfolk])
                {
                    case 0:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "你好啊。"; break;
                            case 1: output = "我是沃兹沃斯。港口城市德卢卡的市长！"; break;
                            case 2: output = "你一定就是" + N() + "，是索伦的英雄。"; break;
                            case 3: output = "嗯?我怎么知道你是大英雄的？"; break;
                            case 4: output = "这还用说！看你这英勇的笑容…看你这锐利的眼神…还有这自信的步伐…"; break;
                            case 5: output = "哈，开个玩笑别介意，其实我们在你去击败黑暗巫师的途中见过！"; break;
                            // Stage 0 passes 1 to STL, while the later odd stages 3 to 11 pass
                            // their stage number plus 2, all from the default.
                            default: output = "*"; LVLUP(); STL(1); break;
                        }
                        break;
                    case 1:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "想必你也猜到了，德卢卡已经不复以往了。"; break;
                            case 1: output = "这里曾经是伟大的港口城市，贸易中心，旅游胜地！"; break;
                            case 2: output = "但该死的黑暗巫师摧毁了一切…"; break;
                            case 3: output = "Hmm..."; break;
                            case 4: output = "对了！或许你能帮我修复这座城市！"; break;
                            case 5: output = "请慷慨捐助你的露珠！"; break;
                            // Stage 1 makes its calls on the numbered tdc 6 step, which returns
                            // "...". Its default returns '*' with no calls.
                            case 6: output = "..."; LVLUP(); STL(3); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 2:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "沿着这些台阶走就能看到捐助箱了。"; break;
                            case 1: output = "你的露珠与材料能帮助德卢卡重回往日的辉煌！"; break;
                            // The even stages 2 to 12 return "..." as their default instead of '*'
                            // and make no calls.
                            default: output = "..."; break;
                        }
                        break;
                    case 3:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "德卢卡曾是索伦的旅游胜地。"; break;
                            case 1: output = "不仅有宠物店和魔兽塔罗牌店，甚至还有拍卖行！"; break;
                            case 2: output = "如果你愿意慷慨解囊，那很快我们就能再看到这些店铺了。"; break;
                            default: output = "*"; LVLUP(); STL(5); break;
                        }
                        break;
                    case 4:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "如果现在就有几千露珠那最好不过。"; break;
                            case 1: output = "你可千万别告诉别人，其实我已经负债累累了！"; break;
                            default: output = "..."; break;
                        }
                        break;
                    case 5:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "其实我的先祖先辈们都是市长。"; break;
                            case 1: output = "数十年前他们建立了德卢卡。"; break;
                            case 2: output = "于是他们全都是市长。"; break;
                            default: output = "*"; LVLUP(); STL(7); break;
                        }
                        break;
                    case 6:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "哦?你就是" + Title() + " of " + TN() + "?"; break;
                            default: output = "..."; break;
                        }
                        break;
                    case 7:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "其实我不太想当市长。"; break;
                            case 1: output = "小时候我想当奶酪匠。"; break;
                            case 2: output = "不过可惜的是这里是座钓鱼之城，而不是奶酪之城。"; break;
                            case 3: output = "而且我根本受不了鱼的腥臭味！"; break;
                            default: output = "*"; LVLUP(); STL(9); break;
                        }
                        break;
                    case 8:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "想想多好…奶酪匠沃兹沃斯。真是个好名字！"; break;
                            default: output = "..."; break;
                        }
                        break;
                    case 9:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "去德卢卡的著名赌场玩过吗？"; break;
                            case 1: output = "小赌怡情啊，你应该每天都玩几把。"; break;
                            case 2: output = "...但一定要去德卢卡的赌场！"; break;
                            default: output = "*"; LVLUP(); STL(11); break;
                        }
                        break;
                    case 10:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "我？我的赌注可不只是露珠和德卢卡硬币。"; break;
                            default: output = "..."; break;
                        }
                        break;
                    case 11:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "有时候四下无人的时候，我会脱得精光在码头晒日光浴。"; break;
                            case 1: output = "适量的阳光对皮肤有好处。"; break;
                            case 2: output = "你想和我一起试试吗？"; break;
                            default: output = "*"; LVLUP(); STL(13); break;
                        }
                        break;
                    case 12:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "人有胖有瘦，有高有矮。而我属于体弱的瘦子。"; break;
                            default: output = "..."; break;
                        }
                        break;
                    default:
                        output = GetRandomText("Mayor Wadsworth", GameScript.tdc); break;
                }
                break;
            case "Corvus":
                // Corvus's slot is index 35, the largest fixed index this method uses in
                // townsfolkLevel.
                curTownsfolk = 35;
                switch (GameScript.townsfolkLevel[curTownsfolk])
                {
                    case 0:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "哟，看看这是谁啊…"; break;
                            case 1: output = "见到老朋友可真高兴啊。"; break;
                            case 2: output = "如果你还想锻造一把魔法剑，恕我无能为力。"; break;
                            case 3: output = "铁匠大师一辈子只能锻造一把那么强大的武器。"; break;
                            case 4: output = "#?"; break;
                            case 5: output = "哈?你用魔法剑斩杀了黑暗巫师？"; break;
                            case 6: output = "好消息啊！这么说我也为拯救世界出了一份力啊？"; break;
                            default: output = "*"; LVLUP(); STL(2); break;
                        }
                        break;
                    case 1:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "哦?击败黑暗巫师后你就失忆了？"; break;
                            case 1: output = "你的确与我上次见到的样子有所不同。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 2:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "老菲尼克斯现在天天都睡觉。我们几乎不怎么出门。"; break;
                            case 1: output = "虽然你不记得她了，但是…她要是醒过来的话，肯定会记得你的！"; break;
                            // Stages 2 and 4 make their LVLUP() and STL calls on a numbered step,
                            // tdc 2 and tdc 3. Stage 0 makes them in its default from tdc 7.
                            case 2: output = "毕竟你仍然是她喜欢的唯一人类。"; LVLUP(); STL(4); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 3:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "哦?你建了个小镇，名叫" + TN() + " now?"; break;
                            case 1: output = "曾经的大英雄现在沦为伐木工了。哈！"; break;
                            default: output = "*"; break;
                        }
                        break;
                    case 4:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "锻造你的那把魔法剑可是我的巅峰之作。"; break;
                            case 1: output = "如今给铁匠铺打扫打扫卫生，自己有个健康的身体就满足啦。"; break;
                            case 2: output = "你现在都做些什么呢？大英雄拯救世界后都干些什么呢？"; break;
                            case 3: output = "嚯嚯嚯！"; LVLUP(); STL(6); break;
                            default: output = "*"; break;
                        }
                        break;
                    case 5:
                        switch (GameScript.tdc)
                        {
                            case 0: output = "真希望当时我也能目睹你用魔法剑与黑暗巫师一决雌雄的那一幕啊。"; break;
                            case 1: output = "肯定是一场惊天地泣鬼神的激战。"; break;
                            default: output = "*"; break;
                        }
                        break;
                    default:
                        output = GetRandomText("Corvus", GameScript.tdc); break;
                }
                break;
            case "Gobby":
                // The three Gobby branches use slots 24, 25 and 26 and handle only townsfolkLevel
                // 0. At any other value none of their statements assigns output, and the method
                // returns string.Empty.
                curTownsfolk = 24;
                if (GameScript.townsfolkLevel[curTownsfolk] == 0)
                {
                    if (GameScript.tdc == 0)
                    {
                        output = "POOGY WOOGY.";
                    }
                    else
                    {
                        output = "*";
                        // GobbyReward() runs on every call with tdc other than 0 while the level
                        // is 0. Each such call after the first line makes the call again.
                        GobbyReward();
                    }
                }
                break;
            case "Gobby Traveler":
                // Same structure as the Gobby branch above, with index 25 and its own tdc 0 line.
                curTownsfolk = 25;
                if (GameScript.townsfolkLevel[curTownsfolk] == 0)
                {
                    if (GameScript.tdc == 0)
                    {
                        output = "WAGGA SHOOGY.";
                    }
                    else
                    {
                        output = "*";
                        GobbyReward();
                    }
                }
                break;
            case "Gobby Merchant":
                // Same structure again, with index 26. No call here changes townsfolkLevel[26], so
                // it stays at 0 as far as this method is concerned.
                curTownsfolk = 26;
                if (GameScript.townsfolkLevel[curTownsfolk] == 0)
                {
                    if (GameScript.tdc == 0)
                    {
                        output = "GOBGOB GABOOGY";
                    }
                    else
                    {
                        output = "*";
                        GobbyReward();
                    }
                }
                break;
            // Any name without a case of its own, null included, lands here with curTownsfolk
            // still 0 from the reset at the top. It returns two generic English lines and then
            // '*', and makes no calls.
            default:
                switch (GameScript.tdc)
                {
                    case 0: output = "Hello.This is a generic dialogue blurp."; break;
                    case 1: output = "Wow, you're really THE " + N() + "?"; break;
                    default: output = "*"; break;
                }
                break;
        }

        // The only place tdc changes in this method. It runs after every branch, so each call uses
        // the tdc value from before the increment. Example: a call with tdc 0 returns the first
        // line and leaves tdc at 1 for the next call.
        GameScript.tdc++;
        // Returns the text chosen above, or string.Empty if no case assigned it.
        return output;
    }
}
