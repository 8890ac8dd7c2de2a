/*
 * Chooses the line a townsfolk character says when flirted with, when asked on a date, or during a
 * date scene, keyed by the character's name string. Flirt and date-request lines are drawn at
 * random with UnityEngine.Random.Range. Date-scene lines come from a two-level lookup: the
 * character's entry in GameScript.townsfolkRomanceLevel picks the scene, and the tdc argument
 * picks the line within that scene. All three methods write the character's index into the shared
 * curTownsfolk field before choosing a line, and GetRomanceText then uses that index both for the
 * romance-level array and as the heart-experience target. Some scene lines also have side effects
 * on portraits, dewdrops, romance level, GameScript.canHangOutToday and GameScript.tdc.
 */
using UnityEngine;

public partial class Dialogue
{
    /// <summary>
    /// Returns one random flirt response for the named character and leaves that character's index
    /// in curTownsfolk. The name must match a case label exactly. C# string switches compare
    /// ordinally, so "willow" or "Willow " matches nothing. In that case the method returns the
    /// initial string.Empty and curTownsfolk stays 0.
    /// </summary>
    public string GetFlirtText(string name)
    {
        string currentDialogue = string.Empty;

        // Upper bound for the int overload of Random.Range, which excludes its maximum. Draws are
        // therefore 0 to 4, one per written line. For example, a draw of 3 for Willow gives the
        // fourth line.
        int tempInteger = 5;
        // Cleared first so an unmatched name cannot leave the previous call's index behind. Later
        // code that reads curTownsfolk then sees 0 instead of a stale character.
        curTownsfolk = 0;
        // Each matching case sets curTownsfolk and then makes its own random draw. A name that
        // matches no case consumes no random value at all.
        switch (name)
        {
            case "Willow":
                // Willow is index 1 in all three methods of this class. GetRomanceText relies on
                // this when it indexes GameScript.townsfolkRomanceLevel.
                curTownsfolk = 1;
                // Each call draws a fresh value, so two flirts in a row can repeat the same line.
                // Each draw has about a one in five chance.
                switch (UnityEngine.Random.Range(0, tempInteger))
                {
                    case 0:
                        currentDialogue = "哦……你是认真的？你今天特别好，" + N() + ".";
                        break;

                    case 1:
                        currentDialogue = "是啊，我觉得你也很棒，" + N() + ".";
                        break;

                    case 2:
                        currentDialogue = "我想我们有很多共同点，不是吗？";
                        break;

                    case 3:
                        currentDialogue = "我真的很喜欢和你在一起，" + N() + ".";
                        break;

                    case 4:
                        currentDialogue = "天啊，现在我脸红了……我真的好尴尬！";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Dalton":
                // Dalton is index 2 in all three methods. The five lines below are picked by the
                // same 0 to 4 draw as Willow's.
                curTownsfolk = 2;
                switch (UnityEngine.Random.Range(0, tempInteger))
                {
                    case 0:
                        currentDialogue = "我不擅长这个！呃……呃……你今天看起来不错。";
                        break;

                    case 1:
                        currentDialogue = "噢，谢谢！你呃……今天味道不错。";
                        break;

                    case 2:
                        currentDialogue = "你是我在索伦第三喜欢的事！";
                        break;

                    case 3:
                        currentDialogue = "来啊道顿，说点情话！";
                        break;

                    case 4:
                        currentDialogue = "我……我不知道该说什么！你是认真的？";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Dudley":
                // From Dudley down to Stranger, every case still calls Random.Range before
                // assigning its line. Each of these calls advances Unity's global random state,
                // just as Willow's and Dalton's draws do.
                curTownsfolk = 3;
                switch (UnityEngine.Random.Range(0, tempInteger))
                {
                    case 0:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 1:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 2:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 3:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 4:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Laura":
                // Laura is index 4 here and in GetRomanceText. The romance array slot read later
                // for her is therefore the one set by this numbering.
                curTownsfolk = 4;
                switch (UnityEngine.Random.Range(0, tempInteger))
                {
                    case 0:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 1:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 2:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 3:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 4:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Bubsy":
                // Bubsy is index 5 here, matching both other methods.
                curTownsfolk = 5;
                switch (UnityEngine.Random.Range(0, tempInteger))
                {
                    case 0:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 1:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 2:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 3:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 4:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Ash":
                // Ash is index 6 here. GetDateText and GetRomanceText also use 6 for Ash.
                curTownsfolk = 6;
                switch (UnityEngine.Random.Range(0, tempInteger))
                {
                    case 0:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 1:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 2:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 3:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 4:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Lilith":
                // Lilith is index 7 in all three methods.
                curTownsfolk = 7;
                switch (UnityEngine.Random.Range(0, tempInteger))
                {
                    case 0:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 1:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 2:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 3:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 4:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Zana":
                // Zana is index 8 in all three methods.
                curTownsfolk = 8;
                switch (UnityEngine.Random.Range(0, tempInteger))
                {
                    case 0:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 1:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 2:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 3:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 4:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Terric":
                // Terric is index 9 in all three methods.
                curTownsfolk = 9;
                switch (UnityEngine.Random.Range(0, tempInteger))
                {
                    case 0:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 1:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 2:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 3:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 4:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Mel":
                // Mel is index 10 in this method and in GetRomanceText.
                curTownsfolk = 10;
                // Mel's draw uses the literal 6 instead of tempInteger, so results run from 0 to
                // 5. A result of 5 has no case of its own and reaches the default, which returns
                // "*" about one time in six.
                switch (UnityEngine.Random.Range(0, 6))
                {
                    case 0:
                        currentDialogue = "";
                        break;

                    case 1:
                        currentDialogue = "";
                        break;

                    case 2:
                        currentDialogue = "";
                        break;

                    case 3:
                        currentDialogue = "";
                        break;

                    case 4:
                        currentDialogue = "";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Maximilian":
                // Maximilian is index 11 in this method and in GetRomanceText.
                curTownsfolk = 11;
                switch (UnityEngine.Random.Range(0, tempInteger))
                {
                    case 0:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 1:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 2:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 3:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 4:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Iris":
                // Iris is index 12 in this method and in GetRomanceText.
                curTownsfolk = 12;
                switch (UnityEngine.Random.Range(0, tempInteger))
                {
                    case 0:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 1:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 2:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 3:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 4:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Stranger":
                // Stranger, index 13, is the last name this method handles. Toby, Arpeggio and
                // Otto, which GetDateText accepts, fall through here with curTownsfolk at 0.
                curTownsfolk = 13;
                switch (UnityEngine.Random.Range(0, tempInteger))
                {
                    case 0:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 1:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 2:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 3:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    case 4:
                        currentDialogue = "你在跟我调情吗！？（临时文字）";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
        }

        // Never null, because currentDialogue starts as string.Empty and every matched branch
        // assigns a literal or a concatenation.
        return currentDialogue;
    }

    /// <summary>
    /// Returns one random reply to a date request and records the character's index in
    /// curTownsfolk. The number of possible replies differs per character and is set by each
    /// Random.Range call's exclusive upper bound. An unknown name returns string.Empty with
    /// curTownsfolk left at 0. Its numbering matches GetFlirtText from Willow through Terric, then
    /// continues with Toby 10, Mel 11, Arpeggio 12, Maximilian 13, Iris 14 and Otto 15.
    /// </summary>
    public string GetDateText(string name)
    {
        string currentDialogue = string.Empty;

        // Base count that Laura and Bubsy add to. Willow, Dalton and Dudley use literals instead.
        int tempInteger = 3;
        // Reset so an unmatched name reports index 0 instead of the character from an earlier
        // call.
        curTownsfolk = 0;
        switch (name)
        {
            case "Willow":
                curTownsfolk = 1;
                // Range(0, 3) yields 0, 1 or 2, so Willow has exactly the three cases below. The
                // default branch needs a value the draw cannot produce.
                switch (UnityEngine.Random.Range(0, 3))
                {
                    case 0:
                        currentDialogue = "你想去约会吗？我非常乐意！";
                        break;

                    case 1:
                        currentDialogue = "我当然会和你约会，" + N() + "!";
                        break;

                    case 2:
                        currentDialogue = "我们约个日子！只有你和我！";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Dalton":
                curTownsfolk = 2;
                // Dalton's draw matches Willow's: three outcomes, 0 to 2, one per case.
                switch (UnityEngine.Random.Range(0, 3))
                {
                    case 0:
                        currentDialogue = "哇哦！约会听起来超级有趣！";
                        break;

                    case 1:
                        currentDialogue = "约会！？和你！？算我一个！";
                        break;

                    case 2:
                        currentDialogue = "不，谢谢，我不和最棒的人约会……";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Dudley":
                curTownsfolk = 3;
                // Range(0, 4) yields 0 to 3, so the draw selects among the first four Dudley
                // cases.
                switch (UnityEngine.Random.Range(0, 4))
                {
                    case 0:
                        currentDialogue = "我一直都知道你会成为一个好人。";
                        break;

                    case 1:
                        currentDialogue = "现在我都不怎么出门了，所以你的话真的让我有种与众不同的感觉。";
                        break;

                    case 2:
                        currentDialogue = "真的吗？你觉得我的帽子很漂亮？";
                        break;

                    case 3:
                        currentDialogue = "谢 谢 ， " + N() + "。对我来说很有意义！";
                        break;

                    case 4:
                        currentDialogue = "嗯……我想就我的年龄来说，我看起来不错。谢谢，" + N() + ".";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Laura":
                curTownsfolk = 4;
                // tempInteger + 2 is 5, so the draw yields 0 to 4 and every one of Laura's five
                // cases can be chosen.
                switch (UnityEngine.Random.Range(0, tempInteger + 2))
                {
                    case 0:
                        currentDialogue = "什么？你-你……觉得我很漂亮？";
                        break;

                    case 1:
                        currentDialogue = "谢 谢 ， " + N() + "！我今天真的需要你的夸奖。";
                        break;

                    case 2:
                        currentDialogue = "你喜欢我的眼镜？我在刀城买的，那座黄金之城！";
                        break;

                    case 3:
                        currentDialogue = "噢，你真是太好了，" + N() + "!";
                        break;

                    case 4:
                        currentDialogue = "谢谢，你今天看起来也很棒！";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Bubsy":
                curTownsfolk = 5;
                // tempInteger + 1 is 4, giving 0 to 3: one outcome for each of Bubsy's four cases.
                switch (UnityEngine.Random.Range(0, tempInteger + 1))
                {
                    case 0:
                        currentDialogue = "哇，我想我的眉毛真的很漂亮。谢谢！";
                        break;

                    case 1:
                        currentDialogue = "你是认真的！？你真是太好了，" + N() + ".";
                        break;

                    case 2:
                        currentDialogue = "我每天整理我的羽毛。很高兴你注意到了！";
                        break;

                    case 3:
                        currentDialogue = "不，你是镇上最好的人！";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Ash":
                curTownsfolk = 6;
                // Ash and every character after Ash in this switch use Range(0, 6). The draw can
                // return 5, which reaches the default branch and yields "*".
                switch (UnityEngine.Random.Range(0, 6))
                {
                    case 0:
                        currentDialogue = "";
                        break;

                    case 1:
                        currentDialogue = "";
                        break;

                    case 2:
                        currentDialogue = "";
                        break;

                    case 3:
                        currentDialogue = "";
                        break;

                    case 4:
                        currentDialogue = "";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Lilith":
                curTownsfolk = 7;
                switch (UnityEngine.Random.Range(0, 6))
                {
                    case 0:
                        currentDialogue = "";
                        break;

                    case 1:
                        currentDialogue = "";
                        break;

                    case 2:
                        currentDialogue = "";
                        break;

                    case 3:
                        currentDialogue = "";
                        break;

                    case 4:
                        currentDialogue = "";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Zana":
                curTownsfolk = 8;
                switch (UnityEngine.Random.Range(0, 6))
                {
                    case 0:
                        currentDialogue = "";
                        break;

                    case 1:
                        currentDialogue = "";
                        break;

                    case 2:
                        currentDialogue = "";
                        break;

                    case 3:
                        currentDialogue = "";
                        break;

                    case 4:
                        currentDialogue = "";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Terric":
                curTownsfolk = 9;
                switch (UnityEngine.Random.Range(0, 6))
                {
                    case 0:
                        currentDialogue = "";
                        break;

                    case 1:
                        currentDialogue = "";
                        break;

                    case 2:
                        currentDialogue = "";
                        break;

                    case 3:
                        currentDialogue = "";
                        break;

                    case 4:
                        currentDialogue = "";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Toby":
                // Toby is handled only in this method, as index 10. GetFlirtText and
                // GetRomanceText have no Toby case and return an empty result for that name.
                curTownsfolk = 10;
                switch (UnityEngine.Random.Range(0, 6))
                {
                    case 0:
                        currentDialogue = "";
                        break;

                    case 1:
                        currentDialogue = "";
                        break;

                    case 2:
                        currentDialogue = "";
                        break;

                    case 3:
                        currentDialogue = "";
                        break;

                    case 4:
                        currentDialogue = "";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Mel":
                // Mel is 11 in this method, one above the 10 used in GetFlirtText and
                // GetRomanceText, because Toby comes first in this numbering.
                curTownsfolk = 11;
                switch (UnityEngine.Random.Range(0, 6))
                {
                    case 0:
                        currentDialogue = "";
                        break;

                    case 1:
                        currentDialogue = "";
                        break;

                    case 2:
                        currentDialogue = "";
                        break;

                    case 3:
                        currentDialogue = "";
                        break;

                    case 4:
                        currentDialogue = "";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Arpeggio":
                // Arpeggio, index 12, appears only in this method's switch.
                curTownsfolk = 12;
                switch (UnityEngine.Random.Range(0, 6))
                {
                    case 0:
                        currentDialogue = "";
                        break;

                    case 1:
                        currentDialogue = "";
                        break;

                    case 2:
                        currentDialogue = "";
                        break;

                    case 3:
                        currentDialogue = "";
                        break;

                    case 4:
                        currentDialogue = "";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Maximilian":
                // Maximilian is 13 in this method's numbering.
                curTownsfolk = 13;
                switch (UnityEngine.Random.Range(0, 6))
                {
                    case 0:
                        currentDialogue = "";
                        break;

                    case 1:
                        currentDialogue = "";
                        break;

                    case 2:
                        currentDialogue = "";
                        break;

                    case 3:
                        currentDialogue = "";
                        break;

                    case 4:
                        currentDialogue = "";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Iris":
                // Iris is 14 in this method's numbering.
                curTownsfolk = 14;
                switch (UnityEngine.Random.Range(0, 6))
                {
                    case 0:
                        currentDialogue = "";
                        break;

                    case 1:
                        currentDialogue = "";
                        break;

                    case 2:
                        currentDialogue = "";
                        break;

                    case 3:
                        currentDialogue = "";
                        break;

                    case 4:
                        currentDialogue = "";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
            case "Otto":
                // Otto, index 15, is the highest index set anywhere in this class.
                curTownsfolk = 15;
                switch (UnityEngine.Random.Range(0, 6))
                {
                    case 0:
                        currentDialogue = "";
                        break;

                    case 1:
                        currentDialogue = "";
                        break;

                    case 2:
                        currentDialogue = "";
                        break;

                    case 3:
                        currentDialogue = "";
                        break;

                    case 4:
                        currentDialogue = "";
                        break;

                    default:
                        currentDialogue = "*";
                        break;
                }
                break;
        }

        // Returns the chosen reply. curTownsfolk keeps the index for any later reader of the
        // field.
        return currentDialogue;
    }

    /// <summary>
    /// Returns one line of a date scene for the named character and may apply that line's side
    /// effects. The character's value in GameScript.townsfolkRomanceLevel picks the scene, and tdc
    /// picks the position within it. Some positions call PortraitBlush, PortraitCry or
    /// ResetPortrait, grant dewdrops, or set GameScript.townsfolkToAddHeartEXP, call RomanceLVLUP
    /// and set GameScript.canHangOutToday. Those effects run each time the matching tdc is
    /// requested. The method always ends by incrementing GameScript.tdc, even for an unrecognised
    /// name.
    /// </summary>
    public string GetRomanceText(string name, int tdc)
    {
        // Stays string.Empty whenever the chosen scene has no case for tdc and no default. This
        // happens past the end of Willow's levels 3, 4, 7, 8 and 11 and Dalton's level 3.
        string currentDialogue = string.Empty;

        // Reset before the name checks. For an unrecognised name no block runs, so the romance
        // array is never read and only the tdc increment at the end happens.
        curTownsfolk = 0;
        if (name == "Willow")
        {
            // Must be set before the next line, which uses it as the array index. It is also the
            // value handed to GameScript.townsfolkToAddHeartEXP when a scene levels up.
            curTownsfolk = 1;

            // The level picks the scene. For example, Willow at level 2 with tdc 3 returns the
            // kiss line and calls PortraitBlush. Levels 0 through 11 have their own scenes, and
            // any other value, including 12 or a negative number, uses the default scene.
            switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
            {
                // First date scene: tdc 0 to 3 are spoken lines, and any tdc of 4 or more reaches
                // the default branch. That branch ends the scene with the level-up and permission
                // to hang out.
                case 0:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 们 居 然 要 出 去 约 会 啊 ！ ";
                            break;

                        case 1:
                            currentDialogue = "我 … … 我 想 要 跟 你 约 会 一 段 时 间 。 ";
                            break;

                        case 2:
                            currentDialogue = "我 并 没 有 说 过 ， 但 是 … … ";
                            break;

                        case 3:
                            currentDialogue = "哦 ， 到 了 德 卢 卡 再 说 吧 ！ ";
                            break;

                        default:
                            currentDialogue = "*";
                            // Assigned before RomanceLVLUP runs, so the heart target already holds
                            // Willow's index 1 during that call.
                            GameScript.townsfolkToAddHeartEXP = curTownsfolk;
                            RomanceLVLUP();
                            // Set after the level-up call. Of Willow's scenes, only levels 0, 4
                            // and 8 set this flag; level 2, 6 and 10 endings do not.
                            GameScript.canHangOutToday = true;
                            break;
                    }
                    break;

                // Two lines and a "*" for tdc 2 onward. Nothing in this scene calls RomanceLVLUP
                // or changes any flag.
                case 1:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "嘿 ！ 一 起 去 德 卢 卡 吧 ！ ";
                            break;

                        case 1:
                            currentDialogue = "我 真 是 高 兴 到 不 行 啊 ！ ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;

                // Eleven positions, 0 to 10, then the default. The "#moveLeft" and "#moveRight"
                // entries come back as the line text like any spoken line, so whatever displays
                // the result has to recognise them.
                case 2:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "So...";
                            break;

                        case 1:
                            currentDialogue = "我 并 没 有 说 过 ， 但 是 … … ";
                            break;

                        case 2:
                            currentDialogue = "在 你 击 败 黑 暗 巫 师 之 前 … … ";
                            break;

                        case 3:
                            currentDialogue = "… … 我 们 亲 吻 了 ！ ！ ！ ";
                            // Blush starts here and is cleared by ResetPortrait on the very next
                            // position, tdc 4.
                            PortraitBlush();
                            break;

                        case 4:
                            currentDialogue = "我 不 知 道 你 那 时 候 是 什 么 心 情 ， 但 是 … … 我 应 该 还 对 你 有 感 觉 ， " + N() + ".";
                            ResetPortrait();
                            break;

                        case 5:
                            currentDialogue = "你 已 经 失 去 记 忆 了 ， 我 就 不 把 事 情 弄 得 太 尴 尬 了 。 ";
                            break;

                        case 6:
                            currentDialogue = "#moveLeft";
                            break;

                        case 7:
                            currentDialogue = "重 建 索 伦 最 重 要 ， 我 可 不 想 要 让 你 分 心 ！ ";
                            break;

                        case 8:
                            currentDialogue = "我 只 是 … … ";
                            break;

                        case 9:
                            currentDialogue = "#moveRight";
                            break;

                        case 10:
                            currentDialogue = "如 果 有 一 天 我 们 再 做 一 次 … … 我 不 会 介 意 。 ";
                            // This blush is not reset within the scene, so it is still active when
                            // the default branch at tdc 11 runs.
                            PortraitBlush();
                            break;

                        // Reached at tdc 11 or higher. It levels up Willow without setting
                        // canHangOutToday, unlike the level 0 ending.
                        default:
                            currentDialogue = "*";
                            GameScript.townsfolkToAddHeartEXP = curTownsfolk;
                            RomanceLVLUP();
                            break;
                    }
                    break;

                // Only tdc 0 and 1 have lines. There is no default, so tdc 2 or more returns the
                // initial string.Empty, and nothing here levels up.
                case 3:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "你 帮 了 大 忙 了 ， 重 建 了 " + TN() + ".";
                            break;

                        case 1:
                            currentDialogue = "空 闲 下 来 的 话 ， 我 们 再 做 一 次 吧 ！ ";
                            break;
                    }
                    break;

                // The level-up here is attached to the spoken line at tdc 4, not to a "*" entry.
                // That line is returned while RomanceLVLUP and the hang-out flag take effect in
                // the same call. tdc 5 or higher returns string.Empty.
                case 4:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 们 又 来 了 吗 … … ";
                            break;

                        case 1:
                            currentDialogue = "你 知 道 的 ， 我 一 直 在 想 你 ， 还 有 … … ";
                            break;

                        case 2:
                            // "#!" is returned as the line text. Its handling lies wherever the
                            // result is consumed.
                            currentDialogue = "#!";
                            break;

                        case 3:
                            currentDialogue = "怎 么 还 是 这 样 ， 我 们 还 没 开 始 约 会 呢 ！ ";
                            break;

                        case 4:
                            currentDialogue = "嘿 ， 带 我 去 德 卢 卡 ！ ";
                            GameScript.townsfolkToAddHeartEXP = curTownsfolk;
                            RomanceLVLUP();
                            GameScript.canHangOutToday = true;
                            break;
                    }
                    break;

                // Two lines, then "*" from tdc 2 on, with no side effects.
                case 5:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "不 要 让 本 小 姐 等 着 啊 ！ ";
                            break;

                        case 1:
                            currentDialogue = "我 又 想 去 吹 海 风 了 ！ ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;

                // Sixteen positions, 0 to 15, mixing spoken lines with "#moveLeft", "#faceRight",
                // "#faceDown" and "#moveRight" entries. PortraitCry runs at tdc 4 and again at 15,
                // and tdc 16 or higher levels up.
                case 6:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "#moveLeft";
                            break;

                        case 1:
                            currentDialogue = "我 担 心 死 了 ， " + N() + ".";
                            break;

                        case 2:
                            currentDialogue = "在 黑 暗 巫 师 被 打 败 之 后 ， 我 们 都 找 不 到 你 。 ";
                            break;

                        case 3:
                            currentDialogue = "#faceRight";
                            break;

                        case 4:
                            currentDialogue = "我 … … 我 还 以 为 你 已 经 死 了 ！ ";
                            // Nothing in this scene calls ResetPortrait after this cry, so the
                            // portrait state it sets stays until the second PortraitCry at tdc 15.
                            PortraitCry();
                            break;

                        case 5:
                            currentDialogue = "能 在 森 林 里 找 到 你 真 是 运 气 … … 好 几 天 过 去 了 ！ ";
                            break;

                        case 6:
                            currentDialogue = "#moveRight";
                            break;

                        case 7:
                            currentDialogue = "不 可 能 只 是 巧 合 吧 ！ ";
                            break;

                        case 8:
                            currentDialogue = "#faceDown";
                            break;

                        case 9:
                            currentDialogue = "我 知 道 这 么 说 很 俗 ， 但 是 … … ";
                            break;

                        case 10:
                            currentDialogue = "#faceRight";
                            break;

                        case 11:
                            currentDialogue = "也 许 我 们 能 见 面 是 命 运 的 安 排 吧 。 ";
                            break;

                        case 12:
                            currentDialogue = "索 伦 有 这 么 多 人 ， 却 是 我 找 到 了 你 ！ ";
                            break;

                        case 13:
                            currentDialogue = "#moveRight";
                            break;

                        case 14:
                            currentDialogue = "Please...";
                            break;

                        case 15:
                            currentDialogue = "不 要 再 这 样 了 ！ ";
                            PortraitCry();
                            break;

                        default:
                            // Ends the scene at tdc 16 or higher. It sets the heart target and
                            // levels up but leaves canHangOutToday unchanged.
                            currentDialogue = "*";
                            GameScript.townsfolkToAddHeartEXP = curTownsfolk;
                            RomanceLVLUP();
                            break;
                    }
                    break;

                // Two lines with no default, so tdc 2 or more returns string.Empty and nothing
                // else changes.
                case 7:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 们 一 直 在 约 会 ， 我 真 的 太 开 心 了 ！ ";
                            break;

                        case 1:
                            currentDialogue = "我 再 一 次 找 到 你 的 时 候 ， 我 真 的 很 害 怕 告 诉 你 我 们 的 过 去 。 ";
                            break;
                    }
                    break;

                // tdc 4 returns "*" together with the level-up and hang-out flag. There is no
                // default, so tdc 5 or more returns string.Empty with no effect.
                case 8:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "嘿 ， " + N() + ".";
                            break;

                        case 1:
                            currentDialogue = "这 次 约 会 ， 我 想 来 点 特 别 的 ！ ";
                            break;

                        case 2:
                            currentDialogue = "Hmm...";
                            break;

                        case 3:
                            currentDialogue = "这 是 惊 喜 ！ 嘿 ， 一 起 去 德 卢 卡 吧 ！ ";
                            break;

                        case 4:
                            currentDialogue = "*";
                            GameScript.townsfolkToAddHeartEXP = curTownsfolk;
                            RomanceLVLUP();
                            GameScript.canHangOutToday = true;
                            break;
                    }
                    break;

                // Two lines, then "*" from tdc 2 onward, with no side effects.
                case 9:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "Well?";
                            break;

                        case 1:
                            currentDialogue = "想知道我准备了什么样的惊喜吗！？";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;

                // The longest scene, with eighteen positions, 0 to 17, before the default branch.
                // It includes one dewdrop grant and a "#pause", "#kiss", "#pause" sequence.
                case 10:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "好 ， 好 … … 我 有 两 个 惊 喜 ！ ";
                            break;

                        case 1:
                            currentDialogue = "你想先选择哪个呢？";
                            break;

                        case 2:
                            currentDialogue = "#moveDown";
                            break;

                        case 3:
                            currentDialogue = "嗯 … … 我 想 我 应 该 先 给 你 这 个 ！ ";
                            break;

                        case 4:
                            currentDialogue = "#faceLeft";
                            break;

                        case 5:
                            currentDialogue = "我 … … 我 在 镇 子 里 收 集 了 很 多 露 珠 … … ";
                            break;

                        case 6:
                            currentDialogue = "#moveUp";
                            break;

                        case 7:
                            currentDialogue = "#faceRight";
                            break;

                        case 8:
                            currentDialogue = "我 想 我 应 该 把 它 们 给 你 ， 你 做 出 了 这 么 多 贡 献 ， 为 了 " + TN() + "!";
                            break;

                        case 9:
                            currentDialogue = "你 帮 助 了 这 么 多 人 ， 给 予 了 他 们 希 望 ！ ";
                            // The 200 dewdrops are granted when the line at tdc 9 is produced. The
                            // spoken line at tdc 8 comes just before the grant.
                            AddDewdrops(200);
                            break;

                        case 10:
                            currentDialogue = "你 是 真 正 的 英 雄 ， " + N() + ".";
                            break;

                        case 11:
                            currentDialogue = "#!";
                            break;

                        case 12:
                            currentDialogue = "哦 ， 我 还 有 一 个 惊 喜 。 ";
                            break;

                        case 13:
                            currentDialogue = "#moveRight";
                            break;

                        case 14:
                            // The "#kiss" entry is bracketed by two "#pause" entries, at tdc 14
                            // and 16, so three consecutive positions return marker text instead of
                            // speech.
                            currentDialogue = "#pause";
                            break;

                        case 15:
                            currentDialogue = "#kiss";
                            break;

                        case 16:
                            currentDialogue = "#pause";
                            break;

                        case 17:
                            currentDialogue = "...";
                            // The blush starts on the last spoken position, tdc 17, and is not
                            // reset before the default level-up at tdc 18 or higher.
                            PortraitBlush();
                            break;

                        default:
                            currentDialogue = "*";
                            GameScript.townsfolkToAddHeartEXP = curTownsfolk;
                            RomanceLVLUP();
                            break;
                    }
                    break;

                // One line with a blush at tdc 0. Without a default, any later tdc returns
                // string.Empty.
                case 11:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "Teehee...";
                            PortraitBlush();
                            break;
                    }
                    break;

                default:
                    // Default scene for level 12 and for any level without a case. It has one line
                    // at tdc 0, and every other tdc returns string.Empty.
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 们 约 会 时 我 总 是 很 开 心 ！ ";
                            break;
                    }
                    break;
            }
        }
        // Starts a new if chain instead of continuing Willow's. A name can equal only one literal,
        // so at most one character block runs, and the final empty else belongs to this chain.
        if (name == "Dalton")
        {
            // Dalton's index 2 is set before it is used to read his romance level.
            curTownsfolk = 2;

            switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
            {
                // The level-up here is attached to the spoken line at tdc 3 and also sets
                // canHangOutToday. tdc 4 or more returns "*" with no further effect.
                case 0:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "嘿 ， " + N() + "!";
                            break;

                        case 1:
                            currentDialogue = "今 天 的 约 会 让 我 兴 奋 极 了 。 ";
                            break;

                        case 2:
                            currentDialogue = "我 做 了 十 四 个 俯 卧 撑 ， 刷 了 两 次 牙 ！ ";
                            break;

                        case 3:
                            currentDialogue = "嘿，呃……你是带了武器防备可能遇到的怪物吗？";
                            GameScript.townsfolkToAddHeartEXP = curTownsfolk;
                            RomanceLVLUP();
                            GameScript.canHangOutToday = true;
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;

                // Two lines and a "*" from tdc 2 on, with no side effects.
                case 1:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "前 进 吧 ！ 大 英 雄 和 英 雄 的 助 手 ， 要 去 港 口 城 市 德 卢 卡 约 会 了 ！ ";
                            break;

                        case 1:
                            currentDialogue = "一 起 去 吧 ！ ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;

                // Blush at tdc 5, reset at tdc 6, then blush again at tdc 9. The second blush is
                // still set when the default branch at tdc 10 or higher levels up without setting
                // canHangOutToday.
                case 2:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "今 天 天 气 是 很 好 。 ";
                            break;

                        case 1:
                            currentDialogue = "...";
                            break;

                        case 2:
                            currentDialogue = "哇 哦 ， 这 里 商 人 很 多 。 ";
                            break;

                        case 3:
                            currentDialogue = "...";
                            break;

                        case 4:
                            currentDialogue = "你喜欢建筑吗？我喜欢建筑。这边的建筑看起来很酷。";
                            break;

                        case 5:
                            currentDialogue = "切 … … 对 不 起 … … ";
                            PortraitBlush();
                            break;

                        case 6:
                            currentDialogue = "我 好 紧 张 。 我 是 说 ， 我 可 是 和 索 伦 的 大 英 雄 约 会 啊 ！ ";
                            ResetPortrait();
                            break;

                        case 7:
                            currentDialogue = "#moveRight";
                            break;

                        case 8:
                            currentDialogue = "来 ， 不 如 我 … … ";
                            break;

                        case 9:
                            currentDialogue = "…牵着你的手吧！？";
                            PortraitBlush();
                            break;

                        default:
                            currentDialogue = "*";
                            GameScript.townsfolkToAddHeartEXP = curTownsfolk;
                            RomanceLVLUP();
                            break;
                    }
                    break;

                // No default, so tdc 2 or more returns string.Empty, and nothing here levels up.
                case 3:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "重 建 索 伦 你 真 是 帮 了 大 忙 ， " + N() + ".";
                            break;

                        case 1:
                            currentDialogue = "空 闲 下 来 的 话 ， 我 们 再 做 一 次 吧 ！ ";
                            break;
                    }
                    break;

                // Level 4 and every value without its own case use this single line. Later tdc
                // values return "*".
                default:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "约 会 真 有 意 思 。 一 整 天 的 约 会 都 行 ！ ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;
            }
        }
        else if (name == "Laura")
        {
            // Laura uses slot 4 of the romance array. Dudley, index 3, has no scene in this method
            // and produces only the empty result.
            curTownsfolk = 4;

            // Both the level 0 branch and the default return the same line at tdc 0 and "*" after
            // it. Nothing in Laura's block calls RomanceLVLUP.
            switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
            {
                case 0:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;

                default:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;
            }
        }
        else if (name == "Bubsy")
        {
            // Bubsy uses slot 5. Its scene follows Laura's pattern: one line, then "*", with no
            // level-up.
            curTownsfolk = 5;

            switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
            {
                case 0:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;

                default:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;
            }
        }
        else if (name == "Ash")
        {
            // Ash uses slot 6, with the same one-line pattern and no side effects.
            curTownsfolk = 6;

            switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
            {
                case 0:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;

                default:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;
            }
        }
        else if (name == "Lilith")
        {
            // Lilith uses slot 7, one line then "*".
            curTownsfolk = 7;

            switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
            {
                case 0:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;

                default:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;
            }
        }
        else if (name == "Zana")
        {
            // Zana uses slot 8, one line then "*".
            curTownsfolk = 8;

            switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
            {
                case 0:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;

                default:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;
            }
        }
        else if (name == "Terric")
        {
            // Terric uses slot 9, one line then "*".
            curTownsfolk = 9;

            switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
            {
                case 0:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;

                default:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;
            }
        }
        else if (name == "Mel")
        {
            // Mel uses slot 10, matching the index GetFlirtText gives Mel.
            curTownsfolk = 10;

            switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
            {
                case 0:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;

                default:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;
            }
        }
        else if (name == "Maximilian")
        {
            // Maximilian uses slot 11, matching GetFlirtText.
            curTownsfolk = 11;

            switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
            {
                case 0:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;

                default:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;
            }
        }
        else if (name == "Iris")
        {
            // Iris uses slot 12, matching GetFlirtText.
            curTownsfolk = 12;

            switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
            {
                case 0:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;

                default:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;
            }
        }
        else if (name == "Stranger")
        {
            // Stranger uses slot 13. GameScript.townsfolkRomanceLevel must have at least 14
            // entries, or the next read throws IndexOutOfRangeException.
            curTownsfolk = 13;

            switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
            {
                case 0:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;

                default:
                    switch (tdc)
                    {
                        case 0:
                            currentDialogue = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
                            break;

                        default:
                            currentDialogue = "*";
                            break;
                    }
                    break;
            }
        }
        else
        {
        }
        // Runs on every call, after the line and its side effects have been chosen, whichever
        // branch ran. If a caller passes GameScript.tdc as tdc, each call therefore returns the
        // next position of the current scene.
        GameScript.tdc++;
        // The returned value may be a spoken line, a "#" marker, "*", or string.Empty when the
        // scene has no entry for tdc.
        return currentDialogue;
    }
}
