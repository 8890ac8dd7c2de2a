/*
 * Drives the on-screen feedback and menus around play. It animates the dew counter toward its true
 * value, swaps the player's sprites and runs full-screen fades. It starts and ends hangouts and
 * conversations with whatever sits in adjacentObj[facingDir], and fills the inventory, tool and
 * build panels. Build and unlock code share one id space: each build page maps to a block of 40
 * ids chosen from isIndoor, curAction and curBuildPage, and those ids index discoverLevel,
 * buildIconSprite and the category bands in Unlock. Inventory ids are also 40 per page, so slot t
 * on page p is inventory[40*p + t]. Item stands, animal feeding and ingredients each set a mode
 * flag that SelectItem acts on, then clear interacting after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.IO;
using TMPro;
using System.IO.Compression;
using Rewired;

public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Counts the shown dew one unit per step toward actualDew, so a change from 10 to 13 displays
    /// 11, 12, then 13. WaitForSeconds(0.001f) resumes no sooner than the next frame, so the count
    /// moves about one unit per frame. For a given gap only one of the two loops does any work; the
    /// second handles decreases. When both loops end, refreshingDew is cleared so RefreshDew can
    /// start another pass.
    /// </summary>
    IEnumerator TickDewdrops()
    {
        while (dew < actualDew)
        {
            dew++;
            txtDew.text = dew.ToString();
            yield return new WaitForSeconds(0.001f);
        }
        while (dew > actualDew)
        {
            dew--;
            txtDew.text = dew.ToString();
            yield return new WaitForSeconds(0.001f);
        }
        refreshingDew = false;
    }

    /// <summary>
    /// refreshingDew keeps a second TickDewdrops from starting while one is running, and calls made
    /// during that time do nothing, not even the animation. If dew already equals actualDew, the
    /// flag is released at once and the text is set directly.
    /// </summary>
    void RefreshDew()
    {
        if (!refreshingDew)
        {
            refreshingDew = true;
            if (dew != actualDew)
            {
                StartCoroutine(TickDewdrops());
            }
            else
            {
                refreshingDew = false;
                txtDew.text = dew.ToString();
            }
            dewdropAnim.Play();
        }
    }

    void RefreshPlayer()
    {
        StartCoroutine(RefreshPlayer2());
    }
    /// <summary>
    /// Sprite names are built from MenuScript's current choices; for example, curHair 2 and
    /// curColor 3 give "hair2c3". Skin and outfit load from the "player/" folder, while the
    /// SetSprite message gets the same name without that prefix.
    /// </summary>
    IEnumerator RefreshPlayer2()
    {
        playerSkin.sprite = Resources.Load<Sprite>("player/skin" + MenuScript.curSkin);
        playerHair.sprite = Resources.Load<Sprite>("hair" + MenuScript.curHair + "c" + MenuScript.curColor);
        playerOutfit.sprite = Resources.Load<Sprite>("player/outfit" + MenuScript.curOutfit);
        playerSkin.gameObject.SendMessage("SetSprite", "skin" + MenuScript.curSkin);
        playerHair.gameObject.SendMessage("SetSprite", "hair" + MenuScript.curHair + "c" + MenuScript.curColor);
        playerOutfit.gameObject.SendMessage("SetSprite", "outfit" + MenuScript.curOutfit);
        // The three objects are switched off and back on after a one-frame wait, which makes Unity
        // run their OnDisable and OnEnable handlers again with the new sprites.
        playerSkin.gameObject.SetActive(false);
        playerHair.gameObject.SetActive(false);
        playerOutfit.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.001f);
        playerSkin.gameObject.SetActive(true);
        playerHair.gameObject.SetActive(true);
        playerOutfit.gameObject.SetActive(true);
    }

    void FadeIn()
    {
        StartCoroutine(FadeIn2());
    }

    void FadeInFast()
    {
        StartCoroutine(FadeInFast2());
    }

    /// <summary>
    /// doneFading goes false here, and the fade-out coroutines never set it back. In this code only
    /// FadeIn2 and FadeInFast2 set it true, so anything waiting on it sees true only after a later
    /// fade-in.
    /// </summary>
    void FadeOut()
    {
        doneFading = false;
        StartCoroutine(FadeOut2());
    }

    void FadeOutFast()
    {
        doneFading = false;
        StartCoroutine(FadeOutFast2());

    }

    /// <summary>
    /// Hides fadeObj 0.51 s after starting the clip and only then reports completion through
    /// doneFading; the fast variant does the same after 0.11 s.
    /// </summary>
    IEnumerator FadeIn2()
    {
        fadeObj.SetActive(true);
        fadeObj.GetComponent<Animation>().Play("fadeIn");
        yield return new WaitForSeconds(0.51f);
        fadeObj.SetActive(false);
        doneFading = true;
    }

    IEnumerator FadeInFast2()
    {
        fadeObj.SetActive(true);
        fadeObj.GetComponent<Animation>().Play("fadeInFast");
        yield return new WaitForSeconds(0.11f);
        fadeObj.SetActive(false);
        doneFading = true;
    }

    /// <summary>
    /// Leaves fadeObj active after the wait, so the screen stays covered until a fade-in hides it
    /// again.
    /// </summary>
    IEnumerator FadeOut2()
    {
        fadeObj.SetActive(true);
        fadeObj.GetComponent<Animation>().Play("fadeOut");
        yield return new WaitForSeconds(0.51f);
    }


    IEnumerator FadeOutFast2()
    {
        fadeObj.SetActive(true);
        fadeObj.GetComponent<Animation>().Play("fadeOutFast");
        yield return new WaitForSeconds(0.21f);
    }

    /// <summary>
    /// Ends the hangout on both the player controller and the companion, then parks the companion
    /// at (999, 999, 999). Unlike StopHangout, it leaves hangingOut unchanged and does not reparent
    /// the companion or touch the menus, so QuickResumeHangout can bring the same hangOutObj back
    /// later.
    /// </summary>
    void QuickStopHangout()
    {
        print("hangoutObj.transform.position: " + hangOutObj.transform.position);
        print("QuickStopHangout");
        playerController.StopHangout();
        hangOutObj.SendMessage("StopHangout");
        print("hangoutObj.transform.position: " + hangOutObj.transform.position);
        hangOutObj.transform.position = new Vector3(999, 999, 999);
        hangOutObj.transform.position = new Vector3(999, 999, 999);
        hangOutObj.transform.position = new Vector3(999, 999, 999);
        hangOutObj.transform.position = new Vector3(999, 999, 999);
        hangOutObj.transform.position = new Vector3(999, 999, 999);
        print("hangoutObj.transform.position: " + hangOutObj.transform.position);
    }

    /// <summary>
    /// Detaches and reactivates the companion at the player's position, restarts the hangout on
    /// both sides, then gives it a LastPosition 0.1 units ahead in facingDir. Facing 0 is +y, 1 is
    /// +x, 2 is −y, and any other value is −x. The z value is y*0.001, so depth follows height; a
    /// player at (5, 2) facing 0 gives (5, 2.1, 0.0021).
    /// </summary>
    void QuickResumeHangout()
    {
        hangOutObj.transform.SetParent(null);
        hangOutObj.SetActive(true);
        hangOutObj.SendMessage("BeginHangout");
        playerController.BeginHangout(hangOutObj);
        hangOutObj.transform.position = playerTransform.position;
        if (facingDir == 0)
        {
            hangOutObj.SendMessage("LastPosition", new Vector3(playerTransform.position.x, playerTransform.position.y + 0.1f, (playerTransform.position.y + 0.1f) * 0.001f));
        }
        else if (facingDir == 1)
        {
            hangOutObj.SendMessage("LastPosition", new Vector3(playerTransform.position.x + 0.1f, playerTransform.position.y, playerTransform.position.y * 0.001f));
        }
        else if (facingDir == 2)
        {
            hangOutObj.SendMessage("LastPosition", new Vector3(playerTransform.position.x, playerTransform.position.y - 0.1f, (playerTransform.position.y - 0.1f) * 0.001f));
        }
        else
        {
            hangOutObj.SendMessage("LastPosition", new Vector3(playerTransform.position.x - 0.1f, playerTransform.position.y, playerTransform.position.y * 0.001f));
        }
    }


    /// <summary>
    /// Returns the companion to the parent object of the current area. For a curLocation other than
    /// the four listed, it stays unparented, as HangOut left it. Both menus are closed, and
    /// interacting is restored later through DelayedSetInteracting.
    /// </summary>
    void StopHangout()
    {
        hangingOut = false;
        playerController.StopHangout();
        hangOutObj.SendMessage("StopHangout");
        if (curLocation == "Town")
        {
            hangOutObj.transform.SetParent(mainTownObj.transform);
        }
        else if (curLocation == "Deluca")
        {
            hangOutObj.transform.SetParent(delucaObj.transform);
        }
        else if (curLocation == "Forest Entrance")
        {
            hangOutObj.transform.SetParent(forestEntrance.transform);
        }
        else if (curLocation == "Cavern Entrance")
        {
            hangOutObj.transform.SetParent(CavernEntrance.transform);
        }
        menuInteract.SetActive(false);
        menuMain.SetActive(false);
        StartCoroutine(DelayedSetInteracting());

    }

    /// <summary>
    /// Refusals are checked in this order: any of the three Gobby tags, then a townsfolkLevel of 0
    /// or less for the faced character, then a hangout already running, then Terric when
    /// GetTodaysEvent() returns 5. On success, the companion's name, id and object are stored, and
    /// it is detached from its scene parent before BeginHangoutTalk.
    /// </summary>
    public void HangOut()
    {
        audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
        if (adjacentObj[facingDir] != null)
        {
            if (adjacentObj[facingDir].tag == "gobby" || adjacentObj[facingDir].tag == "gobbyTraveler" || adjacentObj[facingDir].tag == "gobbyMerchant")
            {
                ErrorMessage("戈哔没时间出去逛！");
            }
            else if (townsfolkLevel[GetTownsfolkID(adjacentObj[facingDir].name)] > 0)
            {
                if (!hangingOut)
                {
                    if (adjacentObj[facingDir].name == "Terric" && GetTodaysEvent() == 5)
                    {
                        ErrorMessage("泰里克似乎今天有点忙……");
                    }
                    else
                    {
                        curTownsfolkHangingOutName = adjacentObj[facingDir].name;
                        curTownsfolkHangingOutId = GetTownsfolkID(curTownsfolkHangingOutName);
                        hangOutObj = adjacentObj[facingDir];
                        hangOutObj.transform.SetParent(null);
                        BeginHangoutTalk(adjacentObj[facingDir].name);
                    }
                }
                else
                {
                    ErrorMessage("我已经和别人在逛了！");
                }
            }
            else
            {
                ErrorMessage("Hmm...");
            }
        }
    }

    /// <summary>
    /// When the player is facing the current hangout companion, Talk ends the hangout instead of
    /// opening dialogue. Otherwise, Gobby variants are keyed by tag, so every Gobby object shares
    /// one of three dialogue keys, while townsfolk are keyed by object name. curTalkType 0 marks
    /// plain talk, against the 3 set by Compliment.
    /// </summary>
    public void Talk()
    {
        audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
        if (hangingOut && adjacentObj[facingDir] != null && curTownsfolkHangingOutName == adjacentObj[facingDir].name)
        {
            StopHangout();
        }
        else if (adjacentObj[facingDir] != null)
        {
            audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
            talking = true;
            curTalkType = 0;
            if (adjacentObj[facingDir].tag == "gobby")
            {
                BeginTalk("Gobby");
            }
            else if (adjacentObj[facingDir].tag == "gobbyTraveler")
            {
                BeginTalk("Gobby Traveler");
            }
            else if (adjacentObj[facingDir].tag == "gobbyMerchant")
            {
                BeginTalk("Gobby Merchant");
            }
            else
            {
                BeginTalk(adjacentObj[facingDir].name);
            }
            // The faced object is told to turn toward the player only after its dialogue has been
            // started.
            adjacentObj[facingDir].SendMessage("TurnToPlayer", playerTransform.position);
        }
    }

    /// <summary>
    /// Starts dialogue by name without needing an adjacent object, and leaves curTalkType as it
    /// was.
    /// </summary>
    public void TalkToSpecificTownsfolk(string s)
    {
        talking = true;
        BeginTalk(s);
    }

    public void TalkToSpecificTownsfolkRomance(string s)
    {
        talking = true;
        BeginTalk(s);
    }

    /// <summary>
    /// Applies the same Gobby and Terric refusals as HangOut but without the townsfolkLevel check.
    /// On success, it sets complimenting and curTalkType 3 before BeginComplimentTalk.
    /// </summary>
    public void Compliment()
    {
        if (adjacentObj[facingDir].tag == "gobby" || adjacentObj[facingDir].tag == "gobbyTraveler" || adjacentObj[facingDir].tag == "gobbyMerchant")
        {
            ErrorMessage("戈哔没有时间听你的恭维！");
        }
        else if (adjacentObj[facingDir].name == "Terric" && GetTodaysEvent() == 5)
        {
            ErrorMessage("泰里克似乎今天有点忙……");
        }
        else
        {
            complimenting = true;
            audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
            talking = true;
            adjacentObj[facingDir].SendMessage("TurnToPlayer", playerTransform.position);
            curTalkType = 3;
            BeginComplimentTalk(adjacentObj[facingDir].name);
        }
    }

    public void Extra()
    {
        audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
    }

    /// <summary>
    /// Category i spans inventory slots i*40 to i*40+39, so i = 2 checks 80 to 119. The result is
    /// true as soon as any count in that range is positive.
    /// </summary>
    bool HaveItemsInCategory(int i)
    {
        bool answer = false;
        for (int t = 0; t < 40; t++)
        {
            if (inventory[i * 40 + t] > 0)
            {
                answer = true;
                break;
            }
        }
        return answer;
    }

    /// <summary>
    /// The offset selects the 40-id block for the open build page, using the same bases as
    /// GetBuildItemID; for example, indoor with curAction 3 and curBuildPage 2 checks discoverLevel
    /// 400 to 439. A discoverLevel of 1 or 2 counts as available. An action or page outside the
    /// table leaves the offset at 0, so ids 0 to 39 are checked.
    /// </summary>
    bool CanBuildAnything(int i)
    {
        bool answer = false;
        int addToSwitch = 0;
        if (!isIndoor)
        {
            switch (curAction)
            {
                case 2:
                    addToSwitch = 0;
                    break;
                case 3:
                    if (curBuildPage == 0) { addToSwitch = 40; } else { addToSwitch = 80; }
                    break;
                case 4:
                    if (curBuildPage == 0) { addToSwitch = 120; }
                    else if (curBuildPage == 1) { addToSwitch = 160; }
                    else if (curBuildPage == 2) { addToSwitch = 200; }
                    else if (curBuildPage == 3) { addToSwitch = 640; }
                    else if (curBuildPage == 4) { addToSwitch = 680; }
                    break;
            }
        }
        else
        {
            switch (curAction)
            {
                case 2:
                    if (curBuildPage == 0) { addToSwitch = 240; } else if (curBuildPage == 1) { addToSwitch = 280; }
                    break;
                case 3:
                    if (curBuildPage == 0) { addToSwitch = 320; }
                    else if (curBuildPage == 1) { addToSwitch = 360; }
                    else if (curBuildPage == 2) { addToSwitch = 400; }
                    else if (curBuildPage == 3) { addToSwitch = 440; }
                    break;
                case 4:
                    if (curBuildPage == 0) { addToSwitch = 480; }
                    else if (curBuildPage == 1) { addToSwitch = 520; }
                    else if (curBuildPage == 2) { addToSwitch = 560; }
                    else if (curBuildPage == 3) { addToSwitch = 600; }
                    break;
            }
        }
        for (int t = 0; t < 40; t++)
        {
            if (discoverLevel[t + addToSwitch] == 1)
            {
                answer = true;
                break;
            }
            else if (discoverLevel[t + addToSwitch] == 2)
            {
                answer = true;
                break;
            }
        }
        return answer;
    }

    /// <summary>
    /// Covers ten top buttons: indices 6 to 9 are always shown, and the first six have their active
    /// state set from haveItems.
    /// </summary>
    void RefreshTopInventoryButtons()
    {
        for (int i = 0; i < 10; i++)
        {
            if (i<6)
            {
                bool haveItems = false;
                for (int t = 0; t < 20; t++)
                {
                    if (inventory[i * 20 + t] > 0)
                    {
                        haveItems = true;
                    }
                }
                haveItems = true;
                if (haveItems)
                {
                    inventoryTopButton[i].SetActive(true);
                }
                else
                {
                    inventoryTopButton[i].SetActive(false);
                }
            }
            else
            {
                inventoryTopButton[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Shows the 40 slots of curInventoryPage, where slot t holds inventory[40*page + t]. Counts
    /// above 9999 are clamped in the inventory array itself, not only on screen, and empty slots
    /// are hidden.
    /// </summary>
    void RefreshInventory()
    {
        panelInventoryIcons.SetActive(true);
        panelTools.SetActive(false);
        int temp = 40 * curInventoryPage;
        for (int t = 0; t < 40; t++)
        {
            if (inventory[t + temp] > 0)
            {
                if (inventory[t + temp] > 9999) { inventory[t + temp] = 9999; }
                inventorySlotObj[t].SetActive(true);
                txtInventoryQ[t].text = "" + inventory[t + temp];
                inventorySprite[t].sprite = itemSprite[t + temp];
            }
            else
            {
                inventorySlotObj[t].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Moves the pointer to the tool button. The description panel appears only for owned tools
    /// (toolLevel above 0) and is reparented under that button at local offset (23, 3).
    /// </summary>
    public void HoverTool(int i)
    {
        HoverAudio();
        SetPointerOnButton(inventoryToolObj[i].GetComponent<RectTransform>());
        if (toolLevel[i] > 0)
        {
            txtToolDesc.text = GetToolDesc(i);
            panelToolDesc.transform.SetParent(inventoryToolObj[i].GetComponent<RectTransform>());
            panelToolDesc.GetComponent<RectTransform>().localPosition = new Vector3(23, 3, 0);
            panelToolDesc.SetActive(true);
        }
        else
        {
            panelToolDesc.SetActive(false);
        }
    }

    /// <summary>
    /// The tool index 0 to 4 picks the tool and toolLevel 1 to 3 picks the text. Level 3 entries
    /// hold only the tool's title, and level 0 or an index outside 0 to 4 returns the empty string.
    /// </summary>
    string GetToolDesc(int i)
    {
        string s = "";
        switch (i)
        {
            case 0:
                switch (toolLevel[i])
                {
                    case 0: s = ""; break;
                    case 1: s = "新手手套：我能采摘水果和作物。"; break;
                    case 2: s = "白银手套：收获水果或作物时有10%几率不会消耗能量。"; break;
                    case 3: s = "黄金手套："; break;
                }
                break;
            case 1:
                switch (toolLevel[i])
                {
                    case 0: s = ""; break;
                    case 1: s = "新手十字镐：我能开采矿藏。"; break;
                    case 2: s = "白银十字镐：采矿时有5%几率不会消耗能量。"; break;
                    case 3: s = "黄金十字镐："; break;
                }
                break;
            case 2:
                switch (toolLevel[i])
                {
                    case 0: s = ""; break;
                    case 1: s = "新手斧头：我能砍伐树木。"; break;
                    case 2: s = "白银斧头：砍树时有5%几率不会消耗能量。"; break;
                    case 3: s = "黄金斧头："; break;
                }
                break;
            case 3:
                switch (toolLevel[i])
                {
                    case 0: s = ""; break;
                    case 1: s = "新手捕虫网：我能捕捉虫子。"; break;
                    case 2: s = "白银捕虫网：捕虫时有10%几率不会消耗能量。"; break;
                    case 3: s = "黄金捕虫网："; break;
                }
                break;
            case 4:
                switch (toolLevel[i])
                {
                    case 0: s = ""; break;
                    case 1: s = "新 手 鱼 竿 ： 我 能 钓 上 鱼 来 。 "; break;
                    case 2: s = "白银鱼竿：钓鱼时有10%几率不会消耗能量。"; break;
                    case 3: s = "黄金鱼竿："; break;
                }
                break;
        }
        return s;
    }

    /// <summary>
    /// The item id is i + 40*curInventoryPage. The dew value panel appears only for pages 0 to 7
    /// (ids below 320), which is the same range SelectItem accepts for item stands. The slot's
    /// sprite animation plays only when the slot is not empty.
    /// </summary>
    public void HoverItem(int i)
    {
        inventoryBarImage.sprite = slicedTan2;
        inventoryBarAnim.Play();
        int temp = 40 * curInventoryPage;
        lastHoverItem = i;
        HoverAudio();
        SetPointerOnButton(inventorySlotObj[i].GetComponent<RectTransform>());
        txtInventoryPage.text = GetItemName(i + temp);
        print("hoveritem.");
        if (curInventoryPage < 8)
        {
            panelInventoryDew.SetActive(true);
            print("GetItemValue(a + temp): " + GetItemValue(i + temp));
            txtInventoryDew.text = "" + GetItemValue(i + temp);
        }
        else
        {
            panelInventoryDew.SetActive(false);
        }
        if (inventory[i + temp] != 0)
        {
            inventorySprite[i].GetComponent<Animation>().Play();
        }
    }

    /// <summary>
    /// Turns a button index on the open build page into a global build id by adding the page's
    /// base. Outdoors, action 2 starts at 0, action 3 at 40 or 80, and action 4 at 120, 160, 200,
    /// 640 or 680. Indoors, action 2 starts at 240 or 280, action 3 at 320 to 440, and action 4 at
    /// 480 to 600. For example, outdoor action 4, page 3, button 5 gives 645, which Unlock names
    /// Town Decor.
    /// </summary>
    int GetBuildItemID(int id)
    {
        int temp = 0;
        if (!isIndoor)
        {
            switch (curAction)
            {
                case 2:
                    temp = 0;
                    break;
                case 3:
                    if (curBuildPage == 0) { temp = 40; } else { temp = 80; }
                    break;
                case 4:
                    if (curBuildPage == 0) { temp = 120; }
                    else if (curBuildPage == 1) { temp = 160; }
                    else if (curBuildPage == 2) { temp = 200; }
                    else if (curBuildPage == 3) { temp = 640; }
                    else if (curBuildPage == 4) { temp = 680; }
                    break;
            }
        }
        else
        {
            switch (curAction)
            {
                case 2:
                    if (curBuildPage == 0) { temp = 240; } else { temp = 280; }
                    break;
                case 3:
                    if (curBuildPage == 0) { temp = 320; }
                    else if (curBuildPage == 1) { temp = 360; }
                    else if (curBuildPage == 2) { temp = 400; }
                    else if (curBuildPage == 3) { temp = 440; }
                    break;
                case 4:
                    if (curBuildPage == 0) { temp = 480; }
                    else if (curBuildPage == 1) { temp = 520; }
                    else if (curBuildPage == 2) { temp = 560; }
                    else if (curBuildPage == 3) { temp = 600; }
                    break;
            }
        }
        return temp + id;
    }

    /// <summary>
    /// Places the pointer at the button's left edge: x is -width/2, moved one more unit left when
    /// the width is 12 or less. A width of 40 gives -20, and a width of 12 gives -7. SetParent
    /// keeps world scale by default, so the local scale is reset to 1 afterwards.
    /// </summary>
    void SetPointerOnButton(RectTransform t)
    {
        curActionObj.transform.SetParent(t);
        int i = 0;
        if (t.rect.width <= 12)
        {
            i = -1;
        }
        curActionObj.GetComponent<RectTransform>().localPosition = new Vector2(t.rect.width / 2 * -1 + i, 0);
        curActionObj.SetActive(true);
        curActionObj.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        curActionSpriteAnim.GetComponent<Animation>().Play();
    }

    /// <summary>
    /// GetBuildItemCost is read at positions 0, 2 and 4, each an item id for one of the three cost
    /// icons. A value of -1 means that slot has no cost and shows the transparent sprite. The odd
    /// positions are not used here.
    /// </summary>
    public void HoverBuildOption(int i)
    {
        int tempid = GetBuildItemID(i);
        HoverAudio();
        int[] costs = GetBuildItemCost(tempid);
        for (int t = 0; t < 3; t++)
        {
            if (costs[t * 2] != -1)
            {
                previewCostImage[t].sprite = itemSprite[costs[t * 2]];
            }
            else
            {
                previewCostImage[t].sprite = trans;
            }
        }
        SetPointerOnButton(bBuildOption[i].GetComponent<RectTransform>());
        bBuildOption[i].GetComponent<Animation>().Play();
        txtBuildPage.text = GetBuildItemName(tempid);
    }

    /// <summary>
    /// Shows the info page of the journal and moves selection to bInfo; HoverArrowLeft does the
    /// reverse, selecting the current skill button.
    /// </summary>
    public void HoverArrowRight()
    {
        panelJournalInfo.SetActive(true);
        panelJournalSkill.SetActive(false);
        StartCoroutine(SetSelected(bInfo));
        arrowDown.SetActive(false);
        arrowUp.SetActive(true);
    }

    /// <summary>
    /// Polls every 0.01 s until the EventSystem is not already in the middle of a selection change,
    /// then selects g. Unity's EventSystem rejects a selection made while another one is in
    /// progress.
    /// </summary>
    IEnumerator SetSelected(GameObject g)
    {
        while (true)
        {
            if (!eventSystem.alreadySelecting)
            {
                SetButton(g);
                break;
            }
            yield return new WaitForSeconds(0.01f);

        }
    }

    public void HoverArrowLeft()
    {
        panelJournalInfo.SetActive(false);
        panelJournalSkill.SetActive(true);
        StartCoroutine(SetSelected(bSkill[currentHoverSkill]));
        arrowDown.SetActive(true);
        arrowUp.SetActive(false);
    }

    /// <summary>
    /// Unique and Drop only return focus to the last selected inventory slot.
    /// </summary>
    public void Unique()
    {
        SetButton(inventorySlotObj[lastSelectedItem]);
    }

    public void Drop()
    {
        SetButton(inventorySlotObj[lastSelectedItem]);
    }

    /// <summary>
    /// Searches the eight stands in a ring, starting just after curItemStand and checking
    /// curItemStand itself last. It returns the first index holding -1, or 99 when every stand is
    /// filled. Starting from stand 6, the order is 7, 0, 1, 2, 3, 4, 5, 6.
    /// </summary>
    int GetNextOpenItemStand()
    {
        int i = 0;
        int j = curItemStand;
        while (i < 8)
        {
            j++;
            if (j > 7)
            {
                j = 0;
            }
            if (itemStand[j] == -1)
            {
                return j;
            }
            i++;
        }
        return 99;
    }

    /// <summary>
    /// Acts on the clicked slot according to the mode flag that is set, checking placingItemStand,
    /// then givingAnimalFood, then addingIngredient. An empty slot does nothing, and each branch
    /// that succeeds removes one unit from the inventory.
    /// </summary>
    public void SelectItem(int i)
    {
        int temp = i + 40 * curInventoryPage;
        if (inventory[temp] != 0)
        {
            if (placingItemStand)
            {
                // Only ids below 320, the first eight inventory pages, can be placed on a stand.
                // After placing, the camera and the arrow move to the next free stand; when none
                // is left, the placing mode ends.
                if (temp < 320)
                {
                    itemStand[curItemStand] = temp;
                    inventory[temp] -= 1;
                    audio.PlayOneShot(placeItemSound, MenuScript.soundEffectsVolume);
                    isMyItemInItemStand[curItemStand] = true;
                    RefreshItemStands();

                    int replacementItemStand = GetNextOpenItemStand();
                    if (replacementItemStand != 99)
                    {
                        curItemStand = replacementItemStand;
                        Camera.main.SendMessage("SetTarget", itemStandObj[curItemStand].transform);
                        RefreshInventory();
                        verticalArrow.transform.position = itemStandObj[curItemStand].transform.position;
                        verticalArrow.SetActive(true);
                    }
                    else
                    {
                        // In gameType 1, if the first main or edit-mode button is disabled, this
                        // re-enables all ten top inventory and edit-mode buttons and the first
                        // five main and build buttons before the inventory closes.
                        if (MenuScript.gameType == 1)
                        {
                            if (!mainButton[0].interactable || !editModeButton[0].interactable)
                            {
                                for (int t = 0; t < 10; t++)
                                {
                                    inventoryTopButton[t].GetComponent<Button>().interactable = true;
                                    if (t < 5)
                                    {
                                        mainButton[t].interactable = true;
                                        buildTopObj[t].GetComponent<Button>().interactable = true;
                                    }
                                    editModeButton[t].interactable = true;
                                }
                            }
                        }
                        menuInventory.SetActive(false);
                        placingItemStand = false;
                        StartCoroutine(StopInteracting());
                        Camera.main.SendMessage("SetTarget", playerTransform);
                        verticalArrow.SetActive(false);
                    }
                }
                else
                {
                    ErrorMessage("I shouldn't sell this item!");
                }
            }
            else if (givingAnimalFood)
            {
                // The faced animal's object name must parse as an integer, because it indexes the
                // farmAnimal arrays. Only the wanted item is accepted; anything else calls
                // ErrorShake. The level rises by one up to a cap of 99, and want and drop reset to
                // 0. Ids 0 to 2 play the chicken sound, 3 to 5 the cow, 6 to 8 the pig, and higher
                // ids the sheep, which is the same grouping Unlock uses for animalSprite.
                int curAnimalID = int.Parse(adjacentObj[facingDir].name);
                if (temp == farmAnimalWant[curAnimalID])
                {
                    inventory[temp] -= 1;
                    if (farmAnimalLevel[curAnimalID] < 99) { farmAnimalLevel[curAnimalID] += 1; }
                    farmAnimalWant[curAnimalID] = 0;
                    farmAnimalDrop[curAnimalID] = 0;
                    if (curAnimalID < 3)
                    {
                        audio.PlayOneShot(chickenSound, MenuScript.soundEffectsVolume);
                    }
                    else if (curAnimalID < 6)
                    {
                        audio.PlayOneShot(cowSound, MenuScript.soundEffectsVolume);
                    }
                    else if (curAnimalID < 9)
                    {
                        audio.PlayOneShot(pigSound, MenuScript.soundEffectsVolume);
                    }
                    else
                    {
                        audio.PlayOneShot(sheepSound, MenuScript.soundEffectsVolume);
                    }
                    // At levels 10 and 25, the animal's object is switched off and on so its
                    // OnDisable and OnEnable handlers run again before InitNormal.
                    if (farmAnimalLevel[curAnimalID] == 10 || farmAnimalLevel[curAnimalID] == 25)
                    {
                        audio.PlayOneShot(levelupSound, MenuScript.soundEffectsVolume);
                        farmAnimalObj[curAnimalID].SetActive(false);
                        farmAnimalObj[curAnimalID].SetActive(true);
                    }
                    farmAnimalObj[curAnimalID].SendMessage("InitNormal");
                    menuInventory.SetActive(false);
                    givingAnimalFood = false;
                    StartCoroutine(StopInteracting());
                    Camera.main.SendMessage("SetTarget", playerTransform);
                    ShowHeartParticles(adjacentObj[facingDir].transform);
                    verticalArrow.SetActive(false);
                    errorMessageObj.SetActive(false);
                }
                else
                {
                    ErrorShake();
                }
            }
            else if (addingIngredient)
            {
                // Accepts up to nine ingredients, removing the inventory unit after AddIngredient.
                // When the ninth is added, the menu closes and the buttons are restored as in the
                // item stand branch; below nine, the menu stays open for more.
                if (GetTotalActiveIngredients() < 9)
                {
                    AddIngredient(temp);
                    inventory[temp] -= 1;
                    RefreshInventory();
                    RefreshActiveIngredients();
                    if (GetTotalActiveIngredients() == 9)
                    {
                        if (MenuScript.gameType == 1)
                        {
                            if (!mainButton[0].interactable || !editModeButton[0].interactable)
                            {
                                for (int t = 0; t < 10; t++)
                                {
                                    inventoryTopButton[t].GetComponent<Button>().interactable = true;
                                    if (t < 5)
                                    {
                                        mainButton[t].interactable = true;
                                        buildTopObj[t].GetComponent<Button>().interactable = true;
                                    }
                                    editModeButton[t].interactable = true;
                                }
                            }
                        }
                        menuInventory.SetActive(false);
                        addingIngredient = false;
                        StartCoroutine(StopInteracting());
                        Camera.main.SendMessage("SetTarget", playerTransform);
                        verticalArrow.SetActive(false);
                    }
                }

            }
        }
    }

    /// <summary>
    /// interacting stays true for another 0.2 s after a menu closes, so anything checking it during
    /// that time still sees the player as busy.
    /// </summary>
    IEnumerator StopInteracting()
    {
        yield return new WaitForSeconds(0.2f);
        interacting = false;
    }

    /// <summary>
    /// Shows the unlock popup for a recipe id. SetButton(null) first clears the current UI
    /// selection, and canAcceptUnlock stays false until EnableAcceptUnlock sets it 0.25 s later.
    /// </summary>
    void UnlockNewRecipe(int id)
    {
        SetButton(null);
        canAcceptUnlock = false;
        txtUnlock.text = "解锁新配方";
        txtUnlockName.text = GetRecipeName(id);
        unlockParentImage.enabled = false;
        unlockImage.sprite = recipeSprite[id];
        unlockImage.SetNativeSize();
        unlockImage.GetComponent<RectTransform>().localPosition = new Vector2(0, 2);
        recipeIconObjImage.enabled = false;
        audio.PlayOneShot(unlockSound, MenuScript.soundEffectsVolume);
        menuUnlock.SetActive(true);
        StartCoroutine(EnableAcceptUnlock());
    }

    /// <summary>
    /// Marks the player busy and applies side effects for id 320 (cutsceneLevel[2] = 1) and id 163
    /// (InitTownWishes). It then names the category by range: ids from 5000 are farm animals, ids
    /// from 1000 are Tarott monsters, and lower ids are build items whose bands match
    /// GetBuildItemID's page bases, with 720 and up being tools.
    /// </summary>
    void Unlock(int id)
    {
        print("解锁：" + id);
        interacting = true;
        menuOpen = true;
        if (id == 320)
        {
            cutsceneLevel[2] = 1;
            willowBedCutscene = false;
        }
        if (id == 163)
        {
            InitTownWishes();
        }
        canAcceptUnlock = false;
        string buildCategory = "";
        if (id >= 5000)
        {
            buildCategory = "Farm Animal";
        }
        else if (id >= 1000)
        {
            buildCategory = "Tarott Monster";
        }
        else if (id < 40)
        {
            buildCategory = "Path";
        }
        else if (id < 80)
        {
            buildCategory = "Tree";
        }
        else if (id < 120)
        {
            buildCategory = "Crop";
        }
        else if (id < 160)
        {
            buildCategory = "House";
        }
        else if (id < 200)
        {
            buildCategory = "Structure";
        }
        else if (id < 240)
        {
            buildCategory = "Town Decor";
        }
        else if (id < 280)
        {
            buildCategory = "Wallpaper";
        }
        else if (id < 320)
        {
            buildCategory = "Flooring";
        }
        else if (id < 360)
        {
            buildCategory = "Bed";
        }
        else if (id < 400)
        {
            buildCategory = "Table";
        }
        else if (id < 440)
        {
            buildCategory = "Chair";
        }
        else if (id < 480)
        {
            buildCategory = "Lamp";
        }
        else if (id < 600)
        {
            buildCategory = "Furniture";
        }
        else if (id < 640)
        {
            buildCategory = "Painting";
        }
        else if (id < 720)
        {
            buildCategory = "Town Decor";
        }
        else
        {
            buildCategory = "Tool";
        }
        txtUnlock.text = "解 锁 了 新 的 " + buildCategory;
        // The parent frame is shown for every unlock here, whereas UnlockNewRecipe hides it.
        unlockParentImage.enabled = true;
        // A farm animal id becomes id-5000, and groups of three select animalSprite 0 to 3, so
        // 5004 becomes animal 4 with sprite 1. The icon background is hidden for animals only.
        if (id >= 5000)
        {
            id -= 5000;
            int i = 0;
            if (id < 3)
            {
                i = 0; 
            }
            else if (id < 6)
            {
                i = 1;
            }
            else if (id < 9)
            {
                i = 2;
            }
            else
            {
                i = 3;
            }
            txtUnlockName.text = GetFarmAnimalName(id);
            unlockImage.sprite = animalSprite[i];
            unlockImage.GetComponent<RectTransform>().localPosition = new Vector2(0, 3);
            unlockImageBG.enabled = false;
        }
        else if (id >= 1000)
        {
            // Tarott names are looked up with a one-based index, while the sprites and
            // tarottUnlock use zero-based indexes. So id 1003 gives name 4, sprite 3 and
            // tarottUnlock[3] = 1.
            txtUnlockName.text = GetTarottMonsterName(id - 1000 + 1);
            unlockImage.sprite = tarottMonsterSprite[id - 1000];
            tarottUnlock[id - 1000] = 1;
            unlockImage.GetComponent<RectTransform>().localPosition = new Vector2(0, -1);
            unlockImageBG.enabled = true;
        }
        else
        {
            txtUnlockName.text = GetBuildItemName(id);
            unlockImage.sprite = buildIconSprite[id];
            unlockImage.GetComponent<RectTransform>().localPosition = new Vector2(0, 0);
            unlockImageBG.enabled = true;
            // Build items record discoverLevel 1, which CanBuildAnything counts as available.
            discoverLevel[id] = 1;
            if (id >= 720)
            {
                // Ids 720 to 734 come in threes per tool: tool (id-720)/3 gets level (id-720)%3+1,
                // so 727 sets toolLevel[2] = 2. Once tools 0, 1 and 2 all have a level,
                // generalShopLevel becomes 1.
                if (id == 720) { toolLevel[0] = 1; }
                else if (id == 721) { toolLevel[0] = 2; }
                else if (id == 722) { toolLevel[0] = 3; }
                else if (id == 723) { toolLevel[1] = 1; }
                else if (id == 724) { toolLevel[1] = 2; }
                else if (id == 725) { toolLevel[1] = 3; }
                else if (id == 726) { toolLevel[2] = 1; }
                else if (id == 727) { toolLevel[2] = 2; }
                else if (id == 728) { toolLevel[2] = 3; }
                else if (id == 729) { toolLevel[3] = 1; }
                else if (id == 730) { toolLevel[3] = 2; }
                else if (id == 731) { toolLevel[3] = 3; }
                else if (id == 732) { toolLevel[4] = 1; }
                else if (id == 733) { toolLevel[4] = 2; }
                else if (id == 734) { toolLevel[4] = 3; }
                if (toolLevel[0] > 0 && toolLevel[1] > 0 && toolLevel[2] > 0)
                {
                    generalShopLevel = 1;
                }
            }
        }
        recipeIconObjImage.enabled = false;
        unlockImage.SetNativeSize();
        audio.PlayOneShot(unlockSound, MenuScript.soundEffectsVolume);
        menuUnlock.SetActive(true);
        StartCoroutine(EnableAcceptUnlock());
    }

    /// <summary>
    /// The popup ignores acceptance for the first 0.25 s after it opens.
    /// </summary>
    IEnumerator EnableAcceptUnlock()
    {
        yield return new WaitForSeconds(0.25f);
        canAcceptUnlock = true;
    }
}
