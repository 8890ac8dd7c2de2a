/*
 * Runs the donation panel and the recipe book, plus a few settings and helper routines. The
 * donation path first settles curDonatingStructure from the indoor house or the current location,
 * or, in town, from a raycast under the player. It then turns that structure's upgrade EXP into a
 * level and step with GetUpgradeLevelAndRemainder, lets SetNextDonation write the next cost into
 * curDonationID and curDonationQ, and fills the panel from those shared fields. The recipe book is
 * driven by curRecipePage, which RecipeMenu resets and which RefreshRecipeMenu, HoverRecipeButton
 * and InstantlyCookRecipe read to pick a station and shift a page slot (0–39) into the 120-entry
 * global recipe numbering. Cooking checks ingredients and then pantry space before it changes
 * counters, EXP, the pantry or inventory.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Fills and opens the donation panel. curDonatingStructure is settled first because every
    /// later lookup is indexed by it: upgrade EXP, the name and icon, the reward text and the
    /// done-today flag. SetNextDonation must run before the button labels are built, since those
    /// labels read the curDonationID and curDonationQ it writes.
    /// </summary>
    private void DonationMenu()
    {
        // The flag is raised on every call, whether or not the donate button ends up shown further
        // down.
        doneDonating = true;
        if (isIndoor)
        {
            // Indoors, the house being visited is the donation target, so house numbers and
            // structure IDs index the same arrays.
            curDonatingStructure = curHouse;
        }
        else
        {
            // A location name that matches none of these four branches keeps whatever
            // curDonatingStructure already held, so the panel then shows the last structure
            // chosen.
            if (curLocation == "Town")
            {
                // The probe point sits 0.05 units below the player's transform position, with x
                // unchanged.
                Vector2 origin = new Vector2(playerTransform.position.x, playerTransform.position.y - 0.05f);
                // A zero-length ray only reports a collider overlapping the point just below the
                // player. The last argument is a layer mask limiting which colliders count. If no
                // "Air Balloon Platform" is hit, curDonatingStructure is not changed here.
                RaycastHit2D hit = Physics2D.Raycast(origin, Vector2.zero, 0f, 33554432);
                // A RaycastHit2D converts to true only when a collider was hit, so hit.collider is
                // read only on a hit.
                if (hit)
                {
                    // The match is on the GameObject's name, so renaming the platform object in
                    // the scene stops this branch from setting the structure.
                    string name = hit.collider.transform.gameObject.name;
                    if (name == "Air Balloon Platform")
                    {
                        // 28 is the same ID whose case in GetNextDonationUpgradeText lists the
                        // platform's milestone rewards.
                        curDonatingStructure = 28;
                    }
                }
            }
            else if (curLocation == "Forest Entrance")
            {
                // The location IDs sit above the building range, so the name and icon code below
                // can tell locations from buildings with one >= 50 test.
                curDonatingStructure = 50;
            }
            else if (curLocation == "Cavern Entrance")
            {
                curDonatingStructure = 51;
            }
            else if (curLocation == "Deluca")
            {
                curDonatingStructure = 52;
            }
        }

        // upgradeInfo[1] is the number of donation steps already done toward the next level (0–2),
        // each shown as a third of the bar.
        int[] upgradeInfo = GetUpgradeLevelAndRemainder(structureUpgradeEXP[curDonatingStructure]);
        // The level is copied into a local so it can be raised for display without changing the
        // array that SetNextDonation receives.
        int level = upgradeInfo[0];
        // Level 0 is displayed as level 1, so a fresh structure shows one star and "等级1".
        // SetNextDonation still receives the raw upgradeInfo.
        if (level == 0)
        {
            level = 1;
        }

        int remainder = upgradeInfo[1];
        // Debug output to the Unity console each time the panel opens.
        print("curDonatingStructure: " + curDonatingStructure);
        // IDs 50–52 are outdoor locations with their own names and icons, indexed from 0 (50 →
        // locationBuildIconSprite[0]). Lower IDs are buildings whose build item is 140 + ID; for
        // example, structure 28 uses item 168 for both name and icon.
        if (curDonatingStructure >= 50)
        {
            if (curDonatingStructure == 50)
            {
                txtDonateName.text = "Endless Forest";
            }
            else if (curDonatingStructure == 51)
            {
                txtDonateName.text = "Dust Cavern";
            }
            else if (curDonatingStructure == 52)
            {
                txtDonateName.text = "Port City Deluca";
            }

            // locationBuildIconSprite needs at least three entries, one for each location ID from
            // 50 to 52.
            donateImage.sprite = locationBuildIconSprite[curDonatingStructure - 50];
        }
        else
        {
            // GetBuildItemName and buildIconSprite share the 140 + ID index, so buildIconSprite
            // must reach 140 plus the highest building ID that can be donated to.
            txtDonateName.text = GetBuildItemName(140 + curDonatingStructure);
            donateImage.sprite = buildIconSprite[140 + curDonatingStructure];
        }

        // SetNativeSize resizes the image to the pixel size of the sprite just assigned, because
        // building and location icons need not share a size.
        donateImage.SetNativeSize();
        // Starting at zero means any remainder other than 1 or 2, including 0, leaves the bar
        // empty.
        float barFill = 0f;
        // Remainder 0 leaves the bar empty, and 1 and 2 fill it to 0.33 and 0.66. No case fills it
        // completely, since the third step raises the level instead.
        switch (remainder)
        {
            case 1:
                barFill = 0.33f;
                break;
            case 2:
                barFill = 0.66f;
                break;
        }

        // 10 is the top level. The bar is forced full here, and the donate button is hidden
        // further down.
        if (level == 10)
        {
            txtDonateLevel.text = "Level MAX";
            // Progress is shown by scaling the bar's RectTransform on x, with y held at 1. At the
            // top level the x scale is 1.
            donateBar.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
            txtEmptyDonate.text = "建筑100%完成";
        }
        else
        {
            txtDonateLevel.text = "等级" + level;
            // For example, a remainder of 2 scales the bar to 0.66 of its width, and a remainder
            // of 0 collapses it to zero width.
            donateBar.GetComponent<RectTransform>().localScale = new Vector2(barFill, 1f);
            txtEmptyDonate.text = "正 在 建 设 中 … … ";
        }

        // This call must come before the button labels below, which read curDonationID and
        // curDonationQ straight from what it sets.
        SetNextDonation(upgradeInfo);
        // 999 is the dew marker written by SetNextDonation. Any other value is an item ID that
        // indexes inventory and GetItemName.
        if (curDonationID == 999)
        {
            // The label carries the dew amount alone. For example, next level 3 at step 0 sets
            // curDonationQ to 150, so the button reads the dew text followed by 150.
            txtDonateButton.text = "捐赠露珠" + curDonationQ;
            txtDonateStock.text = string.Empty;
            // A dew cost shows no stock count, and only the button turns red when the cost exceeds
            // actualDew.
            if (curDonationQ > actualDew)
            {
                txtDonateButton.color = colorRedText;
            }
            else
            {
                txtDonateButton.color = colorNormalText;
            }
        }
        else
        {
            txtDonateButton.text = "捐赠" + GetItemName(curDonationID) + " x" + curDonationQ;
            // With a cost of 10 and 7 held, the button ends in " x10", the stock label reads "/7",
            // and both turn red in the check below.
            txtDonateStock.text = "/" + inventory[curDonationID];
            // The button stays visible when stock is short; red text on both labels shows what is
            // missing.
            if (curDonationQ > inventory[curDonationID])
            {
                txtDonateButton.color = colorRedText;
                txtDonateStock.color = colorRedText;
            }
            else
            {
                txtDonateButton.color = colorNormalText;
                txtDonateStock.color = colorNormalText;
            }
        }

        // One full star per level, so starImage needs 10 entries. Level 3 lights stars 0–2.
        for (int i = 0; i < 10; i++)
        {
            // After the display adjustment the level is at least 1, so star 0 is always full.
            // Level 10 fills all ten.
            if (level > i)
            {
                starImage[i].sprite = fullStar;
            }
            else
            {
                starImage[i].sprite = emptyStar;
            }
        }

        // This gets the display level, not the raw one, so a level-0 structure and a level-1
        // structure both get the 3-star reward text.
        txtDonateNext.text = GetNextDonationUpgradeText(curDonatingStructure, level);
        // The panel is made active before the button's visibility and focus are set below.
        menuDonate.SetActive(true);
        // Debug output of the structure ID and the length of the done-today array.
        print("curDonatingStructure: " + curDonatingStructure + "   alreadyDonatedToday.length: " + alreadyDonatedToday.Length);
        // The donate button shows only if this structure has had no donation today and is below
        // level 10; otherwise focus is cleared. alreadyDonatedToday is indexed by structure ID, so
        // it needs at least 53 entries to cover the location IDs.
        if (!alreadyDonatedToday[curDonatingStructure] && level != 10)
        {
            // The button is activated before SetButton receives it, so it is visible when it takes
            // focus.
            bDonate.SetActive(true);
            SetButton(bDonate);
        }
        else
        {
            bDonate.SetActive(false);
            SetButton(null);
        }
    }
    /// <summary>
    /// Describes the reward at the next milestone (3, 6 or 10 stars) above the given level. At
    /// level 10, or for any structure ID without a case, the max-star text is returned.
    /// </summary>
    private string GetNextDonationUpgradeText(int houseNum, int level)
    {
        string result = "最大星级\n升级完成。";
        // Only buildings 20, 21, 22, 23, 25, 27, 28, 29 and 31 and locations 50 to 52 have cases.
        // Any other ID, such as 24 or 30, falls through to the default text.
        switch (houseNum)
        {
            case 20:
                // The tests run from the lowest milestone up, so the first threshold above the
                // level wins. Level 4 fails < 3, passes < 6 and gets the 6-star text, and level 9
                // reaches the 10-star text.
                if (level < 3)
                {
                    result = "3星\n解锁嘶嘶锅。";
                }
                else if (level < 6)
                {
                    result = "6星\n解锁砧板。";
                }
                else if (level < 10)
                {
                    // Structure 20 is the one InstantlyCookRecipe reads for its masterpiece bonus,
                    // which applies once this building's level reaches 10.
                    result = "10星\n增加烹饪出杰作品质菜肴的几率5%。";
                }

                break;
            case 21:
                if (level < 3)
                {
                    result = "3星\n解锁西厢。";
                }
                else if (level < 6)
                {
                    result = "6星\n解锁被动露珠捐赠箱。";
                }
                else if (level < 10)
                {
                    result = "10星\n增加被动露珠捐赠。";
                }

                break;
            case 22:
                if (level < 3)
                {
                    result = "3星\n制作时有15%几率获得额外一块木板。";
                }
                else if (level < 6)
                {
                    result = "6星\n制作时有20%几率获得额外一块木板。";
                }
                else if (level < 10)
                {
                    result = "10星\n制作时有25%几率获得额外一块木板。";
                }

                break;
            case 23:
                if (level < 3)
                {
                    result = "3星\n解锁新的小镇愿望。";
                }
                else if (level < 6)
                {
                    result = "6星\n解锁新的小镇愿望。";
                }
                else if (level < 10)
                {
                    result = "10星\n解锁新的小镇愿望。";
                }

                break;
            case 25:
                if (level < 3)
                {
                    result = "3星\n解锁更多的家具和物品。";
                }
                else if (level < 6)
                {
                    result = "6星\n解锁更多的家具和物品。";
                }
                else if (level < 10)
                {
                    result = "10星\n解锁更多的家具和物品。";
                }

                break;
            case 27:
                if (level < 3)
                {
                    result = "3星\n制作时有15%几率获得额外一块砖块。";
                }
                else if (level < 6)
                {
                    result = "6星\n制作时有20%几率获得额外一块砖块。";
                }
                else if (level < 10)
                {
                    result = "10星\n制作时有25%几率获得额外一块砖块。";
                }

                break;
            // The case for the ID that DonationMenu assigns when its raycast hits the Air Balloon
            // Platform.
            case 28:
                if (level < 3)
                {
                    result = "3星\n解锁港口城市德卢卡。";
                }
                else if (level < 6)
                {
                    result = "6星\n解锁大图书馆。";
                }
                else if (level < 10)
                {
                    result = "10星\n解锁大师铁匠铺。";
                }

                break;
            case 29:
                if (level < 3)
                {
                    result = "3星\n增加甜甜圈和咖啡赋予的被动奖励。";
                }
                else if (level < 6)
                {
                    result = "6星\n增加甜甜圈和咖啡赋予的被动奖励。";
                }
                else if (level < 10)
                {
                    result = "10星\n增加被动奖励的持续时间。";
                }

                break;
            case 31:
                if (level < 3)
                {
                    result = "3星\n增加额外的装饰！";
                }
                else if (level < 6)
                {
                    result = "6星\n增加更多的装饰！";
                }
                else if (level < 10)
                {
                    result = "10星\n增加超多的装饰！";
                }

                break;
            // Cases 50, 51 and 52 are the IDs DonationMenu assigns outdoors for Forest Entrance,
            // Cavern Entrance and Deluca.
            case 50:
                if (level < 3)
                {
                    result = "3星\n增加找到果树的几率。";
                }
                else if (level < 6)
                {
                    result = "6星\n增加找到魔法树的几率。";
                }
                else if (level < 10)
                {
                    result = "10星\n增加找到黄金树的几率。";
                }

                break;
            case 51:
                if (level < 3)
                {
                    result = "3星\n开采魔尘塔时获得双倍的魔尘。";
                }
                else if (level < 6)
                {
                    result = "6星\n增加找到魔石的几率。";
                }
                else if (level < 10)
                {
                    result = "10星\n增加找到山铜的几率。";
                }

                break;
            case 52:
                if (level < 3)
                {
                    result = "3星\n解锁宠物急救。";
                }
                else if (level < 6)
                {
                    result = "6星\n解锁卡牌店。";
                }
                else if (level < 10)
                {
                    result = "10星\n解锁拍卖行。";
                }

                break;
        }

        return result;
    }
    /// <summary>
    /// Writes the cost of the next donation step into the shared fields curDonationID and
    /// curDonationQ, then sets the cost icon to match. DonationMenu reads both fields right after
    /// this call returns.
    /// </summary>
    private void SetNextDonation(int[] info)
    {
        // info is [level, step] from GetUpgradeLevelAndRemainder, and the cost is for the next
        // step toward level + 1. There are three steps per level: step 0 costs dew, step 1 an item
        // from the 60 series, and step 2 an item from the 100 series.
        int nextLevel = info[0] + 1;
        int step = info[1];
        // Dew cost is 50 × next level (level 2 → 100, level 10 → 500). Item IDs rise by one every
        // three levels: 60/100 for levels 2–4, 61/101 for 5–7, and 62/102 for 8–10. Item
        // quantities cycle 5, 10, 15 within each group.
        switch (nextLevel)
        {
            // Cases cover next levels 2 to 10 only, and steps 0 to 2 inside each. Any other pair
            // matches nothing and leaves both fields as they were.
            case 2:
                switch (step)
                {
                    case 0:
                        // 999 marks a dew cost rather than an item ID. The sprite choice below and
                        // DonationMenu both test for it.
                        curDonationID = 999;
                        curDonationQ = 100;
                        break;
                    case 1:
                        curDonationID = 60;
                        curDonationQ = 5;
                        break;
                    case 2:
                        curDonationID = 100;
                        curDonationQ = 5;
                        break;
                }

                break;
            case 3:
                switch (step)
                {
                    case 0:
                        curDonationID = 999;
                        curDonationQ = 150;
                        break;
                    case 1:
                        curDonationID = 60;
                        curDonationQ = 10;
                        break;
                    case 2:
                        curDonationID = 100;
                        curDonationQ = 10;
                        break;
                }

                break;
            case 4:
                switch (step)
                {
                    case 0:
                        curDonationID = 999;
                        curDonationQ = 200;
                        break;
                    case 1:
                        curDonationID = 60;
                        curDonationQ = 15;
                        break;
                    case 2:
                        curDonationID = 100;
                        curDonationQ = 15;
                        break;
                }

                break;
            case 5:
                switch (step)
                {
                    case 0:
                        curDonationID = 999;
                        curDonationQ = 250;
                        break;
                    case 1:
                        curDonationID = 61;
                        curDonationQ = 5;
                        break;
                    case 2:
                        curDonationID = 101;
                        curDonationQ = 5;
                        break;
                }

                break;
            // For example, info {5, 1} gives next level 6 at step 1, so the cost becomes 10 of
            // item 61.
            case 6:
                switch (step)
                {
                    case 0:
                        curDonationID = 999;
                        curDonationQ = 300;
                        break;
                    case 1:
                        curDonationID = 61;
                        curDonationQ = 10;
                        break;
                    case 2:
                        curDonationID = 101;
                        curDonationQ = 10;
                        break;
                }

                break;
            case 7:
                switch (step)
                {
                    case 0:
                        curDonationID = 999;
                        curDonationQ = 350;
                        break;
                    case 1:
                        curDonationID = 61;
                        curDonationQ = 15;
                        break;
                    case 2:
                        curDonationID = 101;
                        curDonationQ = 15;
                        break;
                }

                break;
            case 8:
                switch (step)
                {
                    case 0:
                        curDonationID = 999;
                        curDonationQ = 400;
                        break;
                    case 1:
                        curDonationID = 62;
                        curDonationQ = 5;
                        break;
                    case 2:
                        curDonationID = 102;
                        curDonationQ = 5;
                        break;
                }

                break;
            case 9:
                switch (step)
                {
                    case 0:
                        curDonationID = 999;
                        curDonationQ = 450;
                        break;
                    case 1:
                        curDonationID = 62;
                        curDonationQ = 10;
                        break;
                    case 2:
                        curDonationID = 102;
                        curDonationQ = 10;
                        break;
                }

                break;
            case 10:
                switch (step)
                {
                    case 0:
                        curDonationID = 999;
                        curDonationQ = 500;
                        break;
                    case 1:
                        curDonationID = 62;
                        curDonationQ = 15;
                        break;
                    case 2:
                        curDonationID = 102;
                        curDonationQ = 15;
                        break;
                }

                break;
        }

        // This runs on whatever curDonationID holds once the switch is done.
        if (curDonationID == 999)
        {
            donateCostImage.sprite = dewdrop12;
        }
        else
        {
            // itemSprite is indexed by item ID, so it must reach the 100 series.
            donateCostImage.sprite = itemSprite[curDonationID];
        }
    }
    /// <summary>
    /// Opens the recipe book on its first page and draws that page.
    /// </summary>
    private void RecipeMenu()
    {
        // The volume comes from the static setting on MenuScript that the other menu sounds in
        // this class also use.
        audio.PlayOneShot(paperSound, MenuScript.soundEffectsVolume);
        // The book always reopens on the bubble pot page, whatever page was last shown.
        curRecipePage = 0;
        menuRecipes.SetActive(true);
        // Focus goes to the first page tab before the grid is filled.
        SetButton(topRecipeButton[0]);
        RefreshRecipeMenu();
        // The active-ingredients panel is hidden every time the book opens.
        menuActiveIngredients.SetActive(false);
    }
    /// <summary>
    /// Sets every slot on all three stations to 1, the value the hover and cook code test for.
    /// </summary>
    private void UnlockAllRecipes()
    {
        // 40 is the number of slots per station, so each of the three unlock arrays must hold at
        // least 40 entries.
        for (int i = 0; i < 40; i++)
        {
            bubblePotRecipeUnlocked[i] = 1;
            sizzlePanRecipeUnlocked[i] = 1;
            chopBoardRecipeUnlocked[i] = 1;
        }
    }
    /// <summary>
    /// Counts any nonzero flag across all three stations, so the result ranges from 0 to 120.
    /// </summary>
    private int GetTotalRecipesUnlocked()
    {
        int total = 0;
        // Each pass checks slot i on all three stations, so one pass can add 0 to 3 to the total.
        for (int i = 0; i < 40; i++)
        {
            if (bubblePotRecipeUnlocked[i] != 0)
            {
                total++;
            }

            if (sizzlePanRecipeUnlocked[i] != 0)
            {
                total++;
            }

            if (chopBoardRecipeUnlocked[i] != 0)
            {
                total++;
            }
        }

        return total;
    }
    /// <summary>
    /// The three pages differ only in title, station sprite, unlock array and the offset into
    /// recipeSprite (0, 40, 80). Locked slots show emptyPlate. The count label assumes 40 slots per
    /// page.
    /// </summary>
    private void RefreshRecipeMenu()
    {
        // The count is reset again inside each branch, so the label always counts the page being
        // drawn.
        int unlockedCount = 0;
        if (curRecipePage == 0)
        {
            unlockedCount = 0;
            txtRecipePage.text = "泡泡锅食谱";
            // kitchenObjSprite entries 1, 2 and 3 are the station pictures for pages 0, 1 and 2.
            // This method does not use entry 0.
            kitchenObjImage.sprite = kitchenObjSprite[1];
            for (int i = 0; i < 40; i++)
            {
                // Only a flag of 0 counts as locked here. Any other value draws the dish and adds
                // to the page count.
                if (bubblePotRecipeUnlocked[i] == 0)
                {
                    recipeImage[i].sprite = emptyPlate;
                }
                else
                {
                    // Page 0 slots map straight onto recipeSprite, so slot 5 shows
                    // recipeSprite[5].
                    recipeImage[i].sprite = recipeSprite[i];
                    unlockedCount++;
                }
            }

            txtRecipesUnlocked.text = unlockedCount + "/40";
        }
        else if (curRecipePage == 1)
        {
            unlockedCount = 0;
            txtRecipePage.text = "嘶嘶盘食谱";
            kitchenObjImage.sprite = kitchenObjSprite[2];
            for (int j = 0; j < 40; j++)
            {
                if (sizzlePanRecipeUnlocked[j] == 0)
                {
                    recipeImage[j].sprite = emptyPlate;
                }
                else
                {
                    // Sizzle pan slot j shows recipeSprite[j + 40]; for example, slot 3 shows
                    // entry 43.
                    recipeImage[j].sprite = recipeSprite[j + 40];
                    unlockedCount++;
                }
            }

            txtRecipesUnlocked.text = unlockedCount + "/40";
        }
        else
        {
            // Any curRecipePage other than 0 or 1 reaches this branch and draws the chop board
            // page.
            unlockedCount = 0;
            txtRecipePage.text = "剁剁板食谱";
            kitchenObjImage.sprite = kitchenObjSprite[3];
            for (int k = 0; k < 40; k++)
            {
                if (chopBoardRecipeUnlocked[k] == 0)
                {
                    recipeImage[k].sprite = emptyPlate;
                }
                else
                {
                    recipeImage[k].sprite = recipeSprite[k + 80];
                    unlockedCount++;
                }
            }

            txtRecipesUnlocked.text = unlockedCount + "/40";
        }
    }
    /// <summary>
    /// Indexes 0–39 are bubble pot recipes, 40–79 sizzle pan and 80–119 chop board. Any other index
    /// returns an empty string.
    /// </summary>
    private string GetRecipeName(int recipeIndex)
    {
        string text = string.Empty;
        // The cases follow the global numbering shared with recipeSprite, recipeTimesCooked,
        // recipeMasterpiecesCooked and the pantry, so one index ties a dish's name, picture and
        // counters together.
        switch (recipeIndex)
        {
            case 0:
                text = "Slime Pudding";
                break;
            case 1:
                text = "Bubbly Dragon";
                break;
            case 2:
                text = "Giant Slime";
                break;
            case 3:
                text = "Plumberry Fizz";
                break;
            case 4:
                text = "Tart Platter";
                break;
            case 5:
                text = "Leaky Muffin";
                break;
            case 6:
                text = "Sweet Crisps";
                break;
            case 7:
                text = "Mellow Fishcake";
                break;
            case 8:
                text = "Frosted Peachy Pie";
                break;
            case 9:
                text = "Salted Peachpop";
                break;
            case 10:
                text = "Bubbled Potato";
                break;
            case 11:
                text = "Candy Fireball";
                break;
            case 12:
                text = "Golden Tower";
                break;
            case 13:
                text = "Pointy Stew";
                break;
            case 14:
                text = "Corn Pudding";
                break;
            case 15:
                text = "Dynamo Pop";
                break;
            case 16:
                text = "Sour Sticks";
                break;
            case 17:
                text = "Tiny Cake";
                break;
            case 18:
                text = "Salty Sour Chowder";
                break;
            case 19:
                text = "Melonfish Loaf";
                break;
            case 20:
                text = "Goop Juice";
                break;
            case 21:
                text = "Toadpie Cornfield";
                break;
            case 22:
                text = "Motato Soup";
                break;
            case 23:
                text = "Flaky Yapa Cake";
                break;
            case 24:
                text = "Fruit Mini Donuts";
                break;
            case 25:
                text = "Sweet Corn Dip";
                break;
            case 26:
                text = "Motato Juice";
                break;
            case 27:
                text = "Bubbled Moonfish";
                break;
            case 28:
                text = "Moon Jello";
                break;
            case 29:
                text = "Pickled Poppers";
                break;
            case 30:
                text = "Rich Cake";
                break;
            case 31:
                text = "Spectral Soda";
                break;
            case 32:
                text = "Yapa Dip";
                break;
            case 33:
                text = "Yapa Shroom";
                break;
            case 34:
                text = "Petal Platter";
                break;
            case 35:
                text = "Crescent Lollipop";
                break;
            case 36:
                text = "Spooky Brew";
                break;
            case 37:
                text = "Ghost-Boiled Egg";
                break;
            case 38:
                text = "Solemn Delight";
                break;
            case 39:
                text = "Bubbledrop Goo";
                break;
            // First sizzle pan dish. Sizzle pan page slot 0 maps here through the offset of 40.
            case 40:
                text = "Flaky Fillets";
                break;
            case 41:
                text = "Solemn Burger";
                break;
            case 42:
                text = "Fried Fishballs";
                break;
            case 43:
                text = "Fruity Milkshake";
                break;
            case 44:
                text = "Fried Fillets";
                break;
            case 45:
                text = "Breaded Fish";
                break;
            case 46:
                text = "Trout Potato Sticks";
                break;
            case 47:
                text = "Fire Curry Fish";
                break;
            case 48:
                text = "Spicy Fillets";
                break;
            case 49:
                text = "Dynamite Salad";
                break;
            case 50:
                text = "Spicy Fries";
                break;
            case 51:
                text = "Peach Plum Bowl";
                break;
            case 52:
                text = "Plum Fillets";
                break;
            case 53:
                text = "Sweet Glazed Fries";
                break;
            case 54:
                text = "Sugar Corn";
                break;
            case 55:
                text = "Peachot Soup";
                break;
            case 56:
                text = "Crunchy Fillets";
                break;
            case 57:
                text = "Peppered Fish Fry";
                break;
            case 58:
                text = "Wrapped Cornfish";
                break;
            case 59:
                text = "Champion Skewers";
                break;
            case 60:
                text = "Gobble Fillets";
                break;
            case 61:
                text = "Sharp Lollipop";
                break;
            case 62:
                text = "Prickly Motatos";
                break;
            case 63:
                text = "Stinky Fish Dish";
                break;
            case 64:
                text = "Seasalt Fillets";
                break;
            case 65:
                text = "Corn Cod Pudding";
                break;
            case 66:
                text = "Red Cod Gelatin";
                break;
            case 67:
                text = "Barb Fritter";
                break;
            case 68:
                text = "Spikey Fillets";
                break;
            case 69:
                text = "Wart Cake";
                break;
            case 70:
                text = "Purple Fluff";
                break;
            case 71:
                text = "Sapphire Crunch";
                break;
            case 72:
                text = "Salty Fried Egg";
                break;
            case 73:
                text = "Golden Kabob";
                break;
            case 74:
                text = "Rock Burger";
                break;
            case 75:
                text = "Rockfish Salad";
                break;
            case 76:
                text = "Crispy Sea Slugs";
                break;
            case 77:
                text = "Slug Milkshake";
                break;
            case 78:
                text = "Deluxe Pleurodon";
                break;
            case 79:
                text = "Ancient Fillets";
                break;
            // First chop board dish. Chop board page slot 0 maps here through the offset of 80.
            case 80:
                text = "Carrot Cake";
                break;
            case 81:
                text = "Yummy Platter";
                break;
            case 82:
                text = "Jumbo Carrot";
                break;
            case 83:
                text = "Fresh Fish";
                break;
            case 84:
                text = "Garden Salad";
                break;
            case 85:
                text = "Fruit Salad";
                break;
            case 86:
                text = "Peachot Rings";
                break;
            case 87:
                text = "Crusted Fish";
                break;
            case 88:
                text = "Salty Fries";
                break;
            case 89:
                text = "Plum Potato";
                break;
            case 90:
                text = "Gummy Sticks";
                break;
            case 91:
                text = "Sweet Spicy Fish";
                break;
            case 92:
                text = "Buttered Corn";
                break;
            case 93:
                text = "Sweet Glazed Corn";
                break;
            case 94:
                text = "Heart Platter";
                break;
            case 95:
                text = "Fire Fillet";
                break;
            case 96:
                text = "Spiced Motato Blend";
                break;
            case 97:
                text = "Fresh Tart";
                break;
            case 98:
                text = "Golden Juice";
                break;
            case 99:
                text = "Stuffed Eggplant";
                break;
            case 100:
                text = "Giant Eggplant";
                break;
            case 101:
                text = "Bellplant Sauce";
                break;
            case 102:
                text = "Sour Blitz";
                break;
            case 103:
                text = "Onion Fish Delight";
                break;
            case 104:
                text = "Mighty Onion";
                break;
            case 105:
                text = "Savory Chop Bowl";
                break;
            case 106:
                text = "Fruit Rolls";
                break;
            case 107:
                text = "Sea Cucumber";
                break;
            case 108:
                text = "Salty Pickle Slices";
                break;
            case 109:
                text = "Crunchy Platter";
                break;
            case 110:
                text = "Goop Salad";
                break;
            case 111:
                text = "Wizard Cake";
                break;
            case 112:
                text = "Onion Curry";
                break;
            case 113:
                text = "Savory Frog Legs";
                break;
            case 114:
                text = "Cave Salad";
                break;
            case 115:
                text = "Stuffed Kacoomba";
                break;
            case 116:
                text = "King's Snack";
                break;
            case 117:
                text = "Abyssal Salad";
                break;
            case 118:
                text = "Pirate's Booty";
                break;
            case 119:
                text = "Legendary Carrot";
                break;
        }

        return text;
    }
    /// <summary>
    /// Fills the hover panel for a slot on the current page. i is the page slot from 0 to 39, not
    /// the global index, and each branch adds the page's offset where the global tables are read.
    /// </summary>
    public void HoverRecipeButton(int i)
    {
        // The pointer marker moves and the move sound plays before the panel is filled, the same
        // first two steps as HoverButtonEmpty.
        SetPointerOnButton(recipeImage[i].GetComponent<RectTransform>());
        audio.PlayOneShot(clickMove, MenuScript.soundEffectsVolume);
        // Each recipe image is expected to carry an Animation component, which plays each time the
        // slot is hovered.
        recipeImage[i].GetComponent<Animation>().Play();
        panelHoverRecipe.SetActive(true);
        // Locked recipes show "???" and blank ingredient icons, but their cooked and masterpiece
        // counts still show. For example, sizzle pan slot 3 reads global entry 43, "Fruity
        // Milkshake".
        if (curRecipePage == 0)
        {
            if (bubblePotRecipeUnlocked[i] == 1)
            {
                txtRecipeName.text = GetRecipeName(i);
                // ingredientId holds two item IDs that index both itemSprite and GetItemName. The
                // two icons and the "A + B" text show them in the same order.
                recipeIngredientsImage[0].sprite = itemSprite[bubblePotRecipe[i].ingredientId[0]];
                recipeIngredientsImage[1].sprite = itemSprite[bubblePotRecipe[i].ingredientId[1]];
                txtRecipeIngredients.text = GetItemName(bubblePotRecipe[i].ingredientId[0]) + " + " + GetItemName(bubblePotRecipe[i].ingredientId[1]);
            }
            else
            {
                txtRecipeName.text = "???";
                // The trans sprite goes on both icons so that no ingredient of a locked recipe can
                // be seen.
                recipeIngredientsImage[0].sprite = trans;
                recipeIngredientsImage[1].sprite = trans;
                txtRecipeIngredients.text = string.Empty;
            }

            // Adding the int to string.Empty turns the counter into its text form for the label.
            txtTimesCooked.text = string.Empty + recipeTimesCooked[i];
            txtMasterpiecesCooked.text = string.Empty + recipeMasterpiecesCooked[i];
        }
        else if (curRecipePage == 1)
        {
            if (sizzlePanRecipeUnlocked[i] == 1)
            {
                // The offset of 40 turns the page slot into its global index for the name and
                // counters. The page-local sizzlePanRecipe table is still read with i alone.
                txtRecipeName.text = GetRecipeName(i + 40);
                recipeIngredientsImage[0].sprite = itemSprite[sizzlePanRecipe[i].ingredientId[0]];
                recipeIngredientsImage[1].sprite = itemSprite[sizzlePanRecipe[i].ingredientId[1]];
                txtRecipeIngredients.text = GetItemName(sizzlePanRecipe[i].ingredientId[0]) + " + " + GetItemName(sizzlePanRecipe[i].ingredientId[1]);
            }
            else
            {
                txtRecipeName.text = "???";
                recipeIngredientsImage[0].sprite = trans;
                recipeIngredientsImage[1].sprite = trans;
                txtRecipeIngredients.text = string.Empty;
            }

            txtTimesCooked.text = string.Empty + recipeTimesCooked[i + 40];
            txtMasterpiecesCooked.text = string.Empty + recipeMasterpiecesCooked[i + 40];
        }
        else
        {
            if (chopBoardRecipeUnlocked[i] == 1)
            {
                // The chop board uses an offset of 80 for the name and counters, while
                // chopBoardRecipe is read with the page slot.
                txtRecipeName.text = GetRecipeName(i + 80);
                recipeIngredientsImage[0].sprite = itemSprite[chopBoardRecipe[i].ingredientId[0]];
                recipeIngredientsImage[1].sprite = itemSprite[chopBoardRecipe[i].ingredientId[1]];
                txtRecipeIngredients.text = GetItemName(chopBoardRecipe[i].ingredientId[0]) + " + " + GetItemName(chopBoardRecipe[i].ingredientId[1]);
            }
            else
            {
                txtRecipeName.text = "???";
                recipeIngredientsImage[0].sprite = trans;
                recipeIngredientsImage[1].sprite = trans;
                txtRecipeIngredients.text = string.Empty;
            }

            txtTimesCooked.text = string.Empty + recipeTimesCooked[i + 80];
            txtMasterpiecesCooked.text = string.Empty + recipeMasterpiecesCooked[i + 80];
        }
    }
    /// <summary>
    /// Cooks one dish for page slot recipeIndex in a single call, on the station picked by
    /// curRecipePage. Each branch runs the same steps with its own tables and offset: unlock check,
    /// ingredient check, pantry check, masterpiece roll, rewards and counters, pantry insert,
    /// ingredient removal and a label refresh.
    /// </summary>
    public void InstantlyCookRecipe(int recipeIndex)
    {
        // curRecipePage picks the station: 0 is the bubble pot, 1 the sizzle pan, and anything
        // else the chop board. recipeIndex is the slot on that page (0–39); the shared arrays are
        // offset by 0, 40 or 80. A locked slot does nothing and shows no message.
        if (curRecipePage == 0)
        {
            if (bubblePotRecipeUnlocked[recipeIndex] == 1)
            {
                // Starts true and is cleared by any failed stock check. Nothing stops early, so
                // every ingredient is examined.
                bool hasIngredients = true;
                // When both ingredients are the same item, both decrements below hit one inventory
                // slot, so two of that item are required rather than one of each.
                if (bubblePotRecipe[recipeIndex].ingredientId[0] == bubblePotRecipe[recipeIndex].ingredientId[1])
                {
                    if (inventory[bubblePotRecipe[recipeIndex].ingredientId[0]] < 2)
                    {
                        hasIngredients = false;
                    }
                }
                else
                {
                    // With two different items, each one needs at least one in stock. For example,
                    // holding 1 of X and 0 of Y fails.
                    for (int i = 0; i < 2; i++)
                    {
                        if (inventory[bubblePotRecipe[recipeIndex].ingredientId[i]] < 1)
                        {
                            hasIngredients = false;
                        }
                    }
                }

                if (hasIngredients)
                {
                    // Pantry space is checked only after ingredients, so "材料不足！" takes priority
                    // when both are lacking.
                    if (OpenSpaceInPantry())
                    {
                        bool isMasterpiece = false;
                        // Random.Range with ints excludes the upper bound, so roll is 0–99 and
                        // roll >= 99 gives a 1% masterpiece chance. With structure 20 at 10 stars,
                        // the +5 moves the threshold to roll >= 94, which is a 6% chance. This
                        // matches the "+5%" text shown for that building at 10 stars.
                        int roll = Random.Range(0, 100);
                        // Structure 20's upgrade EXP is read on every cook, so a level gained
                        // during play takes effect on the next cook.
                        int[] kitchenUpgrade = GetUpgradeLevelAndRemainder(structureUpgradeEXP[20]);
                        if (kitchenUpgrade[0] >= 10)
                        {
                            roll += 5;
                        }

                        if (roll >= 99)
                        {
                            isMasterpiece = true;
                        }

                        // Day EXP, the personal goal and the cook counter advance on every
                        // successful cook. A masterpiece passes 30 instead of 10 to AddEXP and
                        // also bumps the masterpiece counter.
                        AddDayEXP(3);
                        // Every station passes the same key and amount to the personal goals
                        // tracker, masterpiece or not.
                        AddToPersonalGoals("Hobby_Perform", 6);
                        if (isMasterpiece)
                        {
                            // The first argument is 6 in both outcomes. Only the amount changes,
                            // 30 for a masterpiece and 10 otherwise.
                            AddEXP(6, 30);
                            recipeMasterpiecesCooked[recipeIndex]++;
                        }
                        else
                        {
                            AddEXP(6, 10);
                        }

                        recipeTimesCooked[recipeIndex]++;
                        // The dish is stored under its global recipe index, the same index used
                        // for the cooked counters and GetRecipeName. The other pages add their 40
                        // or 80 offset here.
                        AddItemToPantry(recipeIndex, isMasterpiece);
                        for (int j = 0; j < 2; j++)
                        {
                            // Ingredients are taken only after the ingredient and pantry checks
                            // have passed. A full pantry or a missing ingredient leaves inventory
                            // untouched.
                            inventory[bubblePotRecipe[recipeIndex].ingredientId[j]]--;
                        }

                        // Refreshes the hover panel's counters so they show the new totals without
                        // re-hovering.
                        txtTimesCooked.text = string.Empty + recipeTimesCooked[recipeIndex];
                        txtMasterpiecesCooked.text = string.Empty + recipeMasterpiecesCooked[recipeIndex];
                    }
                    else
                    {
                        // No counter, EXP, pantry or inventory value has changed by the time this
                        // message shows.
                        ErrorMessage("The pantry is full!");
                    }
                }
                else
                {
                    ErrorMessage("材料不足！");
                }
            }
        }
        else if (curRecipePage == 1)
        {
            if (sizzlePanRecipeUnlocked[recipeIndex] == 1)
            {
                bool hasIngredients = true;
                // This one loop applies the same rule as the bubble pot branch: the count needed
                // is 2 when both IDs match and 1 otherwise, and each ingredient is checked against
                // it. Holding 1 of X for an X + X recipe fails, and 1 each of X and Y passes.
                for (int k = 0; k < 2; k++)
                {
                    if (inventory[sizzlePanRecipe[recipeIndex].ingredientId[k]] < (sizzlePanRecipe[recipeIndex].ingredientId[0] == sizzlePanRecipe[recipeIndex].ingredientId[1] ? 2 : 1))
                    {
                        hasIngredients = false;
                    }
                }

                if (hasIngredients)
                {
                    if (OpenSpaceInPantry())
                    {
                        bool isMasterpiece = false;
                        // The same roll as the bubble pot branch: a 1% base chance, and a 6%
                        // chance once structure 20 reaches level 10.
                        int roll = Random.Range(0, 100);
                        int[] kitchenUpgrade = GetUpgradeLevelAndRemainder(structureUpgradeEXP[20]);
                        if (kitchenUpgrade[0] >= 10)
                        {
                            roll += 5;
                        }

                        if (roll >= 99)
                        {
                            isMasterpiece = true;
                        }

                        AddDayEXP(3);
                        AddToPersonalGoals("Hobby_Perform", 6);
                        if (isMasterpiece)
                        {
                            AddEXP(6, 30);
                            recipeMasterpiecesCooked[recipeIndex + 40]++;
                        }
                        else
                        {
                            AddEXP(6, 10);
                        }

                        recipeTimesCooked[recipeIndex + 40]++;
                        // The pantry receives the global index, so sizzle pan slot 3 stores dish
                        // 43 and bubble pot slot 3 stores dish 3.
                        AddItemToPantry(recipeIndex + 40, isMasterpiece);
                        for (int l = 0; l < 2; l++)
                        {
                            // The ingredient IDs come from the page-local sizzlePanRecipe table,
                            // indexed by the page slot without the offset.
                            inventory[sizzlePanRecipe[recipeIndex].ingredientId[l]]--;
                        }

                        txtTimesCooked.text = string.Empty + recipeTimesCooked[recipeIndex + 40];
                        txtMasterpiecesCooked.text = string.Empty + recipeMasterpiecesCooked[recipeIndex + 40];
                    }
                    else
                    {
                        ErrorMessage("The pantry is full!");
                    }
                }
                else
                {
                    ErrorMessage("材料不足！");
                }
            }
        }
        else if (chopBoardRecipeUnlocked[recipeIndex] == 1)
        {
            bool hasIngredients = true;
            for (int m = 0; m < 2; m++)
            {
                // The count needed is 2 when both ingredient IDs are the same and 1 otherwise, as
                // on the other two stations.
                if (inventory[chopBoardRecipe[recipeIndex].ingredientId[m]] < (chopBoardRecipe[recipeIndex].ingredientId[0] == chopBoardRecipe[recipeIndex].ingredientId[1] ? 2 : 1))
                {
                    hasIngredients = false;
                }
            }

            if (hasIngredients)
            {
                if (OpenSpaceInPantry())
                {
                    bool isMasterpiece = false;
                    int roll = Random.Range(0, 100);
                    int[] kitchenUpgrade = GetUpgradeLevelAndRemainder(structureUpgradeEXP[20]);
                    if (kitchenUpgrade[0] >= 10)
                    {
                        roll += 5;
                    }

                    if (roll >= 99)
                    {
                        isMasterpiece = true;
                    }

                    AddDayEXP(3);
                    AddToPersonalGoals("Hobby_Perform", 6);
                    if (isMasterpiece)
                    {
                        AddEXP(6, 30);
                        recipeMasterpiecesCooked[recipeIndex + 80]++;
                    }
                    else
                    {
                        AddEXP(6, 10);
                    }

                    recipeTimesCooked[recipeIndex + 80]++;
                    // Chop board dishes are stored from global index 80 up, so slot 0 stores dish
                    // 80, "Carrot Cake".
                    AddItemToPantry(recipeIndex + 80, isMasterpiece);
                    for (int n = 0; n < 2; n++)
                    {
                        inventory[chopBoardRecipe[recipeIndex].ingredientId[n]]--;
                    }

                    // The hover panel's counters are refreshed from the same offset index that was
                    // just incremented.
                    txtTimesCooked.text = string.Empty + recipeTimesCooked[recipeIndex + 80];
                    txtMasterpiecesCooked.text = string.Empty + recipeMasterpiecesCooked[recipeIndex + 80];
                }
                else
                {
                    ErrorMessage("The pantry is full!");
                }
            }
            else
            {
                ErrorMessage("材料不足！");
            }
        }
    }
    /// <summary>
    /// Hover handler for buttons with no detail panel to fill. It moves the pointer marker onto t
    /// and plays the move sound.
    /// </summary>
    public void HoverButtonEmpty(RectTransform t)
    {
        SetPointerOnButton(t);
        audio.PlayOneShot(clickMove, MenuScript.soundEffectsVolume);
    }
    /// <summary>
    /// A coroutine, so it does nothing unless it is started with StartCoroutine.
    /// </summary>
    private IEnumerator DelayedFadeIn()
    {
        // Delays the fade-in by 0.2 s.
        yield return new WaitForSeconds(0.2f);
        // Runs once the wait ends, but only if the coroutine has not been stopped first, for
        // example by deactivating this object.
        FadeIn();
    }
    private IEnumerator DelayedSetElevation()
    {
        // Waits 0.2 s before placing elevation so the scene settles first. If the player is right
        // of x = 9, the door of curHouse is opened at once.
        yield return new WaitForSeconds(0.2f);
        // Elevation is set first, then the adjacent check runs, and only then is the door position
        // test made.
        SetElevation();
        AdjacentElevationCheck();
        if (playerTransform.position.x > 9f)
        {
            OpenDoorFast(curHouse);
        }
    }
    private void ResetWaterCollider()
    {
    }
    /// <summary>
    /// Maps a starting chest index to a fixed ChestReward and counts every call in
    /// startingChestCounter. The two numbers go to the ChestReward constructor as given.
    /// </summary>
    private ChestReward GetStartingChest(int index)
    {
        // Any index outside 0–10 gets this default reward.
        ChestReward result = new ChestReward(0, 1);
        switch (index)
        {
            case 0:
                // Index 0 is the only case that passes a negative first value.
                result = new ChestReward(-1, 100);
                break;
            case 1:
                result = new ChestReward(0, 10);
                break;
            case 2:
                result = new ChestReward(60, 80);
                break;
            case 3:
                result = new ChestReward(100, 80);
                break;
            case 4:
                result = new ChestReward(1, 10);
                break;
            case 5:
                // Indexes 5 through 10 all build the same (0, 0) reward.
                result = new ChestReward(0, 0);
                break;
            case 6:
                result = new ChestReward(0, 0);
                break;
            case 7:
                result = new ChestReward(0, 0);
                break;
            case 8:
                result = new ChestReward(0, 0);
                break;
            case 9:
                result = new ChestReward(0, 0);
                break;
            case 10:
                result = new ChestReward(0, 0);
                break;
        }

        // The counter advances on every call, whatever index was given, including the default
        // case.
        startingChestCounter++;
        return result;
    }
    /// <summary>
    /// Toggle callback. It reads isOn from the toggle it is passed instead of keeping its own
    /// state, so the setting always follows the control.
    /// </summary>
    public void ChangeVSYNC(Toggle result)
    {
        if (result.isOn)
        {
            // 1 waits for every vertical blank, and 0 turns vsync off. The choice is stored under
            // "vsync" as 1 or 0 so it can be restored later.
            QualitySettings.vSyncCount = 1;
            // Debug output; the other branch prints "vsync off".
            print("vsync on");
            PlayerPrefs.SetInt("vsync", 1);
        }
        else
        {
            print("vsync off");
            QualitySettings.vSyncCount = 0;
            PlayerPrefs.SetInt("vsync", 0);
        }
    }
    /// <summary>
    /// Moves the music volume one 0.1 step per call. A direction of 1 raises it and any other value
    /// lowers it. The click sound plays even when the volume is already at a limit.
    /// </summary>
    public void ChangeMusicVolume(int direction)
    {
        audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
        // Any direction other than 1 lowers the volume.
        if (direction == 1)
        {
            // The < 1 test stops any further increase once the value has reached 1.
            if (MenuScript.musicVolume < 1f)
            {
                MenuScript.musicVolume += 0.1f;
            }
        }
        else if (MenuScript.musicVolume > 0f)
        {
            MenuScript.musicVolume -= 0.1f;
        }

        // Steps of 0.1 in float do not land exactly on 0, so a last decrement can end just below
        // zero; this clamps it back.
        if (MenuScript.musicVolume < 0f)
        {
            MenuScript.musicVolume = 0f;
        }

        // The label rounds to a whole percent, so 0.3000001 shows as "30%".
        txtMusicVolume.text = "音乐：" + Mathf.Round(MenuScript.musicVolume * 100f) + "%";
        // Saved under "musicVolume" so the setting survives restarts. The music box and the
        // ambience track are then brought to the same level.
        PlayerPrefs.SetFloat("musicVolume", MenuScript.musicVolume);
        // SendMessage looks up ChangeVolume by name on the components of musicBox's GameObject, so
        // that method must keep this exact name.
        musicBox.SendMessage("ChangeVolume");
        // The ambience source is set directly, using the same value as the music rather than a
        // separate setting.
        ambienceAudio.volume = MenuScript.musicVolume;
    }
}
