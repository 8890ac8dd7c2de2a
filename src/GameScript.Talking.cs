/*
 * Runs NPC conversations: a Begin*Talk entry sets curTalkType, and BeginTalk2 turns the speaker's
 * name into a numeric ID, loads that ID's portrait, blink and mouth sprites and opens the talk
 * panels. TalkPhase then fetches one line from the dialogue object. Plain text is typed out and
 * waits for the player; lines starting with '#' run a scripted action such as moving an NPC,
 * ending a cutscene or opening the on-screen keyboard, and most of them call TalkPhase again for
 * the next line. DoneTalking and DoneTalkingHangout close the menu and decide whether interacting
 * is released. The keyboard methods build a string of up to 12 characters, and KeyboardDone stores
 * it according to keyboardTag and restarts the talk with the last NPC. Shared fields such as
 * curTalkingNPC, curTownsfolkName, tdc, interacting and hangingOut carry state between these
 * calls.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO.Compression;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Slider = UnityEngine.UI.Slider;
public partial class GameScript : MonoBehaviour
    {

    /// <summary>
    /// Maps an ID from GetTownsfolkID to the description text. IDs 1 to 13 give localized text, 14
    /// and 15 give an empty string, and 24 to 34 give a plain display name. Any other ID, including
    /// 0 for an unknown name and 35, keeps the empty default set below.
    /// </summary>
    private string GetTownsfolkDesc(int a)
    {
        string s = string.Empty;
        switch (a)
        {
            case 1:
                s = "薇洛是个有着雄心壮志的女孩，她喜欢建造东西和设计新的蓝图。她相信幸福来自于帮助别人。"; break;
            case 2:
                s = "道顿有冒险精神，喜欢讲笑话，即使他记不得那些笑点。他认为有好朋友是幸福的关键。"; break;
            case 3:
                s = "杜德利是个好人，他想帮助重建索伦。他是一位精明的渔夫和伟大的农民。他相信人们可以从生活中的小事中找到幸福。"; break;
            case 4:
                s = "劳拉是个勤奋好学的女孩，她把知识看得比什么都重要。她相信快乐来自学习新的和令人振奋的东西。"; break;
            case 5:
                s = "巴布西是一位有抱负的厨师，喜欢时尚。他能快速地对别人进行评价，他认为自己什么都知道。对他来说，幸福就是认识到自己的美丽并为之自豪。"; break;
            case 6:
                s = "艾许是一位辛勤工作的魔尘矿工，他也十分喜爱动物。他想要去探索索伦所有的地方，他相信幸福来自于发现未知。"; break;
            case 7:
                s = "莉莉丝是一位野心勃勃的法师，她无法控制自己的魔法。尽管她很努力，结果总是弊大于利。她认为只有追随梦想才会幸福。"; break;
            case 8:
                s = "查娜是半兽人。在被赶出部落后，她想找一个可以称之为家的地方。她认为幸福就是找到能够接受真实的你的人。"; break;
            case 9:
                s = "泰里克曾经是一位骄傲的骑士，由于怪物稀少他失去了他的工作。他正在努力寻找一个新的目标，并相信忠于自己的职责是找到幸福的关键。"; break;
            case 10:
                s = "梅尔是一个有创意的女孩，她想开一家索伦最大的装饰店。尽管经历了失败，她仍在不断努力。她在与别人分享自己的创作中寻找快乐。"; break;
            case 11:
                s = "马克西米兰是一位魔兽塔罗牌玩家，他也喜欢写诗。他喜欢竞争，并相信快乐来自于把自己喜欢的事情做到最好。"; break;
            case 12:
                s = "伊利斯是一位女王，她放弃了皇室生活，去寻找一种更简单的生活。她喜欢自己满手泥土的样子，喜欢学习新东西。幸福对她来说是过着简单的生活，没有沉重的负担。"; break;
            case 13:
                s = "黑暗想要揭开他过去的秘密，但更重要的是，帮助那些他伤害过的人。对他来说，幸福就是弥补过去的错误，与他人建立信任。"; break;
            case 14:
                s = string.Empty; break;
            case 15:
                s = string.Empty; break;
            case 24:
                s = "Gobby"; break;
            case 25:
                s = "Gobby Traveler"; break;
            case 26:
                s = "Gobby Merchant"; break;
            case 27:
                s = "Mayor Wadsworth"; break;
            case 28:
                s = "Hamilton"; break;
            case 29:
                s = "Archmage Fiona"; break;
            case 30:
                s = "Toad"; break;
            case 31:
                s = "Olivia"; break;
            case 32:
                s = "Freddy"; break;
            case 33:
                s = "Harold Pockets"; break;
            case 34:
                s = "Beeford"; break;
        }
        return s;
    }
    /// <summary>
    /// Uses the same ID layout as GetTownsfolkDesc but returns the hint text for how that townsfolk
    /// can be met. IDs 1 and 2 share one text, and any ID without a case returns the empty default.
    /// </summary>
    private string GetTownsfolkUnlock(int a)
    {
        string s = string.Empty;
        switch (a)
        {
            case 1:
                s = "这个人已经在我的小镇上了！"; break;
            case 2:
                s = "这个人已经在我的小镇上了！"; break;
            case 3:
                s = "如果我盖更多的房子，这个人可能会访问我的小镇！"; break;
            case 4:
                s = "这个人可能会在第六天来我的小镇！"; break;
            case 5:
                s = "这个人可能会在第三天访问我的小镇！"; break;
            case 6:
                s = "我可能会在魔尘洞窟深处找到这个人……"; break;
            case 7:
                s = "我可以在无尽森林的入口处找到这个人！"; break;
            case 8:
                s = "我可以在赌场找到这个人！"; break;
            case 9:
                s = "如果我的小镇美观达到5000点以上，这个人可能会访问我的小镇!"; break;
            case 10:
                s = "也许我会在港口城市德卢卡的某个地方遇见这个人！"; break;
            case 11:
                s = "我可以在魔兽塔罗牌店找到这个人！"; break;
            case 12:
                s = "也许这个人会在一个特殊的随机事件中访问我的小镇……"; break;
            case 13:
                s = "如果我的小镇至少有12个镇民，我可能会在无尽森林里偶遇这个人！"; break;
            case 14:
                s = string.Empty; break;
            case 15:
                s = string.Empty; break;
            case 24:
                s = "Gobby"; break;
            case 25:
                s = "Gobby Traveler"; break;
            case 26:
                s = "Gobby Merchant"; break;
            case 27:
                s = "Mayor Wadsworth"; break;
            case 28:
                s = "Hamilton"; break;
            case 29:
                s = "Archmage Fiona"; break;
            case 30:
                s = "Toad"; break;
            case 31:
                s = "Olivia"; break;
            case 32:
                s = "Freddy"; break;
            case 33:
                s = "Harold Pockets"; break;
            case 34:
                s = "Beeford"; break;
        }
        return s;
    }
    /// <summary>
    /// Opens the talk menu in its self-talk form, with panelTalk hidden, panelSelfTalk shown and
    /// the old text cleared, and hides the active-ingredients menu. The typed display is left to
    /// TalkToSelf2 so the panel switch happens before any text appears.
    /// </summary>
    private void TalkToSelf(string s)
    {

        txtSelfDialogueText.text = string.Empty;
        menuTalk.SetActive(true);
        panelTalk.SetActive(false);
        panelSelfTalk.SetActive(true);
        menuActiveIngredients.SetActive(false);
        StartCoroutine(TalkToSelf2(s));
    }
    private IEnumerator TalkToSelf2(string s)
    {
        // Both DoneTalking and DoneTalkingHangout clear this flag again.
        talkingToSelf = true;
        curDialogueText = s;
        // The self-talk panel puts the continue arrow at (0.63, -0.09), while BeginTalk2 uses
        // (0.82, -0.11) for the NPC panel. The arrow is therefore moved each time the panel type
        // changes.
        Dialogue_Arrow.GetComponent<RectTransform>().localPosition = new Vector2(0.63f, -0.09f);
        Dialogue_Arrow.SetActive(false);
        // The short pause lets the newly activated panel settle before typing starts.
        yield return new WaitForSeconds(0.05f);
        // The typing coroutine is kept in the shared ShowDialogueCoroutine field, the same field
        // TalkPhase uses for NPC lines, so only the latest run is referenced.
        ShowDialogueCoroutine = SelfShowDialogue(s);
        StartCoroutine(ShowDialogueCoroutine);
        // The continue flag is raised on a fixed 0.2 s timer after typing starts, not when typing
        // finishes.
        yield return new WaitForSeconds(0.2f);
        canContinueWithConversation = true;
    }
    /// <summary>
    /// curTalkType picks the dialogue getter in TalkPhase: 0 for normal or event text, 1 for
    /// hangout, 2 for compliment, flirt or date, 3 for deliver, and 4 for clover. It must be set
    /// before BeginTalk2 runs, because TalkPhase reads it after the 0.15 s delay.
    /// </summary>
    private void BeginTalk(string name)
    {
        curTalkType = 0;
        StartCoroutine(BeginTalk2(name));
    }
    private void BeginHangoutTalk(string name)
    {
        curTalkType = 1;
        // hangoutTalking is cleared only in DoneTalkingHangout.
        hangoutTalking = true;
        StartCoroutine(BeginTalk2(name));
    }

    private void BeginComplimentTalk(string name)
    {
        curTalkType = 2;
        StartCoroutine(BeginTalk2(name));
    }

    private void BeginDeliverTalk(string name)
    {
        curTalkType = 3;
        StartCoroutine(BeginTalk2(name));
    }
    private void BeginCloverTalk(string name)
    {
        curTalkType = 4;
        StartCoroutine(BeginTalk2(name));
    }
    /// <summary>
    /// Sets up the NPC talk panel, then starts TalkPhase with the raw name n rather than the
    /// normalized name. This keeps "Willow0" and "Stranger" visible to TalkPhase's special
    /// handling.
    /// </summary>
    private IEnumerator BeginTalk2(string n)
    {
        Dialogue_Arrow.GetComponent<RectTransform>().localPosition = new Vector2(0.82f, -0.11f);
        string name = n;
        // "Willow0" is an alias that shows and resolves as Willow. GetTownsfolkID has no case for
        // the alias and would return 0.
        if (n == "Willow0")
            name = "Willow";

        // The first talk with the Stranger (ID 13) lifts its level from 0 to 1. Any level already
        // above 0 is left unchanged.
        if (n == "Stranger")
        {
            if (townsfolkLevel[13] == 0)
                townsfolkLevel[13] = 1;
        }

        // A name unknown to GetTownsfolkID yields 0, and the sprite arrays below are then read at
        // index 0.
        curTalkingNPC = GetTownsfolkID(name);
        // Any earlier Blink coroutine is stopped first, so only one blink loop runs at a time.
        // DoneTalking stops it again when the talk ends.
        if (blinkCoroutine != null)
            StopCoroutine(blinkCoroutine);
        blinkCoroutine = Blink();
        StartCoroutine(blinkCoroutine);
        blinkObj.sprite = blinkSprite[curTalkingNPC];
        portrait.sprite = portraitSprite[curTalkingNPC];
        mouth.sprite = mouthSprite[curTalkingNPC];
        portraitObj.SetActive(true);
        // The portrait is shown while the blink and mouth overlays start hidden.
        blinkObj.gameObject.SetActive(false);
        mouth.gameObject.SetActive(false);
        curTownsfolkName = name;
        Dialogue_Arrow.SetActive(false);
        menuInteract.SetActive(false);
        txtDialogueName.text = name;
        // After the player has named the Stranger through #input_Stranger, that name replaces
        // "Stranger" in the name box. Until then the literal name is shown.
        if (n == "Stranger")
        {
            if (MenuScript.strangerName != string.Empty)
            {
                txtDialogueName.text = MenuScript.strangerName;
            }
        }
        txtDialogueText.text = string.Empty;
        menuTalk.SetActive(true);
        panelTalk.SetActive(true);
        panelSelfTalk.SetActive(false);
        menuActiveIngredients.SetActive(false);
        // TalkPhase starts only after this 0.15 s delay, once the menu is visible.
        yield return new WaitForSeconds(0.15f);
        StartCoroutine(TalkPhase(n));
    }

    /// <summary>
    /// Turns a display name into the numeric ID used to index the sprite, level and romance arrays;
    /// for example, "Zana" gives 8, so portraitSprite[8] is used. Any unrecognized string,
    /// including "Willow0" and the empty string, returns 0. IDs 14 to 23 are never produced.
    /// </summary>
    private int GetTownsfolkID(string s)
    {
        int a = 0;
        switch (s)
        {
            case "Willow":
                a = 1; break;
            case "Dalton":
                a = 2; break;
            case "Dudley":
                a = 3; break;
            case "Laura":
                a = 4; break;
            case "Bubsy":
                a = 5; break;
            case "Ash":
                a = 6; break;
            case "Lilith":
                a = 7; break;
            case "Zana":
                a = 8; break;
            case "Terric":
                a = 9; break;
            case "Mel":
                a = 10; break;
            case "Maximilian":
                a = 11; break;
            case "Iris":
                a = 12; break;
            case "Stranger":
                a = 13; break;
            case "Gobby":
                a = 24; break;
            case "Gobby Traveler":
                a = 25; break;
            case "Gobby Merchant":
                a = 26; break;
            case "Mayor Wadsworth":
                a = 27; break;
            case "Hamilton":
                a = 28; break;
            case "Fiona":
                a = 29; break;
            case "Toad":
                a = 30; break;
            case "Olivia":
                a = 31; break;
            case "Freddy":
                a = 32; break;
            case "Harold Pockets":
                a = 33; break;
            case "Beeford":
                a = 34; break;
            case "Corvus":
                a = 35; break;
        }
        return a;
    }

    /// <summary>
    /// Ends the spoken intro to a hangout. It clears the talk flags, then sends BeginHangout to the
    /// adjacent NPC and to the player, passing the NPC object to the player. adjacentObj[facingDir]
    /// is used directly, so it must be set when this runs.
    /// </summary>
    private void DoneTalkingHangout()
    {
        hangoutTalking = false;
        talking = false;
        menuOpen = false;
        talkingToSelf = false;
        hangingOut = true;
        adjacentObj[facingDir].SendMessage("BeginHangout");
        playerTransform.gameObject.SendMessage("BeginHangout", adjacentObj[facingDir]);
        // The NPC's position at the moment the hangout starts is remembered in lastHangoutObjPos.
        lastHangoutObjPos = adjacentObj[facingDir].transform.position;
        menuTalk.SetActive(false);
        talkPhasing = false;
        // Inside house 20 the active-ingredients panel, which BeginTalk2 and TalkToSelf hide, is
        // refreshed and shown again.
        if(curHouse == 20 && isIndoor)
        {
            RefreshActiveIngredients();
            menuActiveIngredients.SetActive(true);
        }
        
        // Releasing the interacting state is deferred to DelayedSetInteracting rather than done
        // here.
        StartCoroutine(DelayedSetInteracting());
    }

    /// <summary>
    /// Closes a normal conversation. It hides the menu, lets the adjacent NPC resume looking
    /// around, zeroes tdc, stops blinking and re-runs the elevation and adjacency checks. It then
    /// decides, by situation, whether interacting is released, and finally awards any pending heart
    /// EXP and reopens the context menus.
    /// </summary>
    private void DoneTalking()
    {
        print("DoneTalking***");
        menuTalk.SetActive(false);
        if (adjacentObj[facingDir] != null)
        {
            // DontRequireReceiver lets adjacent objects without a ResumeRandomLooking handler pass
            // without an error.
            adjacentObj[facingDir].SendMessage("ResumeRandomLooking", SendMessageOptions.DontRequireReceiver);
        }

        // tdc is zeroed here and wherever TalkPhase switches speaker or opens the keyboard, so
        // each conversation starts from zero.
        tdc = 0;

        if (blinkCoroutine != null)
            StopCoroutine(blinkCoroutine);
        talkPhasing = false;

        // These checks refresh adjacentObj from the player's current spot. The ResumeRandomLooking
        // send below therefore reaches whatever is adjacent after the refresh.
        SetElevation();
        AdjacentObjectCheck();
        AdjacentElevationCheck();


        if (adjacentObj[facingDir] != null)
        {
            adjacentObj[facingDir].SendMessage("ResumeRandomLooking", SendMessageOptions.DontRequireReceiver);
        }
        talking = false;
        print("curTalkType: " + curTalkType);
        // For a clover talk during a hangout, the hangout is left running. interacting is released
        // only when neither the unlock menu nor the event-added menu is open.
        if (hangingOut && curTalkType == 4)
        {
            if (menuUnlock.activeSelf == false && menuEventAdded.activeSelf == false)
            {
                interacting = false;
            }
        }
        else
        {
            // A hangout partner that is inactive, or has been moved past x = 900, is treated as
            // gone. The hangout is quick-resumed and interacting is released.
            if (hangingOut && (hangOutObj.activeSelf == false || hangOutObj.transform.position.x > 900))
            {
                QuickResumeHangout();
                interacting = false;
            }
            else if (InDateCutscene == true)
            {
                // The flag is cleared before EndDateCutscene starts, and that coroutine releases
                // interacting only after its fade.
                InDateCutscene = false;
                StartCoroutine(EndDateCutscene());
            }
            else
            {
                // While the unlock menu or the event-added menu is open, interacting stays true so
                // that menu keeps control.
                if(menuUnlock.activeSelf == false && menuEventAdded.activeSelf == false)
                {
                    interacting = false;
                }
                

                if (adjacentObj[facingDir] != null)
                {
                    // An adjacent object named "Dudley" releases interacting and menuOpen even
                    // when one of those menus is open.
                    if (adjacentObj[facingDir].name == "Dudley")
                    {
                        interacting = false;
                        menuOpen = false;
                    }
                }

                print("interacting: " + interacting);
            }
        }

        menuOpen = false;
        talkingToSelf = false;
        if (curHouse == 20 && isIndoor)
        {
            RefreshActiveIngredients();
            menuActiveIngredients.SetActive(true);
        }
        // Heart EXP queued during the talk is granted once the talk ends. KeyboardDone does the
        // same when a talk ends in keyboard input.
        if (townsfolkToAddHeartEXP != 0)
        {
            AddHeartEXP();
        }
        // At the Master Forge location the forge menu is shown again after talking.
        if(curLocation == "Master Forge")
        {
            menuForge.SetActive(true);
        }
        print("interacting: " + interacting);
    }

    /// <summary>
    /// Fades out, waits 0.3 s and fades back in, then refreshes adjacency. interacting stays true
    /// through the fade and is released only at the end.
    /// </summary>
    private IEnumerator EndDateCutscene()
    {
        FadeOutFast();
        yield return new WaitForSeconds(0.3f);
        FadeInFast();
        AdjacentObjectCheck();
        interacting = false;
    }
    /// <summary>
    /// Returns the hangout bonus text for an ID. Cases 1 and 4 share the same text, and case 6 and
    /// any unlisted ID return an empty string.
    /// </summary>
    private string GetHangoutBonusText(int a)
    {
        string returnString = string.Empty;

        switch (a) 
        {
            case 1:
                returnString = "薇洛四处寻找备用的露珠！";
                break;
            case 2:
                returnString = "道顿会帮助你在捕虫过程中获得更多的虫子和经验！";
                break;
            case 3:
                returnString = "杜德利会帮助你在钓鱼过程中获得更多的鱼和经验！";
                break;
            case 4:
                returnString = "薇洛四处寻找备用的露珠！";
                break;
            case 5:
                returnString = "巴布西会帮助你在采集过程中获得更多的水果和经验！";
                break;
            case 6:
                returnString = string.Empty;
                break;

        }
        return returnString;
    }

    /// <summary>
    /// Handles one dialogue line per call. It fetches text by curTalkType; ordinary text is typed
    /// out and then waits for the player to continue. A '#' command runs its action, and most
    /// commands start TalkPhase again with curTownsfolkName so the script moves on without input.
    /// "*" or an empty line ends the talk, or switches the speaker in a cutscene.
    /// </summary>
    private IEnumerator TalkPhase(string name)
    {
        talkPhasing = true;
        // While willowBedCutscene is set, every call for Willow, including the recursive calls
        // that pass curTownsfolkName, is redirected to the "Willow0" script.
        if (name == "Willow")
        {
            if (willowBedCutscene)
            {
                name = "Willow0";
            }
        }
        txtDialogueText.text = string.Empty;

        if (name == "Willow0")
        {
            // The alias is stored as plain "Willow", so later lookups by name and the restart in
            // KeyboardDone use the real ID.
            lastTownsfolkInteractedWith = "Willow";
            txtDialogueName.text = "Willow";
            curTalkingNPC = GetTownsfolkID("Willow");
            curTownsfolkName = "Willow";
        }
        else
        {
            // KeyboardDone restarts the talk with lastTownsfolkInteractedWith after input.
            lastTownsfolkInteractedWith = name;
            txtDialogueName.text = name;
            if (name == "Stranger")
            {
                if (MenuScript.strangerName != string.Empty)
                {
                    txtDialogueName.text = MenuScript.strangerName;
                }
            }
            curTalkingNPC = GetTownsfolkID(name);

            curTownsfolkName = name;
        }

        // In a cutscene the speaker can change between lines, so the portrait is reset before each
        // line.
        if (InCutscene)
        {
            ResetPortrait();
        }

        if (curTalkType == 0)
        {
            int todaysEvent = GetTodaysEvent();
            // Event text is used only when there is an event today (above 0) and the NPC's level
            // has reached its hangout threshold. For example, a level of 2 against a threshold of
            // 3 falls back to ordinary dialogue.
            if (todaysEvent > 0 && townsfolkLevel[curTalkingNPC] >= GetTownsfolkHangoutThreshold(curTalkingNPC))
            {
                curDialogueText = dialogue.GetEventText(todaysEvent, name);
                if(todaysEvent == 5 && name == "Terric")
                {
                    audio.PlayOneShot(chickenSound, MenuScript.soundEffectsVolume);
                }
            }
            else
            {
                curDialogueText = dialogue.GetDialogueText(name);
            }
            
        }
        else if (curTalkType == 1) //hangout
        {
            curDialogueText = dialogue.GetHangoutText(name);
        }

        else if (curTalkType == 2) //compliment
        {
            // A townsfolkCanRomance value of 1 gives flirt text with a panel shake and the blush
            // portrait. A value of 2 gives date text, and any other value gives plain compliment
            // text. The blush sprite stays until the portrait is set again.
            if (townsfolkCanRomance[curTalkingNPC] == 1)
            {
                curDialogueText = dialogue.GetFlirtText(name);
                panelTalkAnimator.Play("barTalkShake");
                portrait.sprite = portraitSpriteBlush[curTalkingNPC];
            }
            else if (townsfolkCanRomance[curTalkingNPC] == 2)
            {
                curDialogueText = dialogue.GetDateText(name);
            }
            else
                curDialogueText = dialogue.GetComplimentText(name);
        }
        else if (curTalkType == 3) //deliver
        {
            curDialogueText = dialogue.GetDeliverText(name);
        }

        else if (curTalkType == 4)
        {
            print("name: " + name);
            curDialogueText = dialogue.GetCloverText(name);
        }

        if (curTalkType == 1) //hangouts
        {
            // A hangout with no intro text ("*" or empty) starts at once on both the NPC and the
            // player, without typing anything.
            if (curDialogueText == "*" || curDialogueText == string.Empty)
            {
                hangingOut = true;
                adjacentObj[facingDir].SendMessage("BeginHangout");
                playerTransform.gameObject.SendMessage("BeginHangout", adjacentObj[facingDir]);
                menuTalk.SetActive(false);
                StartCoroutine(DelayedSetInteracting());
                talkPhasing = false;

            }
            else
            {
                ShowDialogueCoroutine = ShowDialogue(curDialogueText);
                StartCoroutine(ShowDialogueCoroutine);
                // The player can advance only 0.4 s after typing starts.
                yield return new WaitForSeconds(0.4f);
                canContinueWithConversation = true;
            }

        } //begin hangout
        else if (curDialogueText == "*" || curDialogueText == string.Empty)
        {
            
            if (InCutscene == false)
            {
                DoneTalking();
            }
            else
            {
                ResetPortrait();
                print("Switching talking npc");
                tdc = 0;
                if(curTownsfolkName == "Lilith")
                {
                    StartCoroutine(TalkPhase("Fiona"));
                }
                else if (curTownsfolkName == "Fiona")
                {
                    StartCoroutine(TalkPhase("Lilith"));
                }
                else if (curTownsfolkName == "Hamilton")
                {
                    StartCoroutine(TalkPhase("Zana"));
                }
                else if (curTownsfolkName == "Zana")
                {
                    StartCoroutine(TalkPhase("Hamilton"));
                }
            }
        } //done
        else if (curDialogueText == "#END")
        {
            // "#END" leaves cutscene mode. Lilith's path goes through EndLilithCutscene, which
            // calls DoneTalking itself after the fade.
            InCutscene = false;

            if (name == "Lilith")
            {
                StartCoroutine(EndLilithCutscene());
            }
            else
            {
                DoneTalking();
            }
        }
        else if (curDialogueText == "#moveDown")
        {
            // Move commands run on the speaker's spawned object, found by ID, and wait 0.25 s for
            // the step before the next line. The speaker must have an entry in
            // spawnedTownsfolkObj.
            StartCoroutine(Move(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)], "Down"));
            yield return new WaitForSeconds(0.25f);
            StartCoroutine(TalkPhase(curTownsfolkName));
        }
        else if (curDialogueText == "#moveLeft")
        {
            StartCoroutine(Move(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)], "Left"));
            yield return new WaitForSeconds(0.25f);
            StartCoroutine(TalkPhase(curTownsfolkName));
        }
        else if (curDialogueText == "#moveUp")
        {
            StartCoroutine(Move(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)], "Up"));
            yield return new WaitForSeconds(0.25f);
            StartCoroutine(TalkPhase(curTownsfolkName));
        }
        else if (curDialogueText == "#moveRight")
        {
            StartCoroutine(Move(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)], "Right"));
            yield return new WaitForSeconds(0.25f);
            StartCoroutine(TalkPhase(curTownsfolkName));
        }
        else if (curDialogueText == "#faceDown")
        {
            // Face commands wait 0.35 s, longer than a step, before the script continues.
            StartCoroutine(Move(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)], "FaceDown"));
            yield return new WaitForSeconds(0.35f);
            StartCoroutine(TalkPhase(curTownsfolkName));
        }
        else if (curDialogueText == "#faceLeft")
        {
            StartCoroutine(Move(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)], "FaceLeft"));
            yield return new WaitForSeconds(0.35f);
            StartCoroutine(TalkPhase(curTownsfolkName));
        }
        else if (curDialogueText == "#faceUp")
        {
            StartCoroutine(Move(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)], "FaceUp"));
            yield return new WaitForSeconds(0.35f);
            StartCoroutine(TalkPhase(curTownsfolkName));
        }
        else if (curDialogueText == "#faceRight")
        {
            StartCoroutine(Move(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)], "FaceRight"));
            yield return new WaitForSeconds(0.35f);
            StartCoroutine(TalkPhase(curTownsfolkName));
        }
        else if (curDialogueText == "#pause")
        {
            // "#pause" only waits 0.25 s, then reads the next line.
            yield return new WaitForSeconds(0.25f);
            StartCoroutine(TalkPhase(curTownsfolkName));
        }
        else if (curDialogueText == "#kiss")
        {
            print("#kiss");
            // The kiss sound plays 0.1 s into the animation, and the next line follows 0.6 s after
            // the command.
            StartCoroutine(Move(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)], "Kiss"));
            yield return new WaitForSeconds(0.1f);
            audio.PlayOneShot(kissSound, MenuScript.soundEffectsVolume);
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(TalkPhase(curTownsfolkName));
        }
        else if (curDialogueText == "#zanaPunch")
        {
            StartCoroutine(Move(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)], "ZanaPunch"));
            // The punch animation gets a full second before the script continues.
            yield return new WaitForSeconds(1);
            StartCoroutine(TalkPhase(curTownsfolkName));
        }
        else if (curDialogueText == "#leaveThroughDoor")
        {
            // The NPC is hidden at once and the door sound plays; the object stays inactive
            // afterwards.
            spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)].SetActive(false);
            audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
            yield return new WaitForSeconds(.35f);
            StartCoroutine(TalkPhase(curTownsfolkName));

        }
        else if (curDialogueText == "#?")
        {
            // When the speaker has no spawned object, the question mark appears over the adjacent
            // object instead. The "#!" branch below does the same.
            if(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)] != null)
            {
                QuestionMark(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)]);
            }
            else
            {
                QuestionMark(adjacentObj[facingDir]);
            }
            yield return new WaitForSeconds(.35f);
            StartCoroutine(TalkPhase(curTownsfolkName));
        }
        else if (curDialogueText == "#!")
        {
            if (spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)] != null)
            {
                Exclamation(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)]);
            }
            else
            {
                Exclamation(adjacentObj[facingDir]);
            }
            yield return new WaitForSeconds(.5f);
            StartCoroutine(TalkPhase(curTownsfolkName));
        }
        else if (curDialogueText == "#unlock")
        {
            // "#unlock" only hides the talk menu. It neither calls TalkPhase again nor calls
            // DoneTalking.
            menuTalk.SetActive(false);
        }
        else if (curDialogueText == "#input_Littlewood")
        {
            // Each input command hides the talk menu, zeroes tdc, sets the prompt and stores its
            // tag for KeyboardDone, then opens the keyboard with a default text.
            menuTalk.SetActive(false);
            tdc = 0;
            txtInputQuestion.text = "给这座小镇起个什么名字?";
            keyboardTag = "#input_Littlewood";
            OpenKeyboard("Littlewood");
        }
        else if (curDialogueText == "#input_Title")
        {
            menuTalk.SetActive(false);
            tdc = 0;
            txtInputQuestion.text = "给自己起个什么头衔呢?";
            keyboardTag = "#input_Title";
            OpenKeyboard("Mayor");
        }
        else if (curDialogueText == "#input_Stranger")
        {
            menuTalk.SetActive(false);
            tdc = 0;
            txtInputQuestion.text = "这个人叫什么名字呢?";
            keyboardTag = "#input_Stranger";

            // The Stranger prompt is pre-filled with "Dark", and the player can edit or replace
            // it.
            OpenKeyboard("Dark");
        }
        else if (curDialogueText == "#input_Poem0")
        {
            // poemString is created on first use with 5 slots. Only slots 0 to 2 are filled by
            // this flow.
            if (poemString == null)
            {
                poemString = new string[5];
            }
            menuTalk.SetActive(false);
            tdc = 0;
            txtInputQuestion.text = "还有什么词能形容\"漂亮\"呢?";
            keyboardTag = curDialogueText;
            OpenKeyboard(string.Empty);
        }
        else if (curDialogueText == "#input_Poem1")
        {
            if (poemString == null)
            {
                poemString = new string[5];
            }
            menuTalk.SetActive(false);
            tdc = 0;
            // The prompt embeds the answer given to #input_Poem0. If that slot is still null, the
            // concatenation inserts nothing.
            txtInputQuestion.text = "\"你" + poemString[0] + " like a ______.\"";
            keyboardTag = curDialogueText;
            OpenKeyboard(string.Empty);
        }
        else if (curDialogueText == "#input_Poem2")
        {
            if (poemString == null)
            {
                poemString = new string[5];
            }
            menuTalk.SetActive(false);
            tdc = 0;
            txtInputQuestion.text = "\"You smell like ______.\"";
            keyboardTag = curDialogueText;
            OpenKeyboard(string.Empty);
        }
        else if (curDialogueText == "#surprised")
        {
            // The next line starts first, and the Surprised message reaches the NPC 0.25 s later,
            // so the reaction overlaps the new line.
            yield return new WaitForSeconds(.25f);
            StartCoroutine(TalkPhase(curTownsfolkName));
            yield return new WaitForSeconds(.25f);
            spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)].SendMessage("Surprised");
        }
        else if (curDialogueText == "#FocusCam")
        {
            // The camera is pointed back at the player and the script continues with no delay.
            Camera.main.SendMessage("SetTarget", playerTransform);
            StartCoroutine(TalkPhase(curTownsfolkName));
        }
        else if (curDialogueText == "#LauraDisappear")
        {
            // The fade-out starts here, and LauraDisappear fades back in later.
            FadeOutFast();
            StartCoroutine(LauraDisappear());
        }
        else
        {
            // Any line that is not a known command is shown as ordinary typed text.
            ShowDialogueCoroutine = ShowDialogue(curDialogueText);
            StartCoroutine(ShowDialogueCoroutine);
            yield return new WaitForSeconds(0.4f);
            canContinueWithConversation = true;
        }
    }

    /// <summary>
    /// Stops the hangout on both sides and places the partner and player 0.2 apart (x -1.6 and
    /// -1.4), with the partner parented to delucaObj. It turns them to face each other, fades in
    /// and pans the camera, then raises the romance level by 1 and starts the partner's talk.
    /// InDateCutscene is set first, so DoneTalking later routes to EndDateCutscene.
    /// </summary>
    private IEnumerator DateCutscene()
    {
        InDateCutscene = true;
        menuTalk.SetActive(false);
        hangingOut = false;
        playerController.StopHangout();
        hangOutObj.SendMessage("StopHangout");

        spawnedTownsfolkObj[curTownsfolkHangingOutId].SendMessage("SetPos", new Vector3(-1.6f, 0.9f, 0.0009f));
        spawnedTownsfolkObj[curTownsfolkHangingOutId].transform.SetParent(delucaObj.transform);
        // The static position, the debug square and the player transform are set to the same point
        // so they agree.
        PlayerController.pos = new Vector3(-1.4f, 0.9f, 0.0009f);
        debugSquare.position = PlayerController.pos;
        playerTransform.position = PlayerController.pos;
        // Each yield on StartCoroutine waits for that move to finish before the next step.
        yield return StartCoroutine(Move(playerTransform.gameObject, "FaceLeft"));
        yield return StartCoroutine(Move(spawnedTownsfolkObj[curTownsfolkHangingOutId], "FaceRight"));
        FadeIn();

        yield return StartCoroutine(PanCameraAroundObj(hangOutObj));

        yield return new WaitForSeconds(0.4f);

        // The romance level is raised before the talk starts, not after it.
        townsfolkRomanceLevel[curTownsfolkHangingOutId] += 1;
        TalkToSpecificTownsfolk(GetTownsfolkName(curTownsfolkHangingOutId));
    }
    /// <summary>
    /// Lilith is ID 7. During the fade she is parked at y = 99 and deactivated, and a running
    /// hangout is quick-resumed. After DoneTalking, the camera refocuses on the player and
    /// interacting is forced false, overriding DoneTalking's own choice.
    /// </summary>
    private IEnumerator EndLilithCutscene()
    {
        menuTalk.SetActive(false);
        FadeOutFast();
        yield return new WaitForSeconds(0.5f);
        spawnedTownsfolkObj[7].transform.position = new Vector3(0, 99, 0);
        spawnedTownsfolkObj[7].SetActive(false);
        if (hangingOut == true)
        {
            QuickResumeHangout();
        }

        yield return new WaitForSeconds(0.1f);

        FadeInFast();
        DoneTalking();
        Camera.main.SendMessage("SetTarget", playerTransform);
        interacting = false;
    }

    /// <summary>
    /// Laura is ID 4. She is moved to y = 99 but, unlike Lilith, stays active. The fade-out was
    /// started by TalkPhase, and the 0.6 s waits on each side let it finish before fading in.
    /// </summary>
    private IEnumerator LauraDisappear()
    {
        menuTalk.SetActive(false);
        yield return new WaitForSeconds(0.6f);
        spawnedTownsfolkObj[4].transform.position = new Vector3(0, 99, 0);
        yield return new WaitForSeconds(0.6f);
        FadeInFast();
        DoneTalking();
    }

    /// <summary>
    /// Shows the keyboard pre-filled with s, redraws the slots and puts focus on the delete button.
    /// </summary>
    private void OpenKeyboard(string s)
    {
        menuKeyboard.SetActive(true);
        keyboardString = s;
        RefreshKeyboard();
        SetButton(bKeyboardDelete);
     }

    /// <summary>
    /// Redraws the 12 character slots, each holding one character of keyboardString or cleared. A
    /// one-character string is uppercased, so the first letter typed is a capital while later ones
    /// stay as typed. The cursor block sits at length*10 - 55.5: -55.5 when empty, -25.5 after 3
    /// characters and 64.5 at 12.
    /// </summary>
    private void RefreshKeyboard()
    {
        for (int i = 0; i < 12; i++)
        {
            if (i < keyboardString.Length)
            {
                if (keyboardString.Length == 1)
                {
                    keyboardString = keyboardString.ToUpper();
                }
                txtkeyboard[i].text = keyboardString[i].ToString();
            }
            else
            {
                txtkeyboard[i].text = string.Empty;
            }
            
        }

        int length = keyboardString.Length;
        keyboardBlock.transform.localPosition = new Vector2((length * 10) - 55.5f, keyboardBlock.transform.localPosition.y);
    }

    /// <summary>
    /// Does nothing while the string is empty. Otherwise it closes the keyboard, grants pending
    /// heart EXP and stores the text by keyboardTag. It then restarts a normal talk (type 0) with
    /// the last NPC so the dialogue continues past the input. With an unknown tag the keyboard
    /// closes but no talk restarts.
    /// </summary>
    public void KeyboardDone()
    {
        if (keyboardString.Length > 0)
        {
            menuKeyboard.SetActive(false);
            if (townsfolkToAddHeartEXP != 0)
            {
                AddHeartEXP();
            }
            if (keyboardTag == "#input_Littlewood")
            {
                MenuScript.townName = keyboardString;
                BeginTalk(lastTownsfolkInteractedWith);
            }
            else if (keyboardTag == "#input_Title")
            {
                MenuScript.title = keyboardString;
                BeginTalk(lastTownsfolkInteractedWith);
            }
            else if (keyboardTag == "#input_Stranger")
            {
                MenuScript.strangerName = keyboardString;
                print("keyboardString: " + keyboardString + " MenuScript.strangerName: " + MenuScript.strangerName);
                BeginTalk(lastTownsfolkInteractedWith);
            }
            else if (keyboardTag == "#input_Poem0")
            {
                if (poemString == null)
                {
                    poemString = new string[5];
                }
                poemString[0] = keyboardString;
                BeginTalk(lastTownsfolkInteractedWith);
            }
            else if (keyboardTag == "#input_Poem1")
            {
                if (poemString == null)
                {
                    poemString = new string[5];
                }
                poemString[1] = keyboardString;
                BeginTalk(lastTownsfolkInteractedWith);
            }
            else if (keyboardTag == "#input_Poem2")
            {
                if (poemString == null)
                {
                    poemString = new string[5];
                }
                poemString[2] = keyboardString;
                BeginTalk(lastTownsfolkInteractedWith);
            }
        }

    }

    public void KeyboardBackspace()
    {
        if (keyboardString.Length > 0)
        {
            // Drops the last character; the check above makes this a no-op on an empty string.
            string sShort = keyboardString.Substring(0, keyboardString.Length - 1);

            keyboardString = sShort;
            RefreshKeyboard();
        }
    }
    
    public void KeyboardSelect(string c)
    {
        // The 12-character limit matches the slot count in RefreshKeyboard, and input past it is
        // ignored.
        if (keyboardString.Length < 12)
        {
            keyboardString += c;
            RefreshKeyboard();
        }
    }

    public void Yes()
    {

    }

    public void No()
    {

    }
}
