/*
 * Runs the town wish shop, the sit and stand cycle for chairs, the lumber mill, smelter and forge
 * crafting coroutines, the cooking recipe tables and the pantry. InitTownWishes rolls four slots
 * from three id ranges (0–49, 50–99 and 100 and up), RefreshTownWishes shows them, and
 * SelectTownWish buys one by raising townWishLevel and emptying the slot. Each crafting coroutine
 * uses up two of an input whose inventory index is the output id minus 20. It then either starts
 * another Interact while Submit is held or releases the interacting flag. PopulateValidRecipes
 * fills the recipe lists so that list position equals recipe id, and CookBubblePot relies on that
 * when it matches activeIngredients and files the dish into the 18-slot pantry.
 */
using System.Collections;
using Rewired;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Maps a townsfolk id to a threshold through a fixed table. Ids 1 to 13 have their own values,
    /// and any other id falls back to the default of 10. For example, id 4 returns 14, id 11
    /// returns 20, and id 0 or 20 returns 10.
    /// </summary>
    private int GetTownsfolkHangoutThreshold(int id)
    {
        int threshold = 10;
        switch (id)
        {
            case 1:
                threshold = 7;
                break;
            case 2:
                threshold = 6;
                break;
            case 3:
                threshold = 4;
                break;
            case 4:
                threshold = 14;
                break;
            case 5:
                threshold = 5;
                break;
            case 6:
                threshold = 7;
                break;
            case 7:
                threshold = 9;
                break;
            case 8:
                threshold = 11;
                break;
            case 9:
                threshold = 5;
                break;
            case 10:
                threshold = 11;
                break;
            case 11:
                threshold = 20;
                break;
            case 12:
                threshold = 14;
                break;
            case 13:
                threshold = 14;
                break;
        }
        return threshold;
    }

    /// <summary>
    /// Folds the three sparse wish id ranges into one dense sprite index. Ids below 50 map to
    /// themselves, ids 50 and up start at 16, and ids 100 and up start at 32. For example, 53 gives
    /// 19 and 105 gives 37.
    /// </summary>
    private int GetTownWishSpriteID(int id)
    {
        int spriteId = 0;
        // The checks run from the highest range down, so an id such as 120 takes the first branch
        // and never reaches the 50 rule.
        if (id >= 100)
        {
            spriteId = id - 100 + 32;
        }
        else if (id >= 50)
        {
            spriteId = id - 50 + 16;
        }
        else
        {
            spriteId = id;
        }
        return spriteId;
    }

    /// <summary>
    /// Redraws the four wish buttons from townWish. A value of -1 marks an empty slot and hides its
    /// button.
    /// </summary>
    private void RefreshTownWishes()
    {
        for (int i = 0; i < 4; i++)
        {
            if (townWish[i] == -1)
            {
                bTownWishes[i].SetActive(false);
            }
            else
            {
                bTownWishes[i].SetActive(true);
                townWishesImage[i].sprite = townWishesSprite[GetTownWishSpriteID(townWish[i])];
                txtTownWishesName[i].text = GetTownWishName(townWish[i]);
                txtTownWishesCost[i].text = string.Empty + GetTownWishCost(townWish[i]);
            }
        }

        // Hands the first visible slot to SetButton, which keeps a selectable button for
        // controller navigation. If all four slots are empty, no button is set.
        for (int j = 0; j < 4; j++)
        {
            if (bTownWishes[j].activeSelf)
            {
                SetButton(bTownWishes[j].gameObject);
                break;
            }
        }
    }

    /// <summary>
    /// Cost depends only on which id range the wish falls in: 200 below 50, 350 from 50 to 99, and
    /// 500 from 100 up. For example, wish 57 costs 350.
    /// </summary>
    private int GetTownWishCost(int id)
    {
        int cost = 0;
        if (id < 50)
        {
            cost = 200;
        }
        else if (id < 100)
        {
            cost = 350;
        }
        else
        {
            cost = 500;
        }
        return cost;
    }

    /// <summary>
    /// Buys the wish in slot i. An empty slot (-1) does nothing, and too few dewdrops only shows
    /// the error message.
    /// </summary>
    public void SelectTownWish(int i)
    {
        if (townWish[i] != -1)
        {
            int townWishCost = GetTownWishCost(townWish[i]);
            if (actualDew >= townWishCost)
            {
                audio.PlayOneShot(purchaseSound, MenuScript.soundEffectsVolume);
                // The level is raised on the wish id, not on the slot. InitTownWishes reads this
                // level against its caps, so buying a wish repeatedly eventually keeps it out of
                // future rolls.
                townWishLevel[townWish[i]]++;
                RemoveDewdrops(townWishCost);
                // The slot is cleared before the refresh, so the bought button is hidden and the
                // same purchase cannot be made twice.
                townWish[i] = -1;
                RefreshTownWishes();
                townWishesMade++;
            }
            else
            {
                ErrorMessage("我没有足够的露珠！");
            }
        }
    }

    /// <summary>
    /// Fills the four wish slots. It builds three candidate pools whose size and level caps grow
    /// with the level read from structureUpgradeEXP[23]. It then draws without replacement, so no
    /// wish appears in two slots.
    /// </summary>
    private void InitTownWishes()
    {
        var exceptionalWishes = new System.Collections.Generic.List<int>();
        var excellentWishes = new System.Collections.Generic.List<int>();
        var townsfolkWishes = new System.Collections.Generic.List<int>();
        
        // Element 0 of the returned array is used as the level, and every tier check below
        // compares it against 10, 6 and 3.
        int[] structureLevelAndRemainder = GetUpgradeLevelAndRemainder(structureUpgradeEXP[23]);
        int wishesToLook = 6;
        int wishesMaxId = 9;
        // First pool, ids 0 upward. Below level 3 it covers ids 0 to 3 with a cap of 3. From level
        // 3 it covers 0 to 4 with a cap of 4. From level 6 it covers 0 to 5 with a cap of 6, and
        // from level 10 the same ids with a cap of 9.
        if (structureLevelAndRemainder[0] >= 10)
        {
            wishesToLook = 6;
            wishesMaxId = 9;
        }
        else if (structureLevelAndRemainder[0] >= 6)
        {
            wishesToLook = 6;
            wishesMaxId = 6;
        }
        else if (structureLevelAndRemainder[0] >= 3)
        {
            wishesToLook = 5;
            wishesMaxId = 4;
        }
        else
        {
            wishesToLook = 4;
            wishesMaxId = 3;
        }
        // A wish only enters the pool while its bought level is below the cap. At level 6, a wish
        // already bought six times is excluded.
        for (int i = 0; i < wishesToLook; i++)
        {
            if (townWishLevel[i] < wishesMaxId)
            {
                exceptionalWishes.Add(i);
            }
        }

        // Second pool, ids 50 upward. The exclusive upper bound is 54 below level 6, giving ids 50
        // to 53. It is 56 from level 6 and 59 from level 10, giving ids 50 to 58. The cap rises
        // from 3 to 4 to 5.
        if (structureLevelAndRemainder[0] >= 10)
        {
            wishesToLook = 59;
            wishesMaxId = 5;
        }
        else if (structureLevelAndRemainder[0] >= 6)
        {
            wishesToLook = 56;
            wishesMaxId = 4;
        }
        else if (structureLevelAndRemainder[0] >= 3)
        {
            wishesToLook = 54;
            wishesMaxId = 4;
        }
        else
        {
            wishesToLook = 54;
            wishesMaxId = 3;
        }
        for (int j = 50; j < wishesToLook; j++)
        {
            if (townWishLevel[j] < wishesMaxId)
            {
                excellentWishes.Add(j);
            }
        }

        // Third pool, ids 100 to 111. The cap is 1 below level 6, 2 from level 6 and 3 from level
        // 10.
        wishesToLook = 112;
        if (structureLevelAndRemainder[0] >= 10)
        {
            wishesMaxId = 3;
        }
        else if (structureLevelAndRemainder[0] >= 6)
        {
            wishesMaxId = 2;
        }
        else if (structureLevelAndRemainder[0] >= 3)
        {
            wishesMaxId = 1;
        }
        else
        {
            wishesMaxId = 1;
        }
        for (int k = 100; k < wishesToLook; k++)
        {
            // Wish k belongs to townsfolk k - 99, so ids 100 to 111 read townsfolkLevel[1] to
            // townsfolkLevel[12]. Only townsfolk whose level is above 2 qualify.
            if (townWishLevel[k] < wishesMaxId && townsfolkLevel[k - 99] > 2)
            {
                townsfolkWishes.Add(k);
            }
        }

        // One roll from 0 to 99 per slot decides which pool is tried first. Below 10 it tries
        // townsfolk, below 35 it tries the 50-range pool, and otherwise the 0-range pool. For
        // example, a roll of 20 skips townsfolk and takes from the 50-range pool if that pool is
        // not empty.
        for (int l = 0; l < 4; l++)
        {
            int randomNumber = UnityEngine.Random.Range(0, 100);
            int tmpWish = -1;
            
            // Each pick is removed from its list, so later slots cannot draw the same id.
            if (randomNumber < 10 && townsfolkWishes.Count > 0)
            {
                int tmpCount2 = UnityEngine.Random.Range(0, townsfolkWishes.Count);
                tmpWish = townsfolkWishes[tmpCount2];
                townsfolkWishes.RemoveAt(tmpCount2);
            }
            
            if (randomNumber < 35 && tmpWish == -1 && excellentWishes.Count > 0)
            {
                int tmpCount2 = UnityEngine.Random.Range(0, excellentWishes.Count);
                tmpWish = excellentWishes[tmpCount2];
                excellentWishes.RemoveAt(tmpCount2);
            }
            
            // Fallback chain. When the preferred pool is empty, the 0-range, 50-range and
            // townsfolk pools are tried in that order, so a slot stays filled while any pool has
            // entries.
            if (tmpWish == -1 && exceptionalWishes.Count > 0)
            {
                int tmpCount2 = UnityEngine.Random.Range(0, exceptionalWishes.Count);
                tmpWish = exceptionalWishes[tmpCount2];
                exceptionalWishes.RemoveAt(tmpCount2);
            }
            
            if (tmpWish == -1 && excellentWishes.Count > 0)
            {
                int tmpCount2 = UnityEngine.Random.Range(0, excellentWishes.Count);
                tmpWish = excellentWishes[tmpCount2];
                excellentWishes.RemoveAt(tmpCount2);
            }

            if (tmpWish == -1 && townsfolkWishes.Count > 0)
            {
                int tmpCount2 = UnityEngine.Random.Range(0, townsfolkWishes.Count);
                tmpWish = townsfolkWishes[tmpCount2];
                townsfolkWishes.RemoveAt(tmpCount2);
            }

            // If all three pools are exhausted, the slot gets -1 and RefreshTownWishes hides it.
            townWish[l] = tmpWish;
        }
    }

    /// <summary>
    /// Returns the display text for a wish id. Ids without a case return an empty string.
    /// </summary>
    private string GetTownWishName(int id)
    {
        string tmpName = string.Empty;
        // The default name is used when MenuScript.strangerName is null or empty. It only affects
        // the id 112 text.
        string tmpStrangerName = "Stranger";
        if (MenuScript.strangerName != null && MenuScript.strangerName != string.Empty)
        {
            tmpStrangerName = MenuScript.strangerName;
        }
        switch (id)
        {
            case 0:
                tmpName = "可种植水果树 +2！";
                break;
            case 1:
                tmpName = "可种植作物 +2！";
                break;
            case 2:
                tmpName = "鱼卵 +1！";
                break;
            case 3:
                tmpName = "虫卵 +1！";
                break;
            case 4:
                tmpName = "杂草要多卖5颗露珠！";
                break;
            case 5:
                tmpName = "可用的城镇装饰+5！";
                break;
            case 50:
                tmpName = "取 得 额 外 的 水 果 的 几 率 +10%。 ";
                break;
            case 51:
                tmpName = "收获额外的蔬菜的几率+10%。";
                break;
            case 52:
                tmpName = "捕获额外的鱼的几率+10%。";
                break;
            case 53:
                tmpName = "捕获额外的虫的几率+10%。";
                break;
            case 54:
                tmpName = "潜在的陨石掉落+1";
                break;
            case 55:
                tmpName = "从鸡的身上获得额外的物品的几率+10%。";
                break;
            case 56:
                tmpName = "从奶牛的身上获得额外的物品的几率+10%。";
                break;
            case 57:
                tmpName = "从猪的身上获得额外的物品的几率+10%。";
                break;
            case 58:
                tmpName = "从羊的身上获得额外的物品的几率+10%。";
                break;
            case 100:
                tmpName = "与薇洛闲逛时发现的露珠+5";
                break;
            case 101:
                tmpName = "与道顿闲逛时发现的露珠+5";
                break;
            case 102:
                tmpName = "与杜德利闲逛时发现的露珠+5";
                break;
            case 103:
                tmpName = "与劳拉闲逛时发现的露珠+5";
                break;
            case 104:
                tmpName = "与巴布西闲逛时发现的露珠+5";
                break;
            case 105:
                tmpName = "与艾许闲逛时发现的露珠+5";
                break;
            case 106:
                tmpName = "与莉莉丝闲逛时发现的露珠+5";
                break;
            case 107:
                tmpName = "与查娜闲逛时发现的露珠+5";
                break;
            case 108:
                tmpName = "与泰里克闲逛时发现的露珠+5";
                break;
            case 109:
                tmpName = "与梅尔闲逛时发现的露珠+5";
                break;
            case 110:
                tmpName = "与马克西米兰闲逛时发现的露珠+5";
                break;
            case 111:
                tmpName = "与伊利斯闲逛时发现的露珠+5";
                break;
            case 112:
                tmpName = "+5 Dewdrops found when hanging out with " + tmpStrangerName;
                break;
        }
        return tmpName;
    }

    /// <summary>
    /// Picks the sitting direction from the chair in front of the player. A negative x scale on the
    /// chair (a mirrored sprite) sits with direction 3, and any other scale with direction 1.
    /// Nothing happens when no object is adjacent in the facing direction.
    /// </summary>
    private void ChairResponse(int value)
    {
        if (adjacentObj[facingDir] != null)
        {
            if (adjacentObj[facingDir].transform.localScale.x < 0f)
            {
                SitOnChair(3);
            }
            else
            {
                SitOnChair(1);
            }
        }
    }

    /// <summary>
    /// Sets the sitting flag, remembers where the player stood so StopSitting can put them back,
    /// and nudges the player 0.1 units toward the facing direction. The new position is written to
    /// PlayerController.pos before the SitOnChair message goes to the player object.
    /// </summary>
    private void SitOnChair(int direction)
    {
        sitting = true;
        audio.PlayOneShot(sitSound, MenuScript.soundEffectsVolume);
        lastPositionBeforeSitting = playerTransform.position;
        Vector3 offset;
        if (facingDir == 0)
        {
            // In every branch z is derived from y at 0.001 per unit, so the z value follows the
            // vertical position. For example, y = 5 gives z = 0.005.
            offset = new Vector3(playerTransform.position.x, playerTransform.position.y - 0.1f, playerTransform.position.y * 0.001f);
        }
        else if (facingDir == 1)
        {
            offset = new Vector3(playerTransform.position.x - 0.1f, playerTransform.position.y, playerTransform.position.y * 0.001f);
        }
        else if (facingDir == 2)
        {
            offset = new Vector3(playerTransform.position.x, playerTransform.position.y + 0.1f, playerTransform.position.y * 0.001f);
        }
        else
        {
            offset = new Vector3(playerTransform.position.x + 0.1f, playerTransform.position.y, playerTransform.position.y * 0.001f);
        }
        PlayerController.pos = offset;
        playerTransform.SendMessage("SitOnChair", direction);
    }

    /// <summary>
    /// Switching the object off and on again restarts it, so the bonus text replays even when it is
    /// already showing.
    /// </summary>
    private void BonusItemText()
    {
        txtBonusObj.SetActive(false);
        txtBonusObj.SetActive(true);
    }

    /// <summary>
    /// Reverses SitOnChair: the stored position is restored before the StopSitting message, and
    /// interacting is released later by DelayedSetInteracting.
    /// </summary>
    private void StopSitting()
    {
        PlayerController.pos = lastPositionBeforeSitting;
        playerTransform.SendMessage("StopSitting");
        sitting = false;
        StartCoroutine(DelayedSetInteracting());
    }

    /// <summary>
    /// Crafting coroutine for the lumber mill. Index 0 and 1 select the first two inputs, and any
    /// other index selects the third. Every branch needs at least 2 of the input. It plays a short
    /// swing, grants the output (doubled on a bonus roll), subtracts 2 inputs and refreshes the
    /// menu. After a final pause it either starts another Interact or releases control.
    /// </summary>
    private IEnumerator Saw(int index)
    {
        // An index of 10 is treated as 0, so both values address the first entry.
        if (index == 10)
        {
            index -= 10;
        }
        bool can = false;
        int lootID = 0;
        if (index == 0)
        {
            if (inventory[40] >= 2)
            {
                lootID = 60;
                can = true;
            }
        }
        else if (index == 1)
        {
            if (inventory[41] >= 2)
            {
                lootID = 61;
                can = true;
            }
        }
        else if (inventory[42] >= 2)
        {
            lootID = 62;
            can = true;
        }
        if (can)
        {
            // The three layered animators are turned off so the manual frames set by
            // SetSpriteIndex are not overwritten. They are turned back on at the end of this
            // block.
            skinSpriteObj.GetComponent<Animator>().enabled = false;
            hairSpriteObj.GetComponent<Animator>().enabled = false;
            outfitSpriteObj.GetComponent<Animator>().enabled = false;
            SetSpriteIndex(5);
            yield return new WaitForSeconds(0.2f);
            // The bonus chance comes from a roll of 0 to 99, lowered by 5, 10 or 15 at upgrade
            // levels 3, 6 and 10 of structureUpgradeEXP[22]. The bonus applies when the result is
            // below 10, giving 10%, 15%, 20% or 25%. For example, at level 6 any raw roll from 0
            // to 19 gives the double output.
            int rand = UnityEngine.Random.Range(0, 100);
            int[] info = GetUpgradeLevelAndRemainder(structureUpgradeEXP[22]);
            if (info[0] >= 10)
            {
                rand -= 15;
            }
            else if (info[0] >= 6)
            {
                rand -= 10;
            }
            else if (info[0] >= 3)
            {
                rand -= 5;
            }
            if (rand < 10)
            {
                audio.PlayOneShot(bonusSound, MenuScript.soundEffectsVolume);
                BonusItemText();
                AddItem(lootID, 2);
            }
            else
            {
                AddItem(lootID, 1);
            }
            AddEXP(7, 2);
            sawIcon[index].GetComponent<Animation>().Play();
            SpawnItemSprite(lootID, adjacentObj[facingDir].transform.position);
            audio.PlayOneShot(sawSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(4);
            AddDayEXP(3);
            AddToPersonalGoals("Hobby_LumberMill", lootID);
            // The input index is the output id minus 20: output 60 uses up inventory[40]. The
            // inputs are subtracted after AddItem has granted the output.
            inventory[lootID - 20] -= 2;
            itemsCrafted++;
            // With fewer than 2 inputs left, InitLumberMill runs in full so the indoor saw sprites
            // are updated too. Otherwise only the quantity labels are redrawn.
            if (inventory[lootID - 20] < 2)
            {
                InitLumberMill();
            }
            else
            {
                RefreshSawMenu();
            }
            yield return new WaitForSeconds(0.2f);
            axeObj.SetActive(false);
            skinSpriteObj.GetComponent<Animator>().enabled = true;
            hairSpriteObj.GetComponent<Animator>().enabled = true;
            outfitSpriteObj.GetComponent<Animator>().enabled = true;
        }
        yield return new WaitForSeconds(0.15f);
        // After 0.15 s, holding Submit chains another craft, but only while dayEXP is below
        // maxDayEXP and scenic mode is off. interacting is cleared first so Interact is not
        // blocked.
        if ((UnityEngine.Input.GetButton("Submit") && dayEXP < maxDayEXP) && !inScenicMode)
        {
            interacting = false;
            Interact();
        }
        else if (!currentlyImmobilized)
        {
            interacting = false;
        }
    }

    /// <summary>
    /// Same flow as Saw for the smelter. The inputs are inventory 80 to 82 and the outputs 100 to
    /// 102. The bonus roll uses structureUpgradeEXP[27], and the quantity labels and menu are
    /// shared with the lumber mill.
    /// </summary>
    private IEnumerator Smelt(int index)
    {
        if (index == 10)
        {
            index -= 10;
        }
        bool can = false;
        int lootID = 0;
        if (index == 0)
        {
            if (inventory[80] >= 2)
            {
                lootID = 100;
                can = true;
            }
        }
        else if (index == 1)
        {
            if (inventory[81] >= 2)
            {
                lootID = 101;
                can = true;
            }
        }
        else if (inventory[82] >= 2)
        {
            lootID = 102;
            can = true;
        }
        if (can)
        {
            skinSpriteObj.GetComponent<Animator>().enabled = false;
            hairSpriteObj.GetComponent<Animator>().enabled = false;
            outfitSpriteObj.GetComponent<Animator>().enabled = false;
            SetSpriteIndex(5);
            yield return new WaitForSeconds(0.2f);
            int rand = UnityEngine.Random.Range(0, 100);
            int[] info = GetUpgradeLevelAndRemainder(structureUpgradeEXP[27]);
            if (info[0] >= 10)
            {
                rand -= 15;
            }
            else if (info[0] >= 6)
            {
                rand -= 10;
            }
            else if (info[0] >= 3)
            {
                rand -= 5;
            }
            if (rand < 10)
            {
                audio.PlayOneShot(bonusSound, MenuScript.soundEffectsVolume);
                BonusItemText();
                AddItem(lootID, 2);
            }
            else
            {
                AddItem(lootID, 1);
            }
            AddEXP(7, 2);
            sawIcon[index].GetComponent<Animation>().Play();
            SpawnItemSprite(lootID, adjacentObj[facingDir].transform.position);
            audio.PlayOneShot(smeltSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(4);
            AddDayEXP(3);
            AddToPersonalGoals("Hobby_Smelter", lootID);
            inventory[lootID - 20] -= 2;
            itemsCrafted++;
            if (inventory[lootID - 20] < 2)
            {
                InitSmelter();
            }
            else
            {
                RefreshSmelter();
            }
            yield return new WaitForSeconds(0.2f);
            axeObj.SetActive(false);
            skinSpriteObj.GetComponent<Animator>().enabled = true;
            hairSpriteObj.GetComponent<Animator>().enabled = true;
            outfitSpriteObj.GetComponent<Animator>().enabled = true;
        }
        yield return new WaitForSeconds(0.15f);
        // Unlike Saw, this chaining check does not look at inScenicMode.
        if (UnityEngine.Input.GetButton("Submit") && dayEXP < maxDayEXP)
        {
            interacting = false;
            Interact();
        }
        else if (!currentlyImmobilized)
        {
            interacting = false;
        }
    }

    /// <summary>
    /// Forge crafting has four recipes: inputs 43, 44, 83 and 84 give outputs 63, 64, 103 and 104.
    /// It has no bonus roll, always yields one item and grants 4 EXP instead of 2. Index 0, 1 and 2
    /// pick the first three recipes, and any other index picks the fourth.
    /// </summary>
    private IEnumerator Forge(int index)
    {
        if (index == 10)
        {
            index -= 10;
        }
        bool can = false;
        int lootID = 0;
        if (index == 0)
        {
            if (inventory[43] >= 2)
            {
                lootID = 63;
                can = true;
            }
        }
        else if (index == 1)
        {
            if (inventory[44] >= 2)
            {
                lootID = 64;
                can = true;
            }
        }
        else if (index == 2)
        {
            if (inventory[83] >= 2)
            {
                lootID = 103;
                can = true;
            }
        }
        else if (inventory[84] >= 2)
        {
            lootID = 104;
            can = true;
        }
        if (can)
        {
            skinSpriteObj.GetComponent<Animator>().enabled = false;
            hairSpriteObj.GetComponent<Animator>().enabled = false;
            outfitSpriteObj.GetComponent<Animator>().enabled = false;
            SetSpriteIndex(5);
            yield return new WaitForSeconds(0.2f);
            AddItem(lootID, 1);
            AddEXP(7, 4);
            forgeIcon[index].GetComponent<Animation>().Play();
            SpawnItemSprite(lootID, adjacentObj[facingDir].transform.position);
            audio.PlayOneShot(forgeSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(4);
            AddDayEXP(3);
            // The input is found again as lootID - 20, so output 103 takes 2 from inventory[83].
            inventory[lootID - 20] -= 2;
            itemsCrafted++;
            if (inventory[lootID - 20] < 2)
            {
                InitForge();
            }
            else
            {
                RefreshForge();
            }
            yield return new WaitForSeconds(0.2f);
            axeObj.SetActive(false);
            skinSpriteObj.GetComponent<Animator>().enabled = true;
            hairSpriteObj.GetComponent<Animator>().enabled = true;
            outfitSpriteObj.GetComponent<Animator>().enabled = true;
        }
        yield return new WaitForSeconds(0.15f);
        if (UnityEngine.Input.GetButton("Submit") && dayEXP < maxDayEXP)
        {
            interacting = false;
            Interact();
        }
        else if (!currentlyImmobilized)
        {
            interacting = false;
        }
    }

    /// <summary>
    /// Writes the three lumber mill input counts (inventory 40 to 42) into the shared txtSawQ
    /// labels.
    /// </summary>
    private void RefreshSawMenu()
    {
        for (int i = 0; i < 3; i++)
        {
            txtSawQ[i].text = string.Empty + inventory[40 + i];
        }
    }

    /// <summary>
    /// Tells the indoor mill object, if one exists, the current input counts so it can update its
    /// sprites, then fills the labels and opens the shared menu.
    /// </summary>
    private void InitLumberMill()
    {
        if (lumberMillIndoorObj != null)
        {
            lumberMillIndoorObj.SendMessage("RefreshSawSprites", new int[3] { inventory[40], inventory[41], inventory[42] });
        }
        RefreshSawMenu();
        menuSaw.SetActive(true);
    }

    /// <summary>
    /// Uses the same txtSawQ labels as the lumber mill, filled from inventory 80 to 82. Whichever
    /// station was opened last decides what the labels show.
    /// </summary>
    private void RefreshSmelter()
    {
        for (int i = 0; i < 3; i++)
        {
            txtSawQ[i].text = string.Empty + inventory[80 + i];
        }
    }

    /// <summary>
    /// Sends the smelter counts in the same RefreshSawSprites message format the lumber mill uses,
    /// then opens the same menuSaw panel.
    /// </summary>
    private void InitSmelter()
    {
        if (smelterIndoorObj != null)
        {
            smelterIndoorObj.SendMessage("RefreshSawSprites", new int[3] { inventory[80], inventory[81], inventory[82] });
        }
        RefreshSmelter();
        menuSaw.SetActive(true);
    }

    /// <summary>
    /// Label order matches the forge index order used by Forge: 43, 44, 83 and 84.
    /// </summary>
    private void RefreshForge()
    {
        txtForgeQ[0].text = string.Empty + inventory[43];
        txtForgeQ[1].text = string.Empty + inventory[44];
        txtForgeQ[2].text = string.Empty + inventory[83];
        txtForgeQ[3].text = string.Empty + inventory[84];
    }

    /// <summary>
    /// Shows a forge entry only when its input count is above 1, meaning at least the 2 a craft
    /// needs. It then fills the counts and opens the menu.
    /// </summary>
    private void InitForge()
    {
        if (inventory[43] > 1)
        {
            forgeObj[0].SetActive(true);
        }
        else
        {
            forgeObj[0].SetActive(false);
        }
        if (inventory[44] > 1)
        {
            forgeObj[1].SetActive(true);
        }
        else
        {
            forgeObj[1].SetActive(false);
        }
        if (inventory[83] > 1)
        {
            forgeObj[2].SetActive(true);
        }
        else
        {
            forgeObj[2].SetActive(false);
        }
        if (inventory[84] > 1)
        {
            forgeObj[3].SetActive(true);
        }
        else
        {
            forgeObj[3].SetActive(false);
        }
        RefreshForge();
        menuForge.SetActive(true);
    }

    /// <summary>
    /// The 0.2 s wait lets the input that ended the action pass before interaction is allowed
    /// again.
    /// </summary>
    private IEnumerator DelayedSetInteracting()
    {
        yield return new WaitForSeconds(0.2f);
        // While the unlock menu is open, interacting and menuOpen stay set, so that menu keeps
        // control.
        if (!menuUnlock.activeSelf)
        {
            interacting = false;
            menuOpen = false;
            AdjacentElevationCheck();
        }
    }

    /// <summary>
    /// Adds the eight fixed bubble pot recipes with ids 32 to 39. They must be added after the 32
    /// generated ones so their list position matches their id.
    /// </summary>
    private void AddUniqueBubblePotRecipes()
    {
        bubblePotRecipe.Add(new Recipe(32, new int[2] { 126, 240 }));
        bubblePotRecipe.Add(new Recipe(33, new int[2] { 126, 245 }));
        bubblePotRecipe.Add(new Recipe(34, new int[2] { 127, 251 }));
        bubblePotRecipe.Add(new Recipe(35, new int[2] { 127, 254 }));
        bubblePotRecipe.Add(new Recipe(36, new int[2] { 128, 244 }));
        bubblePotRecipe.Add(new Recipe(37, new int[2] { 128, 241 }));
        bubblePotRecipe.Add(new Recipe(38, new int[2] { 129, 249 }));
        bubblePotRecipe.Add(new Recipe(39, new int[2] { 129, 252 }));
    }

    private void AddUniqueSizzlePanRecipes()
    {
        sizzlePanRecipe.Add(new Recipe(32, new int[2] { 176, 241 }));
        sizzlePanRecipe.Add(new Recipe(33, new int[2] { 176, 249 }));
        sizzlePanRecipe.Add(new Recipe(34, new int[2] { 177, 252 }));
        sizzlePanRecipe.Add(new Recipe(35, new int[2] { 177, 255 }));
        sizzlePanRecipe.Add(new Recipe(36, new int[2] { 178, 246 }));
        sizzlePanRecipe.Add(new Recipe(37, new int[2] { 178, 243 }));
        sizzlePanRecipe.Add(new Recipe(38, new int[2] { 179, 250 }));
        sizzlePanRecipe.Add(new Recipe(39, new int[2] { 179, 253 }));
    }

    private void AddUniqueChopBoardRecipes()
    {
        chopBoardRecipe.Add(new Recipe(32, new int[2] { 146, 243 }));
        chopBoardRecipe.Add(new Recipe(33, new int[2] { 146, 250 }));
        chopBoardRecipe.Add(new Recipe(34, new int[2] { 147, 253 }));
        chopBoardRecipe.Add(new Recipe(35, new int[2] { 147, 241 }));
        chopBoardRecipe.Add(new Recipe(36, new int[2] { 148, 256 }));
        chopBoardRecipe.Add(new Recipe(37, new int[2] { 148, 240 }));
        chopBoardRecipe.Add(new Recipe(38, new int[2] { 149, 245 }));
        chopBoardRecipe.Add(new Recipe(39, new int[2] { 149, 251 }));
    }

    /// <summary>
    /// Builds all three recipe lists. Each gets 32 generated recipes with ids 0 to 31 (8 rounds of
    /// 4) and then 8 unique ones with ids 32 to 39, 40 in total. CookBubblePot indexes positions 0
    /// to 39 directly, so the lists must start empty for position to equal id.
    /// </summary>
    private void PopulateValidRecipes()
    {
        int i = 120;
        int j = 140;
        int k = 160;
        int l = 0;
        // Each round adds four pairs: (i, i), (i, j), (i, j + 1) and (i + 1, k). i rises every
        // round, j after even rounds and k by 2 after odd rounds. Round 0 gives (120,120),
        // (120,140), (120,141) and (121,160). Round 1 then gives (121,121), (121,141), (121,142)
        // and (122,160), and k becomes 162.
        for (int m = 0; m < 8; m++)
        {
            bubblePotRecipe.Add(new Recipe(l, new int[2] { i, i }));
            l++;
            bubblePotRecipe.Add(new Recipe(l, new int[2] { i, j }));
            l++;
            bubblePotRecipe.Add(new Recipe(l, new int[2] { i, j + 1 }));
            l++;
            bubblePotRecipe.Add(new Recipe(l, new int[2] { i + 1, k }));
            l++;
            i++;
            if ((m % 2) == 0)
            {
                j++;
            }
            if ((m % 2) != 0)
            {
                k += 2;
            }
        }
        AddUniqueBubblePotRecipes();
        i = 160;
        j = 140;
        k = 120;
        l = 0;
        // Same generator with the ranges rotated: the sizzle pan starts i at 160 and draws its
        // partners from 140 and 120.
        for (int n = 0; n < 8; n++)
        {
            sizzlePanRecipe.Add(new Recipe(l, new int[2] { i, i }));
            l++;
            sizzlePanRecipe.Add(new Recipe(l, new int[2] { i, j }));
            l++;
            sizzlePanRecipe.Add(new Recipe(l, new int[2] { i, j + 1 }));
            l++;
            sizzlePanRecipe.Add(new Recipe(l, new int[2] { i + 1, k }));
            l++;
            i++;
            if ((n % 2) == 0)
            {
                j++;
            }
            if ((n % 2) != 0)
            {
                k += 2;
            }
        }
        AddUniqueSizzlePanRecipes();
        i = 140;
        j = 120;
        k = 160;
        l = 0;
        // Chop board variant: i starts at 140, j at 120 and k at 160.
        for (int o = 0; o < 8; o++)
        {
            chopBoardRecipe.Add(new Recipe(l, new int[2] { i, i }));
            l++;
            chopBoardRecipe.Add(new Recipe(l, new int[2] { i, j }));
            l++;
            chopBoardRecipe.Add(new Recipe(l, new int[2] { i, j + 1 }));
            l++;
            chopBoardRecipe.Add(new Recipe(l, new int[2] { i + 1, k }));
            l++;
            i++;
            if ((o % 2) == 0)
            {
                j++;
            }
            if ((o % 2) != 0)
            {
                k += 2;
            }
        }
        AddUniqueChopBoardRecipes();
    }

    /// <summary>
    /// True when at least one of the nine active ingredient slots holds the id.
    /// </summary>
    private bool ActiveIngredientExists(int id)
    {
        bool found = false;
        for (int i = 0; i < 9; i++)
        {
            if (activeIngredients[i] == id)
            {
                found = true;
                break;
            }
        }
        return found;
    }

    /// <summary>
    /// Counts matches across all nine slots and returns true only for two or more. This covers
    /// recipes that need the same ingredient twice.
    /// </summary>
    private bool ActiveIngredientExists2(int id)
    {
        bool found = false;
        int count = 0;
        for (int i = 0; i < 9; i++)
        {
            if (activeIngredients[i] == id)
            {
                count++;
            }
        }
        if (count >= 2)
        {
            found = true;
        }
        return found;
    }

    private void FoodPantry()
    {
        audio.PlayOneShot(pantrySound, MenuScript.soundEffectsVolume);
        menuPantryStock.SetActive(true);
        RefreshPantry();
    }

    /// <summary>
    /// Redraws all 18 pantry slots. A value of 999 plays the dewdrop animation, -1 shows an empty
    /// slot, and any other value is a recipe id whose sprite is shown.
    /// </summary>
    private void RefreshPantry()
    {
        for (int i = 0; i < 18; i++)
        {
            if (pantryItem[i] == 999)
            {
                pantryItemImage[i].GetComponent<Animator>().enabled = true;
                pantryItemImage[i].GetComponent<Animator>().Play("recipeDewdrop");
                if (isMasterpiece[i])
                {
                    masterpieceObj[i].SetActive(true);
                }
                else
                {
                    masterpieceObj[i].SetActive(false);
                }
            }
            else if (pantryItem[i] != -1)
            {
                // The animator is switched off so the assigned recipe sprite is not replaced by an
                // animation.
                pantryItemImage[i].GetComponent<Animator>().enabled = false;
                pantryItemImage[i].sprite = recipeSprite[pantryItem[i]];
                if (isMasterpiece[i])
                {
                    masterpieceObj[i].SetActive(true);
                }
                else
                {
                    masterpieceObj[i].SetActive(false);
                }
            }
            else
            {
                pantryItemImage[i].GetComponent<Animator>().enabled = true;
                pantryItemImage[i].GetComponent<Animator>().Play("Empty");
                pantryItemImage[i].sprite = trans;
                masterpieceObj[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Fills the first empty slot. When the pantry is full the item is dropped without notice, so
    /// callers check OpenSpaceInPantry first.
    /// </summary>
    private void AddItemToPantry(int id, bool masterpiece)
    {
        for (int i = 0; i < 18; i++)
        {
            if (pantryItem[i] == -1)
            {
                pantryItem[i] = id;
                isMasterpiece[i] = masterpiece;
                break;
            }
        }
    }

    /// <summary>
    /// Starts at a random slot and walks forward, wrapping from 17 to 0, until it finds an occupied
    /// slot to clear. An empty pantry is left unchanged after 18 steps.
    /// </summary>
    private void RemoveRandomPantryItem()
    {
        int index = UnityEngine.Random.Range(0, 18);
        for (int i = 0; i < 18; i++)
        {
            if (pantryItem[index] != -1)
            {
                pantryItem[index] = -1;
                break;
            }
            index++;
            if (index == 18)
            {
                index = 0;
            }
        }
    }

    /// <summary>
    /// Uses notification slot 3. Any earlier hide coroutine is stopped first so an old timer cannot
    /// hide this newer notification early.
    /// </summary>
    private void ShowPickupRecipe(int i)
    {
        if (disableAddItemCoroutine[3] != null)
        {
            StopCoroutine(disableAddItemCoroutine[3]);
        }
        // The enumerator is stored before it is started, so the next call can find and stop it.
        disableAddItemCoroutine[3] = DisablePickupObj(3);
        pickupNotificationAnim[3].Play("pickupShake");
        txtPickupNotification[3].text = GetRecipeName(i);
        pickupNotificationSprite[3].sprite = recipeSprite[i];
        StartCoroutine(disableAddItemCoroutine[3]);
        pickupNotificationObj[3].SetActive(true);
    }

    private bool OpenSpaceInPantry()
    {
        for (int i = 0; i < 18; i++)
        {
            if (pantryItem[i] == -1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Turning the panel off and on again restarts it, so the banner replays even if it is already
    /// visible.
    /// </summary>
    private void NewRecipeUnlocked()
    {
        txtNewRecipeUnlocked.text = "解 锁 新 的 配 方 ！ ";
        audio.PlayOneShot(levelupSound, MenuScript.soundEffectsVolume);
        panelNewRecipeUnlocked.SetActive(false);
        panelNewRecipeUnlocked.SetActive(true);
    }

    private void Masterpiece()
    {
        txtNewRecipeUnlocked.text = "Masterpiece!";
        audio.PlayOneShot(levelupSound, MenuScript.soundEffectsVolume);
        panelNewRecipeUnlocked.SetActive(false);
        panelNewRecipeUnlocked.SetActive(true);
    }

    /// <summary>
    /// Cooks with the bubble pot. A new recipe that matches the active ingredients is chosen ahead
    /// of known ones. The result goes into the pantry, its ingredients are used up and stats are
    /// raised. Fewer than two ingredients, no matching recipe or a full pantry each end in an error
    /// message.
    /// </summary>
    private void CookBubblePot()
    {
        int recipeIndex = -1;
        bool isNewRecipe = false;
        System.Collections.Generic.List<int> knownRecipes = new System.Collections.Generic.List<int>();
        if (GetTotalActiveIngredients() > 1)
        {
            // The scan runs from id 39 down, so the unique recipes 32 to 39 are tested before
            // generated ones. The first matching recipe that is still locked (0) is taken at once.
            for (int r = 39; r >= 0; r--)
            {
                bool hasIngredients = true;
                // A recipe with two equal ingredients needs two copies in the active slots.
                // Otherwise each ingredient only needs to be present once.
                if (bubblePotRecipe[r].ingredientId[0] == bubblePotRecipe[r].ingredientId[1])
                {
                    if (!ActiveIngredientExists2(bubblePotRecipe[r].ingredientId[0]))
                    {
                        hasIngredients = false;
                    }
                }
                else
                {
                    for (int i = 0; i < 2; i++)
                    {
                        if (!ActiveIngredientExists(bubblePotRecipe[r].ingredientId[i]))
                        {
                            hasIngredients = false;
                        }
                    }
                }
                if (hasIngredients)
                {
                    if (bubblePotRecipeUnlocked[r] == 0)
                    {
                        recipeIndex = r;
                        isNewRecipe = true;
                        break;
                    }
                    knownRecipes.Add(r);
                }
            }
            // With no new recipe, the last known match added is used. Because the scan runs
            // downward, that is the lowest matching id.
            if (!isNewRecipe)
            {
                int tmpCount = knownRecipes.Count - 1;
                while (tmpCount >= 0)
                {
                    recipeIndex = knownRecipes[tmpCount];
                    break;
                }
            }
            if (recipeIndex != -1)
            {
                if (OpenSpaceInPantry())
                {
                    bool masterpiece = false;
                    // Masterpiece roll: 0 to 99, plus 5 when the level from
                    // structureUpgradeEXP[20] is 10 or more, with 99 or higher needed. That gives
                    // 1%, or 6% at level 10. For example, a raw 94 with the bonus becomes 99 and
                    // succeeds.
                    int roll = UnityEngine.Random.Range(0, 100);
                    int[] structureLevelAndRemainder = GetUpgradeLevelAndRemainder(structureUpgradeEXP[20]);
                    if (structureLevelAndRemainder[0] >= 10)
                    {
                        roll += 5;
                    }
                    if (roll >= 99)
                    {
                        masterpiece = true;
                    }
                    AddDayEXP(3);
                    AddToPersonalGoals("Hobby_Perform", 6);
                    if (masterpiece)
                    {
                        AddEXP(6, 30);
                        recipeMasterpiecesCooked[recipeIndex]++;
                    }
                    else
                    {
                        AddEXP(6, 10);
                    }
                    // UnlockNewRecipe runs while the recipe is still marked locked, and the
                    // unlocked flag is only set a few lines below.
                    if (isNewRecipe)
                    {
                        UnlockNewRecipe(recipeIndex);
                    }
                    AddItemToPantry(recipeIndex, masterpiece);
                    ShowPickupRecipe(recipeIndex);
                    recipeTimesCooked[recipeIndex]++;
                    bubblePotRecipeUnlocked[recipeIndex] = 1;
                    // One of each ingredient id is removed, so a recipe with two equal ingredients
                    // removes two copies through two calls.
                    RemoveSpecificIngredient(bubblePotRecipe[recipeIndex].ingredientId[0]);
                    RemoveSpecificIngredient(bubblePotRecipe[recipeIndex].ingredientId[1]);
                    RefreshActiveIngredients();
                }
                else
                {
                    ErrorMessage("The pantry is full!");
                }
            }
            else
            {
                ErrorMessage("我不能用这些材料制作出食谱！我该试试其他组合……");
            }
        }
        else
        {
            ErrorMessage("我没有足够的烹饪材料！");
        }
    }
}
