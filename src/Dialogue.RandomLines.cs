/*
 * Picks one line of idle chatter for a named townsfolk. The name selects a fixed index into
 * GameScript.townsfolkTalkedTo, the value stored at that index selects a topic, and tdc selects
 * the line inside that topic, counting from 0. Once tdc goes past a topic's last numbered line,
 * the method returns the "*" marker. It also writes 0 back to the stored topic and records the
 * index in GameScript.townsfolkToAddHeartEXP, and for a few characters it calls GiveRandomItem.
 * Unknown names, topic values with no matching case and no default, and tdc above 0 on topic 0 all
 * return string.Empty and change no stored topic.
 */
using UnityEngine;

public partial class Dialogue
{

    /// <summary>
    /// Returns the line for the townsfolk called name at step tdc of the topic currently stored for
    /// them. The result is built only from string literals, the results of N() and TN(), and in one
    /// place a random number. When no case assigns a value, the string.Empty it started with is
    /// returned. Each listed name reads GameScript.townsfolkTalkedTo at its own fixed index, and
    /// the largest index used is 35. The collection must therefore hold at least 36 elements, or
    /// the indexer throws when that name is asked for.
    /// </summary>
    public string GetRandomText(string name, int tdc)
    {
        // This starting value comes back untouched whenever nothing below assigns. Examples are an
        // unlisted name, a stored topic that matches no case in a table without a default, and any
        // tdc other than 0 on topic 0.
        string dialogueReturn = string.Empty;

        // curTownsfolk is cleared before the name switch so that an unlisted name leaves it at 0
        // rather than at the index from the previous call. Every listed name overwrites it before
        // the topic lookup, and its value stays readable on the Dialogue object after return.
        curTownsfolk = 0;

        // Matching on a string switch is exact and case-sensitive, so "Mayor Wadsworth" needs its
        // space and title, and "willow" in lower case falls through. A null name matches no
        // constant case, and with no default branch here the method returns string.Empty.
        switch (name)
        {
            // Willow uses index 1. Her table lists topics 0 to 30 and has no default branch. A
            // stored value of 31 or a negative value therefore selects nothing, the method returns
            // string.Empty, and this method does not reset that value.
            case "Willow":

                // The index is set before the inner switch because the array read and every reset
                // and record in the default branches below go through curTownsfolk. If this line
                // were moved after the lookup, the topic would be read from index 0 instead of 1.
                curTownsfolk = 1;

                // The stored value at index 1 chooses the topic. The only value this method ever
                // writes back is 0, at the end of a finished topic, so any non-zero topic must be
                // set elsewhere.
                switch (GameScript.townsfolkTalkedTo[curTownsfolk])
                {

                    // Topic 0 has one line, at tdc 0, and no default branch. A call with tdc 1
                    // returns string.Empty, leaves the stored topic at 0 and does not write
                    // townsfolkToAddHeartEXP. Topic 0 is the only kind of table here that never
                    // produces the "*" marker.
                    case 0:
                        switch (tdc)
                        {
                            // The line starts with whatever TN() returns. TN() is called only when
                            // this case is taken, and it is called again each time tdc 0 is
                            // requested. String concatenation treats a null result as empty, so
                            // the join itself cannot throw.
                            case 0: dialogueReturn = TN() + "越 来 越 漂 亮 了 ！ "; break;
                        }
                        break;

                    // Topic 1 holds three lines. Trace: tdc 0, 1 and 2 return lines. tdc 3 falls
                    // to default, which returns "*", sets townsfolkTalkedTo[1] to 0 and sets
                    // townsfolkToAddHeartEXP to 1.
                    case 1:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "你 曾 经 把 我 从 怪 物 的 口 中 救 了 出 来 ， 你 知 道 的 。 "; break;
                            case 1: dialogueReturn = "我 在 亚 历 山 大 城 外 ， 被 那 些 凶 横 的 蝾 螈 攻 击 了 。 "; break;
                            case 2: dialogueReturn = "但 它 们 在 你 的 魔 法 剑 面 前 就 是 一 些 杂 鱼 而 已 ！ "; break;
                            // The default branch catches every tdc past the last numbered case,
                            // and also any negative tdc, so tdc -1 would finish this topic at
                            // once. Its three statements always run in the same order. After the
                            // reset, the next call for Willow reads topic 0.
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 2 has two lines, so tdc 2 is the first value that reaches default and
                    // finishes it.
                    case 2:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Did you know that Thunderstorms can happen in the Summer?"; break;
                            case 1: dialogueReturn = "希 望 我 不 会 再 被 闪 电 打 中 … … "; break;
                            // The "*" value is returned to the caller in the same call that
                            // performs the reset, so one call both ends the topic and clears it.
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 3 runs three lines at tdc 0, 1 and 2, and tdc 3 finishes it.
                    case 3:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "你知道或许索伦之外还存在其他世界么？"; break;
                            case 1: dialogueReturn = "探 险 者 们 来 到 天 涯 海 角 ， 却 只 看 到 下 面 一 片 黑 暗 。 "; break;
                            case 2: dialogueReturn = "下 面 会 是 什 么 呢 … … "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 4 has two lines, and the second begins with the result of TN().
                    // Finishing happens at tdc 2.
                    case 4:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "我 喜 欢 这 些 干 净 漂 亮 的 东 西 。 "; break;
                            // TN() is evaluated before the literal is appended. Any side effect of
                            // TN() happens only when tdc is 1 in this topic.
                            case 1: dialogueReturn = TN() + "得 到 我 的 同 意 了 。 这 东 西 看 起 来 真 的 很 棒 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 5 has two lines. A call with tdc 2 returns "*" and records index 1 for
                    // the heart EXP field.
                    case 5:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "药 草 用 于 治 伤 ， 蘑 菇 用 于 恢 复 法 力 。 "; break;
                            case 1: dialogueReturn = "但 是 没 有 怪 物 要 去 打 之 后 ， 就 没 有 人 再 去 用 它 们 了 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 6 has two lines, at tdc 0 and 1.
                    case 6:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "我 在 我 们 的 冒 险 中 使 用 的 弓 箭 不 见 了 。 "; break;
                            case 1: dialogueReturn = "你 应 该 不 记 得 了 吧 ， 我 是 很 棒 的 弓 箭 手 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 7 is a three-line topic. The marker comes at tdc 3, after the line at
                    // tdc 2.
                    case 7:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "你 ， 我 和 道 顿 那 时 真 是 合 作 无 间 。 "; break;
                            case 1: dialogueReturn = "你 的 魔 法 剑 剑 技 和 我 的 风 魔 法 合 力 就 可 以 打 败 任 何 怪 物 。 "; break;
                            case 2: dialogueReturn = "我 想 ， 道 顿 也 帮 上 忙 了 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 8 has two lines, and tdc 2 resets it.
                    case 8:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "港 口 城 市 德 卢 卡 是 一 个 美 丽 的 地 方 。 "; break;
                            case 1: dialogueReturn = "我 喜 欢 海 浪 和 海 鸥 的 声 音 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 9 has two lines. The second ends with N() appended after the literal,
                    // so its text depends on N() at the moment of the call.
                    case 9:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "还记得道顿想要挥动那把巨剑的时候吗？"; break;
                            case 1: dialogueReturn = "他 根 本 就 举 不 起 来 吧 ！ 我 想 他 只 是 想 给 你 留 下 好 印 象 ， " + N(); break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 10 has two lines at tdc 0 and 1. Any other tdc, including 5 or -3,
                    // finishes the topic.
                    case 10:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Do you have a favorite veggie?"; break;
                            case 1: dialogueReturn = "I really like Kakoombas and Motatos."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 11 has two lines, each with TN() inserted between two literals. TN()
                    // is therefore called once for whichever of the two is requested.
                    case 11:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "帮 助 你 重 建 " + TN() + "真 是 好 开 心 ！ "; break;
                            case 1: dialogueReturn = "你 认 为 " + TN() + "会成为整个索伦人口最受欢迎的镇子吗？"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 12 has two lines, and tdc 2 finishes it.
                    case 12:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "戈 哔 很 可 爱 。 我 喜 欢 把 它 们 拿 起 来 转 动 ！ "; break;
                            case 1: dialogueReturn = "我 不 觉 得 戈 哔 旅 行 者 与 商 人 对 此 会 感 到 喜 闻 乐 见 … … "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 13 has two lines.
                    case 13:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "要 知 道 我 们 从 没 找 到 过 黑 暗 巫 师 到 底 是 从 哪 来 的 。 "; break;
                            case 1: dialogueReturn = "不 知 他 达 成 了 什 么 交 易 … … "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 14 has three lines. The one at tdc 1 places N() between a literal and
                    // a closing "!". tdc 3 finishes the topic.
                    case 14:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "我 就 是 学 不 会 烹 饪 。 "; break;
                            case 1: dialogueReturn = "我 在 酒 馆 里 尝 过 你 做 的 菜 ， 你 烹 饪 挺 不 错 嘛 ， " + N() + "!"; break;
                            case 2: dialogueReturn = "也 许 你 有 一 天 也 可 以 教 我 烹 饪 呢 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 15 has two plain literal lines.
                    case 15:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "你最喜欢的水果是什么？"; break;
                            case 1: dialogueReturn = "我 不 知 选 李 果 还 是 桃 果 好 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 16 returns string.Empty at tdc 0 and at tdc 1. The caller receives the
                    // same value that an unmatched case would give. Only tdc 2 returns "*" and
                    // resets index 1.
                    case 16:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 17 has two lines, and tdc 2 finishes it.
                    case 17:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "有 一 天 我 试 着 在 港 口 城 市 德 卢 卡 钓 鱼 。 "; break;
                            case 1: dialogueReturn = "我 钓 到 了 黏 糊 糊 的 八 爪 鱼 ！ 有 些 可 爱 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 18 has two lines.
                    case 18:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "传 说 在 沙 穴 内 部 有 一 只 巨 大 的 蛇 。 "; break;
                            case 1: dialogueReturn = "… … 它 还 能 满 足 愿 望 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 19 has three lines at tdc 0 to 2, and tdc 3 reaches default.
                    case 19:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "无 尽 森 林 很 怪 。 "; break;
                            case 1: dialogueReturn = "在 进 入 之 后 就 只 能 按 照 原 路 出 来 。 "; break;
                            case 2: dialogueReturn = "否 则 就 会 永 远 迷 失 在 其 中 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 20 has three lines, so the marker is returned for tdc 3.
                    case 20:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "索 伦 是 我 们 口 中 的 漂 浮 大 陆 。 "; break;
                            case 1: dialogueReturn = "有 人 相 信 这 只 是 众 多 大 陆 中 的 一 个 ！ ！ ！ "; break;
                            case 2: dialogueReturn = "不 过 没 有 人 离 开 索 伦 以 后 还 回 来 了 的 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 21 has four lines at tdc 0 to 3, the longest topic in Willow's table,
                    // so the marker is returned only at tdc 4.
                    case 21:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "你还记得我们那天坐的那艘海盗船吗？"; break;
                            case 1: dialogueReturn = "在 大 湖 中 遨 游 的 感 觉 太 棒 了 ！ "; break;
                            case 2: dialogueReturn = "我 们 跟 道 顿 说 水 里 有 鲨 鱼 ， 他 都 吓 尿 了 … … "; break;
                            case 3: dialogueReturn = "然 后 我 把 他 推 了 进 去 ！ ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 22 has three lines. The first is a literal followed by N() and "!",
                    // and tdc 3 finishes the topic.
                    case 22:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "嘿 ， " + N() + "!"; break;
                            case 1: dialogueReturn = "把 我 的 房 子 装 点 地 这 么 可 爱 ， 谢 谢 了 ！ "; break;
                            case 2: dialogueReturn = "把 这 里 装 点 成 这 样 ， 我 很 喜 欢 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 23 has two lines.
                    case 23:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "有 一 次 ， 有 个 戈 哔 给 我 好 几 百 个 露 珠 用 来 交 换 胡 萝 卜 。 "; break;
                            case 1: dialogueReturn = "他 还 以 为 那 是 稀 有 的 陨 石 还 是 什 么 … … "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 24 has two lines, and tdc 2 finishes it.
                    case 24:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "昨 天 我 在 无 尽 森 林 探 险 。 "; break;
                            case 1: dialogueReturn = "我 只 是 想 多 弄 些 木 材 ， 就 差 点 迷 路 了 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 25 has two lines. The second appends N() and then "!", so N() is
                    // evaluated only at tdc 1.
                    case 25:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "昨 天 晚 上 我 在 酒 馆 吃 撑 了 。 "; break;
                            case 1: dialogueReturn = "你 烹 饪 的 料 理 简 直 棒 呆 ， " + N() + "!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 26 has three lines. The first begins with TN(), and tdc 3 finishes the
                    // topic.
                    case 26:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = TN() + "的 博 物 馆 居 然 有 这 么 多 东 西 ！ "; break;
                            case 1: dialogueReturn = "你 收 集 到 了 这 些 道 具 ， 很 好 。 "; break;
                            case 2: dialogueReturn = "劳 拉 在 她 的 研 究 中 也 取 得 了 很 大 进 展 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 27 has two lines.
                    case 27:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "道 顿 从 杂 货 店 里 买 来 了 一 些 很 酷 的 玩 意 儿 。 "; break;
                            case 1: dialogueReturn = "我 拿 来 了 一 些 闲 置 的 砖 头 和 木 板 ， 来 试 验 一 些 蓝 图 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 28 holds a single line. Any tdc other than 0, starting with tdc 1,
                    // returns "*" and resets, so this topic takes just two calls to finish.
                    case 28:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "有 时 候 我 喜 欢 坐 在 镇 广 场 放 松 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 29 has two lines.
                    case 29:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "你知道在走路的时候还可以冲刺吗？"; break;
                            case 1: dialogueReturn = "你 在 建 造 模 式 中 也 可 以 更 快 移 动 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 30 is the highest topic Willow lists. Stored values above it match
                    // nothing in her table and produce string.Empty.
                    case 30:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "你喜欢一次种植多种作物，还是一种呢？"; break;
                            case 1: dialogueReturn = "我 喜 欢 一 次 种 植 各 种 不 同 作 物 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                }

                // This break leaves the name switch. The only code after it is the return, so side
                // effects from the inner branches are complete by then.
                break;

            // Dalton uses index 2. Unlike Willow, his table adds a default topic, so any stored
            // value outside 0 to 30, such as 31 or -1, still yields lines and can be finished.
            case "Dalton":

                // The index must be set before the read below, for the same reason as in the other
                // branches. The reset and the heart EXP record in every default here write through
                // it.
                curTownsfolk = 2;

                switch (GameScript.townsfolkTalkedTo[curTownsfolk])
                {

                    // Topic 0 has one line, formed by a literal, N() and "!". tdc 1 and above
                    // return string.Empty with no reset.
                    case 0:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "You're the coolest hero ever, " + N() + "!"; break;
                        }
                        break;
                    // Topic 1 has two lines. The first places N() between two literals, and tdc 2
                    // finishes the topic.
                    case 1:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "嘿 ， " + N() + "。 我 想 在 不 会 被 它 们 吓 到 的 时 候 再 种 些 庄 稼 。 "; break;
                            case 1: dialogueReturn = "什么？喔，对了…你不记得胡萝卜事件了吧。"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 2 has two lines.
                    case 2:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "有 时 在 下 雨 的 时 候 ， 我 喜 欢 站 在 外 面 ， 张 开 嘴 。 "; break;
                            case 1: dialogueReturn = "我 可 以 一 整 天 不 喝 池 塘 里 的 水 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 3 has three lines, so tdc 3 returns "*" and writes index 2 to
                    // townsfolkToAddHeartEXP.
                    case 3:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Hey, did you ever find your old Magic Sword?"; break;
                            case 1: dialogueReturn = "它 比 我 的 普 通 剑 好 太 多 了 。 "; break;
                            case 2: dialogueReturn = "啊 ， 我 又 想 要 去 冒 险 了 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 4 has one line. Trace: tdc 0 returns it, and tdc 1 already returns the
                    // marker and resets townsfolkTalkedTo[2] to 0.
                    case 4:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "有 时 候 我 喜 欢 滚 着 前 进 而 不 是 走 路 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 5 has three lines.
                    case 5:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "还记得那天走着走着脚下的桥就塌了吗？"; break;
                            case 1: dialogueReturn = "We were really high up in the Sludgey Mountains, on our way to the Dark Wizard."; break;
                            case 2: dialogueReturn = "你 在 千 钧 一 发 之 际 抓 住 了 我 的 手 。 你 救 了 我 的 命 ！ ！ ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 6 has three lines, at tdc 0 to 2.
                    case 6:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "还记得德波罗斯女王授勋我们骑士的那天吗？"; break;
                            case 1: dialogueReturn = "我 们 逗 留 了 三 天 ， 使 用 我 们 的 新 剑 训 练 ！ "; break;
                            case 2: dialogueReturn = "That's when I also got this awesome green headband. I look so cool."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 7 has three lines, and tdc 3 finishes it.
                    case 7:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "我 有 点 害 怕 马 。 "; break;
                            case 1: dialogueReturn = "人 们 说 它 们 是 很 好 的 动 物 ， 但 是 … … "; break;
                            case 2: dialogueReturn = "我 有 次 站 在 一 匹 马 后 面 ， 不 知 怎 么 的 它 直 接 踢 到 我 脸 上 了 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 8 has four lines at tdc 0 to 3, and the marker is returned at tdc 4.
                    case 8:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "我 不 想 再 路 过 那 片 沼 泽 地 了 。 "; break;
                            case 1: dialogueReturn = "你 不 记 得 了 吧 ， 我 那 个 时 候 患 上 了 沼 泽 水 痘 。 "; break;
                            case 2: dialogueReturn = "我 的 脸 颊 都 起 了 疹 子 。 "; break;
                            case 3: dialogueReturn = "整 个 脸 上 都 是 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 9 has two lines.
                    case 9:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "魔尘洞窟太吓人了。你进去过吗？"; break;
                            case 1: dialogueReturn = "很 显 然 有 一 只 大 蛇 生 活 在 里 面 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 10 has three lines.
                    case 10:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "有 钱 的 感 觉 真 好 。 "; break;
                            case 1: dialogueReturn = "Could you imagine having a MILLION Dewdrops?"; break;
                            case 2: dialogueReturn = "我 要 造 出 全 索 伦 最 大 的 黏 糊 果 果 园 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 11 has three lines.
                    case 11:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "我 做 过 的 任 务 里 面 ， 最 喜 欢 的 是 在 刀 城 边 捕 猎 蛇 怪 。 "; break;
                            case 1: dialogueReturn = "你 可 能 会 认 为 ， 黄 金 建 成 的 城 市 中 会 有 更 多 勇 敢 的 骑 士 和 巫 师 … … "; break;
                            case 2: dialogueReturn = "只 有 我 们 愿 意 接 受 这 挑 战 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 12 is a single-line topic, so tdc 1 finishes it.
                    case 12:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I fell down a cliff once."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 13 has three lines. The first is a literal, then N(), then "!".
                    case 13:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "嘿 " + N() + "!"; break;
                            case 1: dialogueReturn = "昨 天 ， 有 一 只 戈 哔 跑 到 我 后 面 ， 拍 了 我 的 肩 膀 ！ "; break;
                            case 2: dialogueReturn = "When I turned around to look, he made a goofy face at me and then ran away..."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 14 has three lines. The third also changes the portrait, so requesting
                    // tdc 2 has an effect beyond the returned text.
                    case 14:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "我 的 战 技 现 在 还 未 迟 钝 ， 你 知 道 的 。 "; break;
                            case 1: dialogueReturn = "如 果 黑 暗 巫 师 再 来 ， 我 让 他 吃 不 了 兜 着 走 ！ "; break;
                            // Portrait("DaltonBigEyes") runs after the return value is assigned,
                            // and it runs on every request of this tdc. No branch for Dalton calls
                            // ResetPortrait, so this method never undoes the portrait change.
                            case 2: dialogueReturn = "Whoa... Then would I ALSO be the Hero of Solemn?"; Portrait("DaltonBigEyes"); break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 15 has three lines, and tdc 3 finishes it.
                    case 15:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "我 今 天 早 上 站 在 我 家 楼 顶 ， 这 样 我 就 可 以 看 到 镇 子 里 所 有 的 虫 子 。 "; break;
                            case 1: dialogueReturn = "但 我 站 在 上 面 的 时 候 ， 一 只 龙 蜂 就 来 叮 我 屁 股 ！ "; break;
                            case 2: dialogueReturn = "I fell down shortly after that..."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 16 returns string.Empty at tdc 0 and tdc 1 and the marker at tdc 2,
                    // the same shape as Willow's topic 16.
                    case 16:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topics 17 to 29 here hold the same literals and the same line counts as
                    // Willow's topics 17 to 29. Only the index that is reset and recorded differs,
                    // 2 instead of 1.
                    case 17:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "有 一 天 我 试 着 在 港 口 城 市 德 卢 卡 钓 鱼 。 "; break;
                            case 1: dialogueReturn = "我 钓 到 了 黏 糊 糊 的 八 爪 鱼 ！ 有 些 可 爱 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 18 has two lines.
                    case 18:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "传 说 在 沙 穴 内 部 有 一 只 巨 大 的 蛇 。 "; break;
                            case 1: dialogueReturn = "… … 它 还 能 满 足 愿 望 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 19 has three lines, and tdc 3 finishes it.
                    case 19:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "无 尽 森 林 很 怪 。 "; break;
                            case 1: dialogueReturn = "在 进 入 之 后 就 只 能 按 照 原 路 出 来 。 "; break;
                            case 2: dialogueReturn = "否 则 就 会 永 远 迷 失 在 其 中 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 20 has three lines.
                    case 20:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "索 伦 是 我 们 口 中 的 漂 浮 大 陆 。 "; break;
                            case 1: dialogueReturn = "有 人 相 信 这 只 是 众 多 大 陆 中 的 一 个 ！ ！ ！ "; break;
                            case 2: dialogueReturn = "不 过 没 有 人 离 开 索 伦 以 后 还 回 来 了 的 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 21 has four lines, and the marker is returned at tdc 4.
                    case 21:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "你还记得我们那天坐的那艘海盗船吗？"; break;
                            case 1: dialogueReturn = "在 大 湖 中 遨 游 的 感 觉 太 棒 了 ！ "; break;
                            case 2: dialogueReturn = "我 们 跟 道 顿 说 水 里 有 鲨 鱼 ， 他 都 吓 尿 了 … … "; break;
                            case 3: dialogueReturn = "然 后 我 把 他 推 了 进 去 ！ ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 22 has three lines. N() is called only at tdc 0.
                    case 22:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "嘿 ， " + N() + "!"; break;
                            case 1: dialogueReturn = "把 我 的 房 子 装 点 地 这 么 可 爱 ， 谢 谢 了 ！ "; break;
                            case 2: dialogueReturn = "把 这 里 装 点 成 这 样 ， 我 很 喜 欢 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 23 has two lines.
                    case 23:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "有 一 次 ， 有 个 戈 哔 给 我 好 几 百 个 露 珠 用 来 交 换 胡 萝 卜 。 "; break;
                            case 1: dialogueReturn = "他 还 以 为 那 是 稀 有 的 陨 石 还 是 什 么 … … "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 24 has two lines.
                    case 24:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "昨 天 我 在 无 尽 森 林 探 险 。 "; break;
                            case 1: dialogueReturn = "我 只 是 想 多 弄 些 木 材 ， 就 差 点 迷 路 了 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 25 has two lines. The second ends with N() and "!".
                    case 25:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "昨 天 晚 上 我 在 酒 馆 吃 撑 了 。 "; break;
                            case 1: dialogueReturn = "你 烹 饪 的 料 理 简 直 棒 呆 ， " + N() + "!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 26 has three lines. TN() is called only at tdc 0.
                    case 26:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = TN() + "的 博 物 馆 居 然 有 这 么 多 东 西 ！ "; break;
                            case 1: dialogueReturn = "你 收 集 到 了 这 些 道 具 ， 很 好 。 "; break;
                            case 2: dialogueReturn = "劳 拉 在 她 的 研 究 中 也 取 得 了 很 大 进 展 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 27 has two lines.
                    case 27:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "道 顿 从 杂 货 店 里 买 来 了 一 些 很 酷 的 玩 意 儿 。 "; break;
                            case 1: dialogueReturn = "我 拿 来 了 一 些 闲 置 的 砖 头 和 木 板 ， 来 试 验 一 些 蓝 图 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 28 has one line, so tdc 1 finishes it.
                    case 28:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "有 时 候 我 喜 欢 坐 在 镇 广 场 放 松 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 29 has two lines.
                    case 29:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "你知道在走路的时候还可以冲刺吗？"; break;
                            case 1: dialogueReturn = "你 在 建 造 模 式 中 也 可 以 更 快 移 动 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 30 has two lines. Unlike Willow's topic 30, its literals are its own.
                    case 30:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "不 要 在 庄 稼 上 面 或 者 下 面 放 东 西 ， 这 总 是 好 的 。 "; break;
                            case 1: dialogueReturn = "它 会 阻 止 它 们 生 长 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // The default topic catches every stored value not listed above. Trace with a
                    // stored value of 40: tdc 0 and 1 return lines, and tdc 2 returns "*" and sets
                    // townsfolkTalkedTo[2] to 0. The next call therefore reads topic 0.
                    default:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "总 有 一 天 我 会 变 得 和 你 一 样 ， " + N() + "!"; break;
                            case 1: dialogueReturn = "你觉得会有人们仰慕我的那一天吗！？"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                }

                // This ends Dalton's branch. curTownsfolk stays at 2 after return.
                break;

            // Dudley uses index 3. Topics 0 to 15 are listed, and every other stored value goes to
            // a one-line default.
            case "Dudley":

                curTownsfolk = 3;

                switch (GameScript.townsfolkTalkedTo[curTownsfolk])
                {

                    // Topic 0 has one line, which inserts N() between two literals. tdc 1 and
                    // above return string.Empty and reset nothing.
                    case 0:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Make sure you go to sleep at a reasonable time, " + N() + ". Don't work too hard!"; break;
                        }
                        break;
                    // Topic 1 has three lines. tdc 0 calls N(), tdc 1 calls TN(), and tdc 3
                    // finishes the topic.
                    case 1:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "你 好 ， " + N() + "。 "; break;
                            case 1: dialogueReturn = "It sure is a lovely day here in " + TN() + "."; break;
                            case 2: dialogueReturn = "Hmm... That building over there, is it new?"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 2 has two lines.
                    case 2:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I enjoy walking through your Museum."; break;
                            case 1: dialogueReturn = "It is quite relaxing to peruse through Solemn's items and to learn about them."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 3 has two lines.
                    case 3:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "The Marketplace is an interesting place to walk around."; break;
                            case 1: dialogueReturn = "My eyesight isn't that great, so sometimes I accidentally step on those Gobbys."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 4 has two lines. TN() is called only for the first.
                    case 4:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "You're sure that Lilith girl won't destroy all of " + TN() + ", right?"; break;
                            case 1: dialogueReturn = "If there was a fire I don't think I would be able to run away fast enough."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 5 has three lines, at tdc 0 to 2.
                    case 5:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Ash, Dalton, and Zana have been so helpful in moving my things around."; break;
                            case 1: dialogueReturn = "It's nice to have young folks with muscle."; break;
                            case 2: dialogueReturn = "Also, it is quite funny to see Ash and Dalton get upset when Zana can carry more than them."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 6 has two lines.
                    case 6:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I try to pick weeds for you in the mornings."; break;
                            case 1: dialogueReturn = "But it gets harder and harder to bend down each day."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 7 has two lines. The first puts TN() just before a closing period.
                    case 7:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I really enjoy eating all types of fruit and veggies here in " + TN() + "."; break;
                            case 1: dialogueReturn = "Variety is the spice of life."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 8 has four lines, so the marker and reset happen at tdc 4.
                    case 8:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Oh that Willow just won’t stop talking about you."; break;
                            case 1: dialogueReturn = "It’s a shame you can’t remember the spark you two had before you lost your memory."; break;
                            case 2: dialogueReturn = "Wait… Whoops…"; break;
                            case 3: dialogueReturn = "I wasn’t supposed to say that."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 9 has three lines. The third puts N() before "?", and tdc 3 finishes
                    // the topic.
                    case 9:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "You’re always complimenting me and asking if I’m happy."; break;
                            case 1: dialogueReturn = "I sure am!"; break;
                            case 2: dialogueReturn = "But are you happy, " + N() + "?"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 10 has two lines. The first inserts TN() mid-sentence.
                    case 10:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "This morning I walked around " + TN() + " three times. It is my new record."; break;
                            case 1: dialogueReturn = "I want to stay fit in my old age."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 11 has two lines.
                    case 11:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Your farm layout is very impressive."; break;
                            case 1: dialogueReturn = "Back in my day I thought I was the best farmer, but my farm never looked as good as this."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 12 has three lines.
                    case 12:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Getting old isn’t that bad, you know."; break;
                            case 1: dialogueReturn = "Are you looking forward to being an old geezer like me one day?"; break;
                            case 2: dialogueReturn = "Time seems to slow down, and you get to reflect on your good memories. It is quite nice."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 13 has two lines.
                    case 13:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Solemn is a big floating continent. There are many people who believe there are other floating continents, too."; break;
                            case 1: dialogueReturn = "I wonder if there are people like us on those continents."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 14 has three lines.
                    case 14:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Have you ever traveled to the edge of Solemn?"; break;
                            case 1: dialogueReturn = "It is like a giant waterfall that goes down into the darkness below."; break;
                            case 2: dialogueReturn = "I wonder what lives down there?"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 15 is the last listed topic, with three lines.
                    case 15:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "If there is one life lesson I want to teach you, it is one of gratitude."; break;
                            case 1: dialogueReturn = "No matter how hard life can get, always find time to appreciate the little things."; break;
                            case 2: dialogueReturn = "You might even realize that your life is quite amazing."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // The default here has one line, beginning with TN(). Trace for a stored value
                    // of 16: tdc 0 returns that line, and tdc 1 returns "*", resets index 3 to 0
                    // and records 3.
                    default:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = TN() + "看 起 来 不 错 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                }

                break;
            // Laura uses index 4. She has topics 0 to 15 and a one-line default.
            case "Laura":

                curTownsfolk = 4;

                switch (GameScript.townsfolkTalkedTo[curTownsfolk])
                {

                    // Topic 0 has one line. tdc 1 and above fall through to string.Empty.
                    case 0:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "感 谢 你 的 帮 助 ！ "; break;
                        }
                        break;

                    // Topic 1 has two lines.
                    case 1:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Ever since I was young I've loved learning new things."; break;
                            case 1: dialogueReturn = "Most kids played outside, but I always preferred to stay under my blanket while reading a book."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 2 has three lines. The middle one appends N() and "!", and tdc 3
                    // finishes the topic.
                    case 2:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Did I ever thank you for building my house?"; break;
                            case 1: dialogueReturn = "Thanks for building my house, " + N() + "!"; break;
                            case 2: dialogueReturn = "And for building the Museum! And… It seems like I really owe you, huh?"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 3 has two lines.
                    case 3:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "That Grand Library seems so neat."; break;
                            case 1: dialogueReturn = "Will you take me there one day?"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 4 has three lines.
                    case 4:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Do you think Lilith would let me study her?"; break;
                            case 1: dialogueReturn = "It would be great to find out the source of her powerful magic."; break;
                            case 2: dialogueReturn = "It could be very beneficial to know. In case she loses control..."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 5 has two lines.
                    case 5:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I had Dalton try a Goldenbell so that he could taste a superior fruit to Slimeapples."; break;
                            case 1: dialogueReturn = "He pretended to not even like it!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 6 has three lines. The last puts N() before "?".
                    case 6:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "My favorite season is Winter."; break;
                            case 1: dialogueReturn = "There’s nothing like curling up in a warm blanket with some hot cocoa."; break;
                            case 2: dialogueReturn = "Do you have a favorite season, " + N() + "?"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 7 has four lines. tdc 0 calls TN(), tdc 3 calls N(), and tdc 4 returns
                    // the marker.
                    case 7:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Before living here in " + TN() + ", I traveled a lot."; break;
                            case 1: dialogueReturn = "It wasn’t uncommon for me to stay in random small towns all over Solemn."; break;
                            case 2: dialogueReturn = "I wish I ran into you sooner! Now I’m living in my own house and while furthering my research!"; break;
                            case 3: dialogueReturn = "You… Really did a lot for me. Thank you, " + N() + "."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 8 has two lines.
                    case 8:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Willow tried showing me how to bake her famous cookies."; break;
                            case 1: dialogueReturn = "I ended up burning the whole batch…"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 9 has three lines.
                    case 9:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I was reading up more on other floating continents!"; break;
                            case 1: dialogueReturn = "Can you imagine the possibilities?"; break;
                            case 2: dialogueReturn = "Maybe one day we can travel beyond Solemn, into the unknown!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 10 has three lines.
                    case 10:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Yesterday I learned that the Endless Forest could be a portal to another world."; break;
                            case 1: dialogueReturn = "I have so many questions! It can't really be endless... "; break;
                            case 2: dialogueReturn = "I wonder what's on the other side?"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 11 has three lines.
                    case 11:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Hmm... Wompers seem to be a very interesting animal."; break;
                            case 1: dialogueReturn = "Some researchers believe that they are natural guardians of something in the Dust Caverns."; break;
                            case 2: dialogueReturn = "But... What are they guarding?"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 12 has two lines.
                    case 12:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Each season has new bugs and fish!"; break;
                            case 1: dialogueReturn = "We're going to have to work year round if we want to discover every type!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 13 has two lines. The first joins a literal, N(), and a second
                    // literal.
                    case 13:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "嘿 ， " + N() + ". Did you come across any new and exciting items?"; break;
                            case 1: dialogueReturn = "I'm currently studying Dark Matter. It's a really odd substance!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 14 has two lines.
                    case 14:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Did you know that Perfect Slimeapples and Golden Carrots exist!?"; break;
                            case 1: dialogueReturn = "I'm not really sure how we go about finding them, though..."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 15 has two lines.
                    case 15:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Apparently high level farm animals can find Soul Ribbons and Nature Ribbons."; break;
                            case 1: dialogueReturn = "Those have to be some of the rarest items in all of Solemn!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // The default here is one line. Any stored value above 15 or below 0 reaches
                    // it, and tdc 1 finishes it.
                    default:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "嗯 … … 我 需 要 做 更 多 研 究 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                }

                break;
            // Bubsy uses index 5. He has topics 0 to 15 and a one-line default.
            case "Bubsy":

                curTownsfolk = 5;

                switch (GameScript.townsfolkTalkedTo[curTownsfolk])
                {

                    // Topic 0 has one line. There is no default inside, so tdc 1 yields
                    // string.Empty.
                    case 0:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "这 镇 子 … … 看 起 来 好 些 了 。 "; break;
                        }
                        break;

                    // Topic 1 has three lines. The first ends with N() and a period, and tdc 3
                    // finishes the topic.
                    case 1:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "你好，" + N() + "."; break;
                            case 1: dialogueReturn = "You're looking rather stylish today."; break;
                            case 2: dialogueReturn = "How many Dewdrops did your outfit cost?"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 2 has three lines.
                    case 2:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "My my... I have never seen such a strong person before."; break;
                            case 1: dialogueReturn = "Hmm? No, not you. That Zana girl."; break;
                            case 2: dialogueReturn = "She just lifted up both Dalton and Ash wish ease!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 3 has three lines, with N() called only at tdc 2.
                    case 3:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Ugh... That Willow and Dalton deserve each other. They are equally annoying."; break;
                            case 1: dialogueReturn = "I deserve someone strong, mature, and heroic."; break;
                            case 2: dialogueReturn = "Someone like you, " + N() + "."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 4 has two lines.
                    case 4:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "That Laura girl always has her nose in a book."; break;
                            case 1: dialogueReturn = "Maybe she should read a book on fashionable glasses."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 5 has two lines.
                    case 5:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I refuse to stand next to that Lilith girl."; break;
                            case 1: dialogueReturn = "I cannot afford to have my feathers catch on fire or to get shocked by a lightning bolt."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 6 has three lines.
                    case 6:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "That Ash fellow seems rather charming, but..."; break;
                            case 1: dialogueReturn = "I think he lacks our level of intellect."; break;
                            case 2: dialogueReturn = "The whole rugged Dust Miner thing is quite appealing, though."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 7 has two lines.
                    case 7:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Hmm? Do I have a favorite Townsfolk? Of course."; break;
                            case 1: dialogueReturn = "Me."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 8 has two lines.
                    case 8:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Sometimes I walk through Port City Deluca to see how many looks I can get."; break;
                            case 1: dialogueReturn = "Yesterday I counted a total of three. I am just irresistible."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 9 has three lines.
                    case 9:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Hmm? Do I have big plans for the future?"; break;
                            case 1: dialogueReturn = "I would love to start my own 10-Star restaurant in Port City Deluca."; break;
                            case 2: dialogueReturn = "But unfortunately all of my Dewdrops go into the latest hot clothing trends."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 10 has two lines.
                    case 10:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Well? Have you tried my recipe for a Bubbly Dragon drink?"; break;
                            case 1: dialogueReturn = "It's quite delicious. I drink a lot of them each week."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 11 has three lines.
                    case 11:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I have 16 siblings, all from the same nest."; break;
                            case 1: dialogueReturn = "They all flew to other regions, so I don't really get to see them."; break;
                            case 2: dialogueReturn = "Not that I would want to."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 12 has two lines.
                    case 12:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Say, was the Dark Wizard good looking?"; break;
                            case 1: dialogueReturn = "Hmm? You can't remember even that?"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 13 has two lines.
                    case 13:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I want to explore the Endless Forest on my own, but those Whirlybugs really don't like me."; break;
                            case 1: dialogueReturn = "Ugh. Animals can be so dumb sometimes."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 14 has two lines.
                    case 14:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Do I like the Dust Caverns? No."; break;
                            case 1: dialogueReturn = "It is dirty and infested with those Wompies or whatever they're called."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 15 has a single line with N() near its end, so tdc 1 already finishes
                    // the topic and records index 5.
                    case 15:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "You're looking absolutely delicious today, " + N() + "."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;

                    // The default is one line, and tdc 1 resets index 5 to 0.
                    default:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "没看到我正忙着吗？"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                }

                break;
            // Ash uses index 6. He has topics 0 to 15 and a one-line default.
            case "Ash":

                curTownsfolk = 6;

                switch (GameScript.townsfolkTalkedTo[curTownsfolk])
                {

                    // Topic 0 has one line.
                    case 0:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Hmm... I think I lost my pickaxe AGAIN..."; break;
                        }
                        break;

                    // Topic 1 has two lines.
                    case 1:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Yesterday I stepped in some bird poop by my house."; break;
                            case 1: dialogueReturn = "You don't think... Bubsy would..."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 2 has two lines.
                    case 2:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Ow... My arms are super sore from all of the mining I've been doing."; break;
                            case 1: dialogueReturn = "I think I'm going to take a break today."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 3 has three lines. The second contains escaped double quotes, which
                    // are part of the returned text.
                    case 3:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Do you have any good pickup lines?"; break;
                            case 1: dialogueReturn = "I usually start with \"Hey cutie. Do you like hobbies?\""; break;
                            case 2: dialogueReturn = "It has worked zero times, so yeah... Let me know if you have any good ones."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 4 has two lines. The first begins with TN().
                    case 4:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = TN() + " is so nice. I just love being around people!"; break;
                            case 1: dialogueReturn = "I picked the wrong place to work, you know. I'm not meeting any new people down in the Dust Mines..."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 5 has two lines.
                    case 5:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I'm gonna try to tame a Womper today."; break;
                            case 1: dialogueReturn = "Wish me luck! This won't be my first time..."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 6 has two lines.
                    case 6:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I can feel the love in the air!"; break;
                            case 1: dialogueReturn = "Who is gonna marry who!?"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 7 has three lines.
                    case 7:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "That Lilith girl usually sits alone when eating her lunch."; break;
                            case 1: dialogueReturn = "Maybe someone should try sitting next to her. I'm sure she's not THAT dangerous."; break;
                            case 2: dialogueReturn = "Right???"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 8 has two lines.
                    case 8:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I wish I had a dog that could help me sniff out rare ores in the caverns."; break;
                            case 1: dialogueReturn = "I heard Deluca has a Pet Shop! Maybe I should check it out sometime."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 9 has three lines.
                    case 9:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "That Toad guy sure is weird."; break;
                            case 1: dialogueReturn = "He keeps offering me mushrooms that supposedly boosts my mining skills."; break;
                            case 2: dialogueReturn = "I'm too afraid to try them."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 10 has three lines.
                    case 10:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I really want to open up Solemn's first Womper Ranch."; break;
                            case 1: dialogueReturn = "Could you imagine? Fields full of Wompers!?"; break;
                            case 2: dialogueReturn = "It would be a bit tourist spot."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 11 has two lines.
                    case 11:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "If a Womper ever gets too close to you in the Dust Caverns, just puff out your chest."; break;
                            case 1: dialogueReturn = "You have to establish dominance or else they'll try to chomp you!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 12 has two lines, with TN() inside the first.
                    case 12:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I need to get more workout equipment for my house here in " + TN() + "."; break;
                            case 1: dialogueReturn = "I want to stay in good shape just in case I meet my special person soon."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 13 has three lines, and tdc 3 finishes it.
                    case 13:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Urgh... I shouldn't have tried some of Toad's lunch."; break;
                            case 1: dialogueReturn = "I thought it was a regular sandwich, but it was a weird mushroom sandwich!"; break;
                            case 2: dialogueReturn = "Things... Look really colorful and spinny right now."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 14 has two lines. N() is called only at tdc 0.
                    case 14:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "You look really nice today, " + N() + "."; break;
                            case 1: dialogueReturn = "Have you been working out?"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 15 has two lines.
                    case 15:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "So? How many ores have you mined?"; break;
                            case 1: dialogueReturn = "I've mined over five hundred."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;

                    // The default is one line ending with N() and "!". tdc 1 finishes it.
                    default:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "你 好 ， " + N() + "!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                }

                break;
            // Lilith uses index 7. Several of her lines call Portrait with "LilithUpset" or
            // "LilithEvil", and one calls ResetPortrait, so asking for a given tdc can change the
            // portrait as well as return text. Her table lists topics 0 to 15 plus a default.
            case "Lilith":

                curTownsfolk = 7;

                switch (GameScript.townsfolkTalkedTo[curTownsfolk])
                {

                    // Topic 0 has one line and no default, so tdc 1 returns string.Empty.
                    case 0:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "One day I'll have control over my magic. I hope."; break;
                        }
                        break;

                    // Topic 1 has three lines. The portrait changes at tdc 0 and again at tdc 2,
                    // and tdc 3 finishes the topic.
                    case 1:
                        switch (tdc)
                        {
                            // Portrait is called after the assignment, on each request of this
                            // tdc. Asking for tdc 0 twice calls it twice.
                            case 0: dialogueReturn = "I'm upset!"; Portrait("LilithUpset"); break;
                            case 1: dialogueReturn = "No one ever sits next to me at the Tavern!"; break;
                            case 2: dialogueReturn = "I'M NOT THAT SCARY!"; Portrait("LilithEvil"); break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 2 has five lines, tdc 0 to 4, so the marker comes at tdc 5. The last
                    // two lines both call Portrait("LilithUpset").
                    case 2:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Okay, this morning I made more progress with controlling my magical abilities."; break;
                            case 1: dialogueReturn = "Here, I'll show you this cool new spell."; break;
                            // This method gives the "#?" literal no special treatment and returns
                            // it like any other line.
                            case 2: dialogueReturn = "#?"; break;
                            case 3: dialogueReturn = "What!? NOW it's not going to work!?"; Portrait("LilithUpset"); break;
                            case 4: dialogueReturn = "Grr..."; Portrait("LilithUpset"); break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 3 has three lines. tdc 0 sets "LilithEvil", tdc 1 calls ResetPortrait,
                    // and tdc 2 is plain text with N().
                    case 3:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "WHO GOES THERE!? I WILL DESTROY ALL WHO OPPOSE ME!"; Portrait("LilithEvil"); break;
                            // ResetPortrait follows the evil portrait set at tdc 0. It is the only
                            // reset call in this method.
                            case 1: dialogueReturn = "#?"; ResetPortrait(); break;
                            case 2: dialogueReturn = "Oh. Hey " + N() + "."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 4 has two lines.
                    case 4:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Laura keeps trying to study my magical abilities."; break;
                            case 1: dialogueReturn = "She keeps lifting up my arms and checking under my feet..."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 5 has three lines. tdc 1 sets "LilithUpset" and tdc 2 sets
                    // "LilithEvil".
                    case 5:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I think you're the only person in this town who isn't afraid of me."; break;
                            case 1: dialogueReturn = "Yesterday I asked Dalton to make me a bug net, but he just ran away!"; Portrait("LilithUpset"); break;
                            case 2: dialogueReturn = "IF I DON'T MAKE SOME FRIENDS SOON I WILL SLAUGHTER ALL MEANINGLESS SOULS OF THIS PATHETIC MORTAL REALM."; Portrait("LilithEvil"); break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 6 has five lines. tdc 0 calls N(), tdc 3 and tdc 4 change the
                    // portrait, and tdc 5 finishes the topic.
                    case 6:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "嘿 ， " + N() + "."; break;
                            case 1: dialogueReturn = "Dudley has been teaching me some neat meditation tricks."; break;
                            case 2: dialogueReturn = "Now whenever I get upset, I can calm down by-"; break;
                            case 3: dialogueReturn = "#?"; Portrait("LilithUpset"); break;
                            case 4: dialogueReturn = "A BUG... JUST FLEW IN MY MOUTH!"; Portrait("LilithEvil"); break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 7 has three lines.
                    case 7:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Back when I was studying at the Magical Academy I learned all types of spells."; break;
                            case 1: dialogueReturn = "There are five elements that you can master - Fire, Water, Earth, Light, and Darkness."; break;
                            case 2: dialogueReturn = "Well, I'm sure you already knew that from your past adventures."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 8 has two lines.
                    case 8:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "One of these days I want to start brewing potions again."; break;
                            case 1: dialogueReturn = "I bet I could make some potions that would make your Tavern recipes taste even better!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 9 has three lines.
                    case 9:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Solemn is a big world with a mysterious past."; break;
                            case 1: dialogueReturn = "I can't remember much of my own past."; break;
                            case 2: dialogueReturn = "Everything before the Magical Academy is kind of a blur!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 10 has four lines. tdc 0 calls N(), tdc 1 calls TN(), and tdc 4
                    // returns the marker.
                    case 10:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "嘿 ， " + N() + "."; break;
                            case 1: dialogueReturn = "感谢你愿意让我入住" + TN() + "."; break;
                            case 2: dialogueReturn = "I'm not great at controlling my emotions, but..."; break;
                            case 3: dialogueReturn = "Since staying here I feel... Calmer."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 11 has two lines, and the second sets "LilithUpset".
                    case 11:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Maybe the other Townsfolk will like me more if I try to talk to them."; break;
                            case 1: dialogueReturn = "Hmm... But why don't they talk to me first!?"; Portrait("LilithUpset"); break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 12 has three lines.
                    case 12:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I like scaring Dalton."; break;
                            case 1: dialogueReturn = "Sometimes I'll pretend to lose control while standing next to him."; break;
                            case 2: dialogueReturn = "It's kind of fun to see him squirm in fear."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 13 has three lines. tdc 1 sets "LilithUpset" and tdc 2 sets
                    // "LilithEvil".
                    case 13:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "One day I'll prove Fiona wrong."; break;
                            case 1: dialogueReturn = "I'll show her that I CAN be a Lightning Mage!"; Portrait("LilithUpset"); break;
                            case 2: dialogueReturn = "I'LL SHOW THEM ALL."; Portrait("LilithEvil"); break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 14 has three lines. N() is used at tdc 0 and TN() at tdc 1.
                    case 14:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "你 好 ， " + N() + "."; break;
                            case 1: dialogueReturn = "So... Do you like anyone in " + TN() + "?"; break;
                            case 2: dialogueReturn = "I mean... LIKE like?"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 15 has two lines, with TN() in the first.
                    case 15:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "It's a nice and calm day here in " + TN() + "."; break;
                            case 1: dialogueReturn = "I feel like I have complete control on days like these."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;

                    // The default is one line, and tdc 1 finishes it and records index 7.
                    default:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "再 次 谢 谢 你 能 相 信 我 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                }

                break;
            // Zana uses index 8. She has topics 0 to 15 and a one-line default.
            case "Zana":

                curTownsfolk = 8;

                switch (GameScript.townsfolkTalkedTo[curTownsfolk])
                {

                    // Topic 0 has one line that joins two literals around TN().
                    case 0:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "能 被 这 里 接 受 感 觉 真 好 。 " + TN() + " is so great!"; break;
                        }
                        break;

                    // Topic 1 has three lines. N() is called at tdc 0.
                    case 1:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "嘿 ， " + N() + "."; break;
                            case 1: dialogueReturn = "Dalton keeps challenging me to arm wrestling competitions."; break;
                            case 2: dialogueReturn = "Should... I let him win one?"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 2 has two lines.
                    case 2:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Sometimes when Dudley is too tired to walk, I carry him back to his house."; break;
                            case 1: dialogueReturn = "He is a very sweet man."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 3 has two lines.
                    case 3:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "All the Townsfolk here have been so nice to me."; break;
                            case 1: dialogueReturn = "Except Bubsy. I don't think he's nice to anyone."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 4 has two lines.
                    case 4:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I picked some weeds this morning for you."; break;
                            case 1: dialogueReturn = "Maybe sometime you can try my Dirt and Weed Soup recipe."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 5 has two lines.
                    case 5:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I wish my tribe could accept me for who I am."; break;
                            case 1: dialogueReturn = "I mean... Does it really matter that I'm half orc?"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 6 has three lines. The first places N() before "!".
                    case 6:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I'm feeling really good today, " + N() + "!"; break;
                            case 1: dialogueReturn = "I started doing pushups while Ash and Dalton sit on top of me."; break;
                            case 2: dialogueReturn = "Tomorrow, we're going to try and add Dudley to the very top!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 7 has three lines. N() is used at tdc 0 and TN() at tdc 1.
                    case 7:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "嘿 ， " + N() + "."; break;
                            case 1: dialogueReturn = "Are you happy with how " + TN() + " is turning out?"; break;
                            case 2: dialogueReturn = "I think it is really pretty."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 8 has three lines.
                    case 8:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I think Lilith is a really nice girl."; break;
                            case 1: dialogueReturn = "People should give her a chance!"; break;
                            case 2: dialogueReturn = "I know all about being an outcast..."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 9 has two lines.
                    case 9:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I keep trying to sell my Dirt Statues at the Marketplace, but..."; break;
                            case 1: dialogueReturn = "No one wants to buy them!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 10 has two lines.
                    case 10:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Let me know if you ever need help moving stuff around town."; break;
                            case 1: dialogueReturn = "I'm quite strong for my size!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 11 has two lines, with TN() inside the first.
                    case 11:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Do you think I'll find my true love here in " + TN() + "?"; break;
                            case 1: dialogueReturn = "I really hope I do..."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 12 has two lines.
                    case 12:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Do you like drinking coffee?"; break;
                            case 1: dialogueReturn = "I tried some the other day and I think it's yucky."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 13 is a single line, so tdc 1 finishes it.
                    case 13:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Orcs sometimes paint themselves in the blood of their prey."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 14 has two lines.
                    case 14:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Hmm... I don't know if I feel a special connection with any of the other Townsfolk."; break;
                            case 1: dialogueReturn = "Well, there's one person in this town..."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 15 has two lines.
                    case 15:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "In Orc culture, presenting a dead animal to someone you really like is a sign of appreciation and affection."; break;
                            case 1: dialogueReturn = "Do... You have any animals that are off limits?"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;

                    // The default is one line. tdc 1 resets index 8 to 0.
                    default:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "我 … … 我 想 我 在 逐 渐 融 入 了 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                }
                break;

            // Terric uses index 9. He has topics 0 to 15 and a one-line default.
            case "Terric":

                curTownsfolk = 9;

                switch (GameScript.townsfolkTalkedTo[curTownsfolk])
                {

                    // Topic 0 has one line.
                    case 0:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I shall stand guard and watch for any monsters."; break;
                        }
                        break;

                    // Topic 1 has two lines. tdc 0 calls N() and tdc 1 calls TN().
                    case 1:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "你好，" + N() + "."; break;
                            case 1: dialogueReturn = "I have patrolled the perimeter of " + TN() + " twice today. All is in order!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 2 has four lines, so the marker is returned at tdc 4.
                    case 2:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I had the pleasure of visiting the Museum yesterday."; break;
                            case 1: dialogueReturn = "I am most impressed with your collection!"; break;
                            case 2: dialogueReturn = "Also, Lady Laura is an exceptional researcher."; break;
                            case 3: dialogueReturn = "...And very pretty."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 3 has two lines.
                    case 3:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Sir Dalton thinks he can best me in many challenges, but he has yet to do so!"; break;
                            case 1: dialogueReturn = "One cannot bring a bug net to a sword fight. A foolish decision!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 4 has three lines, with TN() in the first.
                    case 4:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "What a great day here in " + TN() + "."; break;
                            case 1: dialogueReturn = "The sun is shining, the birds are chirping..."; break;
                            case 2: dialogueReturn = "Lady Laura said hello to me this morning..."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 5 has two lines.
                    case 5:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Sir Dudley is a true gentleman."; break;
                            case 1: dialogueReturn = "I can only hope to achieve his level of kindess and honor."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 6 is a single line, so tdc 1 finishes it.
                    case 6:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I am no fan of Sir Bubsy."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 7 has three lines. The first is a literal joined directly to N() and
                    // "!".
                    case 7:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "你好" + N() + "!"; break;
                            case 1: dialogueReturn = "I fended off some Wompers for Sir Ash earlier today."; break;
                            case 2: dialogueReturn = "Those foul beasts attack with such ferocity. Please be cautious in your travels!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 8 has four lines. The first starts with N() itself, so that line has
                    // no fixed prefix.
                    case 8:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = N() + "!!! Great news!"; break;
                            case 1: dialogueReturn = "Lady Lilith and I tried an experiment with her magic!"; break;
                            case 2: dialogueReturn = "She used one of her fire spells... On my sword."; break;
                            case 3: dialogueReturn = "If any monsters show up they will have to deal with my new Fire Sword Attack!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 9 has four lines. The second contains escaped quotes, and tdc 4
                    // finishes the topic.
                    case 9:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "GOOD DAY TO YOU, HERO!"; break;
                            case 1: dialogueReturn = "DALTON DARED ME TO DRINK FIFTEEN CUPS OF THAT DRINK YOU CALL \"COFFEE\"."; break;
                            case 2: dialogueReturn = "I FEEL STUPENDOUS!"; break;
                            case 3: dialogueReturn = "ALSO, MY HEART IS BEATING UNCOMFORTABLY FAST."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 10 has two lines.
                    case 10:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Did you know my royal house's color is blue?"; break;
                            case 1: dialogueReturn = "I come from House Gallahad, made up of only the most honorable knights."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 11 has three lines.
                    case 11:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Is it true? What they say about Solemn?"; break;
                            case 1: dialogueReturn = "I refuse to believe we are sitting atop a floating continent..."; break;
                            case 2: dialogueReturn = "Preposterous!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 12 has two lines.
                    case 12:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "It truly is an honor to live in the same town as our hero."; break;
                            case 1: dialogueReturn = "You have an amazing ability to rally others and to spread hope!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 13 has three lines, with TN() in the middle one.
                    case 13:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "As much as I long to be a knight in a dangerous land again..."; break;
                            case 1: dialogueReturn = "I feel as though I have found great purpose here in " + TN() + "."; break;
                            case 2: dialogueReturn = "It is also great to be around Lady Laura.."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 14 has two lines. N() is called at tdc 0.
                    case 14:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "你好，" + N() + "!"; break;
                            case 1: dialogueReturn = "Say... What are my chances at scoring a date with our hero?"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 15 has three lines.
                    case 15:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "My armor is made of the highest grade Orichalcum."; break;
                            case 1: dialogueReturn = "To test its might, I asked Lady Zana to try and punch through it!"; break;
                            case 2: dialogueReturn = "I... Was lucky I had another spare suit of armor...."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;

                    // The default is one line. Any stored value above 15 reaches it, and tdc 1
                    // finishes it.
                    default:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "今 天 也 是 个 好 日 子 啊 ， 大 英 雄 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                }
                break;

            // Mel uses index 10. She has topics 0 to 15 and a one-line default.
            case "Mel":

                curTownsfolk = 10;

                switch (GameScript.townsfolkTalkedTo[curTownsfolk])
                {

                    // Topic 0 has one line. There is no default inside it.
                    case 0:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "放松的时候你都会做些什么呢？"; break;
                        }
                        break;

                    // Topic 1 has two lines.
                    case 1:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Someone keeps tapping on my window at night."; break;
                            case 1: dialogueReturn = "All I could see was a dark figure with a green headband."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 2 has two lines, with TN() inside the first.
                    case 2:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I really love what you did with " + TN() + "'s museum."; break;
                            case 1: dialogueReturn = "There's so much knowledge of Solemn's items in there!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 3 has three lines. N() is used at tdc 0.
                    case 3:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "嘿 ， " + N() + "!"; break;
                            case 1: dialogueReturn = "I just wanted to ask... How do you do it?"; break;
                            case 2: dialogueReturn = "You're successful in everything you do. It... Really is inspiring!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 4 has two lines.
                    case 4:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Did you know Solemn has a Creative Art festival every year in Alexandria?"; break;
                            case 1: dialogueReturn = "Last year I actually won first place with my painting of a Squigglydoot!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 5 has two lines.
                    case 5:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "That Zana girl is so sweet."; break;
                            case 1: dialogueReturn = "She brought me her famous Dirt and Weeds Soup yesterday!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 6 has two lines.
                    case 6:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I really love animals. ESPECIALLY farm animals."; break;
                            case 1: dialogueReturn = "Sometimes I like to roll around in the mud with the piggies and oink with them!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 7 has two lines.
                    case 7:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Have you tried any of Bubsy's herbal teas?"; break;
                            case 1: dialogueReturn = "They are so delicious! He really has good taste."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 8 has two lines.
                    case 8:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I like to use nature as my inspiration for my art and decorations."; break;
                            case 1: dialogueReturn = "There's something very calming about it."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 9 has two lines.
                    case 9:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Have you found a Golden Carrot yet?"; break;
                            case 1: dialogueReturn = "I heard they are very rare."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 10 has two lines.
                    case 10:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I saw Lilith summon a horde of demon skeleton zombies last night."; break;
                            case 1: dialogueReturn = "They all walked off into the forest. Should we be concerned?"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 11 has two lines.
                    case 11:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I love riding Whirlybugs!"; break;
                            case 1: dialogueReturn = "They can go REALLY high up in the air."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 12 has two lines. The second contains escaped quotes.
                    case 12:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Gobbys are just so cute."; break;
                            case 1: dialogueReturn = "I think I'm going to make a painting that says \"Poogy Woogy\"!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 13 has two lines, with N() at tdc 0.
                    case 13:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "嘿 ， " + N() + "."; break;
                            case 1: dialogueReturn = "Have you... Found anyone you would like to date yet?"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 14 has two lines.
                    case 14:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I went running with Willow this morning. She is really fast!"; break;
                            case 1: dialogueReturn = "I want to get fit like her!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 15 has two lines.
                    case 15:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Dudley gave me a bucket of fresh fish this morning."; break;
                            case 1: dialogueReturn = "He is such a sweet gentleman!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // The default's single line starts with N(). tdc 1 finishes it and records 10.
                    default:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = N() + "！ 多 亏 了 你 ， 我 的 店 生 意 很 不 错 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                }

                break;
            // Maximilian uses index 11. For each of topics 1 to 15 his table returns string.Empty
            // at tdc 0 and tdc 1 and the marker at tdc 2. Any of those topics therefore gives two
            // empty results before finishing, while topic 0 and the default each have one line.
            case "Maximilian":

                curTownsfolk = 11;

                switch (GameScript.townsfolkTalkedTo[curTownsfolk])
                {

                    // Topic 0 has one line. tdc 1 and above return string.Empty with no reset.
                    case 0:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "回 头 见 ！ "; break;
                        }
                        break;
                    // Trace for topic 1: tdc 0 returns string.Empty, tdc 1 returns string.Empty,
                    // and tdc 2 returns "*", sets townsfolkTalkedTo[11] to 0 and records 11.
                    case 1:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 2 has the same two-empty-then-marker shape as topic 1.
                    case 2:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 3:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 4:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 5:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 6:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 7:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 8:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topics 3 to 15 repeat that shape, so only the stored topic number changes
                    // which case is matched, not the output.
                    case 9:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 10:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 11:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 12:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 13:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 14:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 15:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // The default topic covers stored values above 15 or below 0. It has one line
                    // with N(), and tdc 1 finishes it.
                    default:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "嘿 ， " + N() + "。 我 在 酝 酿 新 诗 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                }

                break;
            // Iris uses index 12. Her table has the same layout as Maximilian's: one line in topic
            // 0, string.Empty twice in each of topics 1 to 15, and one line in the default.
            case "Iris":

                curTownsfolk = 12;

                switch (GameScript.townsfolkTalkedTo[curTownsfolk])
                {

                    // Topic 0 has one line, built from a literal, N() and a closing literal.
                    case 0:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "请 保 持 这 样 的 上 佳 表 现 ， " + N() + "！ （ 临 时 文 字 ） "; break;
                        }
                        break;
                    // For topics 1 to 15, tdc 0 and 1 return string.Empty and tdc 2 returns "*"
                    // and resets index 12.
                    case 1:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 2:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 3:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 4:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 5:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 6:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 7:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 8:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 9:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 10:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 11:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 12:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 13:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 14:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 15:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // The default's single line begins with TN(). tdc 1 finishes it.
                    default:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = TN() + "看 起 来 不 错 。 （ 临 时 文 字 ） "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                }

                break;

            // The "Stranger" name uses index 13. Its table matches Iris's: one line in topic 0,
            // two empty results and then the marker in topics 1 to 15, and a one-line default.
            case "Stranger":

                curTownsfolk = 13;

                switch (GameScript.townsfolkTalkedTo[curTownsfolk])
                {

                    // Topic 0 has one line, with N() between two literals.
                    case 0:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "请 保 持 这 样 的 上 佳 表 现 ， " + N() + "！ （ 临 时 文 字 ） "; break;
                        }
                        break;
                    // For each of topics 1 to 15 the output is string.Empty at tdc 0 and 1. The
                    // marker and the reset of index 13 come at tdc 2.
                    case 1:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 2:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 3:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 4:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 5:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 6:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 7:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 8:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 9:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 10:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 11:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 12:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 13:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 14:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    case 15:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = string.Empty; break;
                            case 1: dialogueReturn = string.Empty; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // The default has one line beginning with TN(), and it finishes at tdc 1.
                    default:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = TN() + "看 起 来 不 错 。 （ 临 时 文 字 ） "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                }

                break;

            // "Mayor Wadsworth" uses index 27, skipping 14 to 26. The collection read below must
            // therefore reach past index 27 even though this method never touches the indices in
            // between. Topics 0 to 10 are listed, plus a default.
            case "Mayor Wadsworth":

                curTownsfolk = 27;

                switch (GameScript.townsfolkTalkedTo[curTownsfolk])
                {

                    // Topic 0 has one line and no default.
                    case 0:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "新 的 一 天 ， 新 的 露 珠 。 "; break;
                        }
                        break;
                    // Topic 1 has two lines. The first embeds a random number, so the same request
                    // can return different text on each call.
                    case 1:
                        switch (tdc)
                        {
                            // With int arguments, UnityEngine.Random.Range excludes the upper
                            // bound, so the number is between 3 and 150 inclusive. A new number is
                            // drawn on every request of tdc 0, so asking twice can show, say, 12
                            // and then 97.
                            case 0: dialogueReturn = "现 在 我 有 " + UnityEngine.Random.Range(3, 151) + "露 珠 了 。 "; break;
                            case 1: dialogueReturn = "你有多少露珠？"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 2 has two lines. The second includes escaped quotes.
                    case 2:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "这 些 该 死 的 戈 哔 让 我 一 刻 不 得 日 光 浴 ！ "; break;
                            case 1: dialogueReturn = "对了，什么是\"Poogy Woogy\"?"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 3 has two lines.
                    case 3:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "我 不 太 喜 欢 钓 鱼 。 "; break;
                            case 1: dialogueReturn = "又 黏 又 滑 的 鱼 太 恶 心 了 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 4 is a single line, so tdc 1 finishes it.
                    case 4:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "怎么样？考虑过日光浴了吗？"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 5 has three lines, and tdc 3 returns the marker.
                    case 5:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "大 英 雄 ， 今 天 肤 色 晒 的 很 不 错 啊 ！ "; break;
                            case 1: dialogueReturn = "你都不带上我去晒日光浴吗？"; break;
                            case 2: dialogueReturn = "还 想 瞒 着 我 ， 怎 么 可 能 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 6 has one line.
                    case 6:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "我 陷 入 了 绝 望 和 欠 债 的 深 渊 之 中 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 7 has two lines.
                    case 7:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "你一直在捐款吧？"; break;
                            case 1: dialogueReturn = "德 卢 卡 可 不 会 自 己 修 好 的 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 8 has two lines.
                    case 8:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "我 还 真 没 见 到 过 那 些 戈 哔 钓 鱼 客 真 的 钓 上 过 鱼 。 "; break;
                            case 1: dialogueReturn = "他 们 就 一 整 天 嘴 角 挂 着 傻 笑 站 在 那 里 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 9 has two lines.
                    case 9:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "我？开不开心？多谢你的关心！"; break;
                            case 1: dialogueReturn = "No."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 10 has one line, and finishing it also hands over an item.
                    case 10:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "港口城市德卢卡今天又是个好天气！今儿个真高兴！这个就送你了！"; break;
                            // GiveRandomItem("Wadsworth") runs after the reset and the record.
                            // Trace: with topic 10 stored, tdc 1 returns "*", writes 0, records 27
                            // and gives an item. A second call with tdc 1 reads topic 0, which has
                            // no case for 1, so it returns string.Empty and gives nothing. The
                            // item is therefore handed over once each time topic 10 is stored.
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; GiveRandomItem("Wadsworth"); break;
                        }
                        break;
                    // The default covers stored values above 10 or below 0, with one line.
                    default:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Deluca is looking better everyday thanks to you."; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                }

                break;
            // Hamilton uses index 28. Topics 0 to 7 are listed, plus a default.
            case "Hamilton":

                curTownsfolk = 28;

                switch (GameScript.townsfolkTalkedTo[curTownsfolk])
                {

                    // Topic 0 has one line.
                    case 0:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "你可是一个很酷的大英雄，知道吗？"; break;
                        }
                        break;
                    // Topic 1 has two lines. Its first line is the same literal as topic 2's first
                    // line, and only the second lines differ.
                    case 1:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "来 这 座 城 市 的 猪 人 并 不 多 。 "; break;
                            case 1: dialogueReturn = "我 喜 欢 偷 偷 摸 摸 地 靠 近 旅 客 ， 装 作 自 己 是 头 疯 猪 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 2 has two lines, and tdc 2 finishes it.
                    case 2:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "来 这 座 城 市 的 猪 人 并 不 多 。 "; break;
                            case 1: dialogueReturn = "我 喜 欢 偷 偷 摸 摸 地 靠 近 旅 客 ， 大 声 哼 哼 吓 他 们 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 3 has two lines.
                    case 3:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "我？未来的计划？"; break;
                            case 1: dialogueReturn = "嗯 … … 或 许 就 留 在 德 卢 卡 ， 在 赌 场 大 赚 一 笔 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 4 is one line.
                    case 4:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "有多的德卢卡硬币吗？我快用光了。"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 5 has three lines.
                    case 5:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "所以像你这样的大英雄闲暇时间都是干嘛的？"; break;
                            case 1: dialogueReturn = "哈？市民们让你砍树挖矿！？"; break;
                            case 2: dialogueReturn = "他 们 竟 然 让 你 去 工 作 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 6 has two lines.
                    case 6:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "嗨 ， 大 英 雄 ！ "; break;
                            case 1: dialogueReturn = "今天打算干嘛呢？"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 7 has two lines, and finishing it also calls GiveRandomItem.
                    case 7:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "嘿 ！ 我 昨 晚 在 赌 场 赚 了 笔 大 的 ！ "; break;
                            case 1: dialogueReturn = "这 个 礼 物 就 送 你 了 ！ "; break;
                            // At tdc 2 or any other unlisted tdc, the branch returns the marker,
                            // resets index 28, records it and calls GiveRandomItem("Hamilton").
                            // Because topic 0 has no default, a repeated call cannot give a second
                            // item until topic 7 is stored again.
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; GiveRandomItem("Hamilton"); break;
                        }
                        break;
                    // The default is one line. Stored values 8 and above use it.
                    default:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "切 … … 我 的 德 卢 卡 硬 币 又 用 光 了 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                }

                break;
            // Toad uses index 30, while Fiona, further down, uses 29. Case order in this switch
            // does not follow index order. Topics 0 to 9 are listed, plus a default.
            case "Toad":

                curTownsfolk = 30;

                switch (GameScript.townsfolkTalkedTo[curTownsfolk])
                {

                    // Topic 0 has one line.
                    case 0:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "打 起 精 神 。 挖 矿 时 间 到 ！ "; break;
                        }
                        break;
                    // Topic 1 has two lines.
                    case 1:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "你~们~想要知道个大秘密吗？"; break;
                            case 1: dialogueReturn = "人 们 都 以 为 魔 尘 矿 井 里 有 一 条 超 级 吓 人 的 大 蛇 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 2 is one line. The default branch of the outer switch repeats the same
                    // literal.
                    case 2:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "我 的 爱 好 就 是 挖 矿 ， 跑 步 和 石 头 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 3 has two lines.
                    case 3:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "什么？你就是拯救索伦的大英雄？哈哈！！！"; break;
                            case 1: dialogueReturn = "是 的 ， 我 还 是 戈 哔 之 王 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 4 has two lines.
                    case 4:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "这 位 漂 亮 女 孩 就 是 无 尽 森 林 的 一 位 雷 电 巫 师 。 "; break;
                            case 1: dialogueReturn = "我 不 知 道 她 的 名 字 ， 不 过 她 有 着 一 头 红 发 ， 我 得 想 办 法 给 她 留 下 个 好 印 象 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 5 has two lines.
                    case 5:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "索 伦 的 每 个 地 方 都 有 独 特 罕 见 虫 子 、 鱼 ， 以 及 凝 眸 怪 。 "; break;
                            case 1: dialogueReturn = "不 要 靠 近 凝 眸 怪 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 6 has two lines.
                    case 6:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "哈？鹤嘴锄？切…"; break;
                            case 1: dialogueReturn = "我有牙齿干嘛还要那个东西？"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 7 has two lines.
                    case 7:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "嗯 嗯 嗯 嗯 嗯 嗯 嗯 … … "; break;
                            case 1: dialogueReturn = "你能猜到刚才那首歌的名字吗？我最喜欢这首歌了。"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 8 has two lines.
                    case 8:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "我 最 近 节 食 呢 ， 只 吃 蘑 菇 。 "; break;
                            case 1: dialogueReturn = "WAGAGAGAGALAGAGALA!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 9 has one line, so tdc 1 finishes it and gives an item.
                    case 9:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "你看起来有点瘦啊。这个就送你了吧！"; break;
                            // GiveRandomItem("Toad") is called last, after index 30 has been reset
                            // and recorded.
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; GiveRandomItem("Toad"); break;
                        }
                        break;
                    // The default has one line and is used for stored values of 10 and above.
                    default:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "我 的 爱 好 就 是 挖 矿 ， 跑 步 和 石 头 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                }

                break;
            // Olivia uses index 31. Her table lists topics 0 to 5 and 9 but not 6, 7 or 8. Stored
            // values 6 to 8, and anything above 9, therefore all get the one-line default.
            case "Olivia":

                curTownsfolk = 31;

                switch (GameScript.townsfolkTalkedTo[curTownsfolk])
                {

                    // Topic 0 has one line.
                    case 0:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "不 要 忘 了 常 常 喂 养 你 的 回 转 虫 ！ "; break;
                        }
                        break;
                    // Topic 1 is one line, so tdc 1 finishes it.
                    case 1:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "回 转 虫 是 我 最 喜 欢 的 动 物 ！ 我 第 二 喜 欢 的 就 是 波 形 兽 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 2 is one line.
                    case 2:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "不 要 告 诉 其 他 回 转 虫 ， 但 是 … … 我 最 喜 欢 中 间 这 个 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 3 is one line.
                    case 3:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "菲 欧 娜 是 名 出 色 的 领 导 。 我 们 雷 霆 法 师 能 得 到 安 全 的 保 障 都 多 亏 了 她 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 4 has two lines.
                    case 4:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "回 转 虫 可 以 表 达 很 多 的 感 情 ， 就 像 我 们 一 样 ！ "; break;
                            case 1: dialogueReturn = "给 予 你 的 回 转 虫 爱 意 很 重 要 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 5 has two lines.
                    case 5:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "泥 犬 很 能 惹 事 。 "; break;
                            case 1: dialogueReturn = "每 个 小 时 都 得 喂 她 金 铃 铛 ， 否 则 她 会 朝 人 吐 口 水 ！ "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                    // Topic 9 has one line, and finishing it gives an item.
                    case 9:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "你 好 ， 大 英 雄 ！ 我 准 备 了 些 物 资 ， 你 探 险 或 许 能 用 得 上 。 "; break;
                            // Trace: with topic 9 stored, tdc 0 returns the line. tdc 1 returns
                            // "*", sets townsfolkTalkedTo[31] to 0, records 31 and calls
                            // GiveRandomItem("Olivia").
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; GiveRandomItem("Olivia"); break;
                        }
                        break;
                    // A stored value of 7, for example, lands here. tdc 0 returns this line and
                    // tdc 1 finishes it without giving anything.
                    default:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "有人一直把石头留在这给我。难道是礼物？"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                }

                break;
            // Fiona uses index 29. Only topics 0 and 9 are listed, so every other stored value, 1
            // to 8 included, shares the two-line default.
            case "Fiona":

                curTownsfolk = 29;

                switch (GameScript.townsfolkTalkedTo[curTownsfolk])
                {

                    // Topic 0 has one line and no default.
                    case 0:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "大 英 雄 ， 我 这 正 忙 着 呢 ！ "; break;
                        }
                        break;
                    // Topic 9 has one line. tdc 1 finishes it and calls GiveRandomItem("Fiona")
                    // after the reset and record.
                    case 9:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "怎 么 能 空 手 去 那 里 呢 。 这 个 给 你 了 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; GiveRandomItem("Fiona"); break;
                        }
                        break;
                    // The default topic has two lines, so tdc 2 returns the marker and resets
                    // index 29.
                    default:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "如 果 在 森 林 里 听 到 低 沉 的 吼 叫 声 就 赶 紧 离 开 。 "; break;
                            case 1: dialogueReturn = "你 不 会 想 遇 到 … … 它 的 。 "; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                }

                break;
            // Corvus uses index 35, the largest index read here. Topics 0 and 1 are listed, plus a
            // two-line default.
            case "Corvus":

                curTownsfolk = 35;

                switch (GameScript.townsfolkTalkedTo[curTownsfolk])
                {

                    // Topic 0 has one line.
                    case 0:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "I can't believe you defeated the Dark Wizard. Your story truly is a heroic one."; break;
                        }
                        break;
                    // Topic 1 has two lines. Its finishing branch also calls GiveRandomItem after
                    // the reset and record.
                    case 1:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Shh, be quiet."; break;
                            case 1: dialogueReturn = "Best not wake her up!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; GiveRandomItem("Fiona"); break;
                        }
                        break;
                    // The default covers every stored value other than 0 and 1, and tdc 2 finishes
                    // it.
                    default:
                        switch (tdc)
                        {
                            case 0: dialogueReturn = "Come any time you'd like, old friend."; break;
                            case 1: dialogueReturn = "This forge can be used for many high-end materials!"; break;
                            default: dialogueReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
                        }
                        break;
                }
                break;
        }

        // This is the only exit. Every reset, record, portrait change and item call has already
        // run by the time the string is returned.
        return dialogueReturn;
    }

}
