/*
 * Turns a finished gathering action into rewards, and runs the tool animations that lead up to
 * those actions, as part of GameScript. Each *Success method moves a spawn point 0.1 units toward
 * facingDir, rolls for a rare or bonus drop, calls SpawnItemSprite and AddItem with a computed
 * item id, grants hobby EXP and increments a per-activity counter. In this file the hobby index is
 * 0 for fruit, 1 for mining, 2 for wood, 3 for bugs, 4 for fish and 5 for crops, matching the
 * arguments to AddEXP, AddToPersonalGoals and CheckQuestHobby. GetFishReward and GetBugReward
 * choose item ids from curLocation, season and a single roll, and may set the shared isRare flag,
 * which the callers also set. The CatchBug and Fishing coroutines pose the layered player sprites
 * frame by frame and message nearby objects, while the passive-bonus methods keep a three-slot
 * array in step with its on-screen bars.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using TMPro;
using UnityEngine.UI;
using System.Net.Sockets;
using Random = UnityEngine.Random;
using UnityEngine.Tilemaps;
using System.Security.Cryptography;
using Rewired;

public partial class GameScript : MonoBehaviour
{

    /// <summary>
    /// Rewards one chopped tree of the given tier. The normal drop is item 40 + tier. One call in
    /// 300 (Random.Range(0, 300) returns 0..299) replaces it with item 257 when tier is 2 and item
    /// 256 otherwise, sets isRare, and grants 10 wood EXP instead of the tier-based amount.
    /// </summary>
    private void ChopWoodSuccess(int tier)
    {
        // The empty branch inverts the test. When toolLevel[2] is above 1, rolls 0..4 out of 100
        // skip AddDayEXP(2); in every other case AddDayEXP(2) is called.
        if (toolLevel[2] > 1 && Random.Range(0, 100) < 5)
        {

        }
        else
        {
            AddDayEXP(2);
        }

        // Copies the player position so that the offsets below leave playerTransform untouched.
        Vector3 correctPos = new Vector3(playerTransform.position.x, playerTransform.position.y, playerTransform.position.z);
        // facingDir 0 moves the drop 0.1 down, 1 moves it 0.1 left, 2 moves it 0.1 up, and any
        // other value moves it 0.1 right, so the drop appears on the side the player faces.
        if (facingDir == 0)
        {
            correctPos.y -= 0.1f;
        }
        else if (facingDir == 1)
        {
            correctPos.x -= 0.1f;
        }
        else if (facingDir == 2)
        {
            correctPos.y += 0.1f;
        }
        else
        {
            correctPos.x += 0.1f;
        }
        if (Random.Range(0, 300) == 0)
        {
            isRare = true;
            // The rare path grants a flat 10 EXP to hobby 2, whatever the tier.
            AddEXP(2, 10);
            if (tier == 2)
            {
                SpawnItemSprite(257, correctPos);
                AddItem(257, 1);
            }
            else
            {
                SpawnItemSprite(256, correctPos);
                AddItem(256, 1);
            }
        }
        else
        {
            // The item id uses the unclamped tier, so tier 4 still drops item 44 even though its
            // EXP is clamped further down.
            SpawnItemSprite(40 + tier, correctPos);
            // On event day 2 a second item, 294, is added in the same AddItem call. Its sprite is
            // shifted 0.01 left and down and 0.00001 in z, so the two drops do not sit on exactly
            // the same point.
            if (GetTodaysEvent() == 2)
            {
                SpawnItemSprite(294, new Vector3(correctPos.x - 0.01f, correctPos.y - 0.01f, correctPos.z - 0.00001f));
                AddItem(new int[] { 40 + tier, 294 }, new int[] { 1, 1 });
            }
            else
            {
                AddItem(40 + tier, 1);
            }
            // This clamps only the EXP: tier 0 gives 1, and tiers 3 and 4 both give 4.
            if (tier == 4)
            {
                tier = 3;    
            }
            AddEXP(2, tier + 1);
        }
        // The goal, quest, counter and elevation updates run on both the rare and the normal path.
        AddToPersonalGoals("Hobby_Perform", 2);
        CheckQuestHobby(2);
        treesChopped++;
        AdjacentElevationCheck();
    }

    /// <summary>
    /// Rewards one mined rock in the same way as ChopWoodSuccess, using hobby index 1 and
    /// toolLevel[1]. Tier 99 is handled separately and drops item 296; every other tier drops item
    /// 80 + tier.
    /// </summary>
    private void MineSuccess(int tier)
    {
        // Same inverted 5-in-100 skip of AddDayEXP(2) as for wood, keyed on toolLevel[1].
        if (toolLevel[1] > 1 && Random.Range(0, 100) < 5)
        {

        }
        else
        {
            AddDayEXP(2);
        }
        Vector3 correctPos = new Vector3(playerTransform.position.x, playerTransform.position.y, playerTransform.position.z);
        if (facingDir == 0)
        {
            correctPos.y -= 0.1f;
        }
        else if (facingDir == 1)
        {
            correctPos.x -= 0.1f;
        }
        else if (facingDir == 2)
        {
            correctPos.y += 0.1f;
        }
        else
        {
            correctPos.x += 0.1f;
        }
        // The 1-in-300 rare roll is checked before the tier, so a tier-99 node can still yield
        // item 295 in place of item 296.
        if (Random.Range(0, 300) == 0)
        {
            isRare = true;
            AddEXP(1, 10);
            SpawnItemSprite(295, correctPos);
            AddItem(295, 1);
        }
        else if (tier == 99)
        {
            // Tier 99 always grants exactly 1 mining EXP, whether it yields one or two items.
            SpawnItemSprite(296, correctPos);
            int amount = 1;
            // The yield rises to 2 once element 0 of
            // GetUpgradeLevelAndRemainder(structureUpgradeEXP[51]) reaches 3.
            int[] upgradeLevel = GetUpgradeLevelAndRemainder(structureUpgradeEXP[51]);
            if (upgradeLevel[0] >= 3)
            {
                amount = 2;
            }
            if (GetTodaysEvent() == 2)
            {
                // On event day 2 the extra item 294 is shifted by 0.02 here, twice the wood
                // offset, and the extra item is always a single one.
                SpawnItemSprite(294, new Vector3(correctPos.x - 0.02f, correctPos.y - 0.02f, correctPos.z - 0.00001f));
                AddItem(new int[] { 296, 294 }, new int[] { amount, 1 });
            }
            else
            {
                AddItem(296, amount);
            }
            AddEXP(1, 1);
        }
        else
        {
            // Normal ores drop item 80 + tier, computed from the tier before the clamp below, so
            // tier 4 drops item 84.
            SpawnItemSprite(80 + tier, correctPos);
            if (GetTodaysEvent() == 2)
            {
                SpawnItemSprite(294, new Vector3(correctPos.x - 0.02f, correctPos.y - 0.02f, correctPos.z - 0.00001f));
                AddItem(new int[] { 80 + tier, 294 }, new int[] { 1, 1 });
            }
            else
            {
                AddItem(80 + tier, 1);
            }
            // Clamping tier 4 to 3 caps mining EXP at 4.
            if (tier == 4)
            {
                tier = 3;
            }
            AddEXP(1, tier + 1);
        }
        AddToPersonalGoals("Hobby_Perform", 1);
        CheckQuestHobby(1);
        oresMined++;
        AdjacentElevationCheck();
    }

    /// <summary>
    /// Rewards one fruit pick. EXP is granted first from the original tier (tier + 1), before any
    /// rare swap can change tier. The drop is item 120 + tier unless the rare roll turns it into
    /// item 129.
    /// </summary>
    private void PickFruitSuccess(int tier)
    {
        // When toolLevel[0] is above 1, rolls 0..9 out of 100 (10 percent) skip AddDayEXP(2).
        if (toolLevel[0] > 1 && Random.Range(0, 100) < 10)
        {

        }
        else
        {
            AddDayEXP(2);
        }
        AddEXP(0, tier + 1);
        Vector3 correctPos = new Vector3(playerTransform.position.x, playerTransform.position.y, playerTransform.position.z);
        // The bonus chance is townWishLevel[50] in 10. Level 3 passes for rolls 0..2 (30 percent),
        // and level 10 or higher always passes. The bonus item is added without its own sprite and
        // uses the tier from before the rare swap.
        if (Random.Range(0, 10) < townWishLevel[50])
        {
            audio.PlayOneShot(bonusSound, MenuScript.soundEffectsVolume);
            BonusItemText();
            AddItem(120 + tier, 1);
        }
        if (facingDir == 0)
        {
            correctPos.y -= 0.1f;
        }
        else if (facingDir == 1)
        {
            correctPos.x -= 0.1f;
        }
        else if (facingDir == 2)
        {
            correctPos.y += 0.1f;
        }
        else
        {
            correctPos.x += 0.1f;
        }
        AddToPersonalGoals("Hobby_Perform", 0);
        // The extra townsfolk goal counts only while hangingOut is set.
        if (hangingOut)
        {
            AddToPersonalGoals("PickFruit_Townsfolk");
        }
        CheckQuestHobby(0);
        // Only tier 0 can become rare, only once discoverLevel[226] equals 2, and then on one call
        // in 75. The tier becomes 9, so both the sprite and the item become 129.
        if (tier == 0 && discoverLevel[226] == 2 && Random.Range(0, 75) == 0)
        {
            isRare = true;
            tier = 9;
        }
        // Both the spawned sprite and the added item use the possibly swapped tier.
        SpawnItemSprite(120 + tier, correctPos);
        AddItem(120 + tier, 1);
        itemsGathered++;
        AdjacentElevationCheck();
    }

    /// <summary>
    /// Rewards one crop harvest in the same way as PickFruitSuccess. It uses hobby index 5,
    /// townWishLevel[51] for the bonus item, and discoverLevel[225] for the rare tier-0 swap to
    /// item 149.
    /// </summary>
    private void PickCropSuccess(int tier)
    {
        // Same inverted 10-in-100 skip of AddDayEXP(2) as for fruit, also keyed on toolLevel[0].
        if (toolLevel[0] > 1 && Random.Range(0, 100) < 10)
        {

        }
        else
        {
            AddDayEXP(2);
        }
        // Event day 1 doubles crop EXP: tier 2 gives (2 + 1) * 2 = 6 instead of 3.
        if (GetTodaysEvent() == 1)
        {
            AddEXP(5, (tier + 1) * 2);
        }
        else
        {
            AddEXP(5, tier + 1);
        }
        Vector3 correctPos = new Vector3(playerTransform.position.x, playerTransform.position.y, playerTransform.position.z);
        // The bonus item 140 + tier uses the original tier, because the rare swap happens later.
        if (Random.Range(0, 10) < townWishLevel[51])
        {
            audio.PlayOneShot(bonusSound, MenuScript.soundEffectsVolume);
            BonusItemText();
            AddItem(140 + tier, 1);
        }
        if (facingDir == 0)
        {
            correctPos.y -= 0.1f;
        }
        else if (facingDir == 1)
        {
            correctPos.x -= 0.1f;
        }
        else if (facingDir == 2)
        {
            correctPos.y += 0.1f;
        }
        else
        {
            correctPos.x += 0.1f;
        }
        AddToPersonalGoals("Hobby_Perform", 5);
        CheckQuestHobby(5);
        if (tier == 0 && discoverLevel[225] == 2 && Random.Range(0, 75) == 0)
        {
            isRare = true;
            tier = 9;
        }
        // Spawn and add both use the tier after the possible swap to 9.
        SpawnItemSprite(140 + tier, correctPos);
        AddItem(140 + tier, 1);
        cropsHarvested++;
        AdjacentElevationCheck();
        AdjacentElevationCheck();
        AdjacentElevationCheck();
    }

    /// <summary>
    /// Rewards one caught bug: 3 EXP for hobby 3, an item id from GetBugReward, and a possible
    /// duplicate of that item controlled by townWishLevel[53].
    /// </summary>
    private void CatchBugSuccess()
    {
        // When toolLevel[3] is above 1, rolls 0..9 out of 100 skip AddDayEXP(4).
        if (toolLevel[3] > 1 && Random.Range(0, 100) < 10)
        {

        }
        else
        {
            AddDayEXP(4);
        }
        // Bug EXP is a flat 3 and does not depend on which bug is caught.
        AddEXP(3, 3);
        Vector3 correctPos = new Vector3(playerTransform.position.x, playerTransform.position.y, playerTransform.position.z);
        if (facingDir == 0)
        {
            correctPos.y -= 0.1f;
        }
        else if (facingDir == 1)
        {
            correctPos.x -= 0.1f;
        }
        else if (facingDir == 2)
        {
            correctPos.y += 0.1f;
        }
        else
        {
            correctPos.x += 0.1f;
        }
        AddToPersonalGoals("Hobby_Perform", 3);
        CheckQuestHobby(3);
        // GetBugReward can set isRare as a side effect, and it does so before SpawnItemSprite is
        // reached.
        int reward = GetBugReward();
        // The bonus copy has the same id as the main reward, so a passing roll gives two of the
        // same bug.
        if (Random.Range(0, 10) < townWishLevel[53])
        {
            audio.PlayOneShot(bonusSound, MenuScript.soundEffectsVolume);
            BonusItemText();
            AddItem(reward, 1);
        }
        // interacting is cleared here, before the sprite is spawned and the item added.
        interacting = false;
        SpawnItemSprite(reward, correctPos);
        AddItem(reward, 1);
        bugsCaught++;
    }

    /// <summary>
    /// Rewards one caught fish in the same way as CatchBugSuccess, using hobby index 4,
    /// toolLevel[4], townWishLevel[52] and GetFishReward. Unlike the bug version, this method
    /// leaves interacting unchanged.
    /// </summary>
    private void CatchFishSuccess()
    {
        // When toolLevel[4] is above 1, rolls 0..9 out of 100 skip AddDayEXP(4).
        if (toolLevel[4] > 1 && Random.Range(0, 100) < 10)
        {

        }
        else
        {
            AddDayEXP(4);
        }
        AddEXP(4, 3);
        Vector3 correctPos = new Vector3(playerTransform.position.x, playerTransform.position.y, playerTransform.position.z);
        if (facingDir == 0)
        {
            correctPos.y -= 0.1f;
        }
        else if (facingDir == 1)
        {
            correctPos.x -= 0.1f;
        }
        else if (facingDir == 2)
        {
            correctPos.y += 0.1f;
        }
        else
        {
            correctPos.x += 0.1f;
        }
        AddToPersonalGoals("Hobby_Perform", 4);
        CheckQuestHobby(4);
        // GetFishReward can set isRare before the sprite is spawned.
        int reward = GetFishReward();
        if (Random.Range(0, 10) < townWishLevel[52])
        {
            audio.PlayOneShot(bonusSound, MenuScript.soundEffectsVolume);
            BonusItemText();
            AddItem(reward, 1);
        }
        SpawnItemSprite(reward, correctPos);
        AddItem(reward, 1);
        fishCaught++;
    }

    /// <summary>
    /// Picks a fish item id. A single roll of 0..119, reduced by 3 once discoverLevel[224] is 2,
    /// drives every threshold. In each listed location, a separate 1-in-5 roll selects a
    /// three-entry location table. Otherwise the season selects a column: rolls below 1 give the
    /// rarest id, rolls below 10 the middle id, and the rest the common id. Any other location, or
    /// a season outside 0..3, returns the default 160.
    /// </summary>
    private int GetFishReward()
    {
        int rewardID = 160;
        // Random.Range with int arguments excludes the maximum, so the roll is 0..119.
        int randomReward = Random.Range(0, 120);
        if (discoverLevel[224] == 2)
        {
            // Subtracting 3 can make the roll negative. Raw rolls 0..3 then all fall below 1, so
            // the top band grows from 1 in 120 to 4 in 120, and the middle band moves from raw
            // 1..9 to raw 4..12.
            randomReward -= 3;
        }
        if (curLocation == "Town")
        {
            // Location table: rolls below 60 give the first id, 60..94 the second, and 95 and
            // above the third. Without the reduction that is 60, 35 and 25 of the 120 raw values.
            if (Random.Range(0, 5) == 0)
            {
                if (randomReward < 60)
                {
                    rewardID = 249;
                }
                else if (randomReward < 95)
                {
                    rewardID = 284;
                }
                else
                {
                    rewardID = 250;
                }
            }
            else
            {
                // isRare uses the same condition as the rarest seasonal id, so only the top band
                // flags a rare catch.
                if (randomReward < 1)
                {
                    isRare = true;
                }
                // Each season adds 1 to all three Town ids; for example, season 2 gives 170, 166
                // or 162.
                switch (season)
                {
                    case 0:
                        if (randomReward < 1)
                        {
                            rewardID = 168;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 164;
                        }
                        else
                        {
                            rewardID = 160;
                        }
                        break;
                    case 1:
                        if (randomReward < 1)
                        {
                            rewardID = 169;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 165;
                        }
                        else
                        {
                            rewardID = 161;
                        }
                        break;
                    case 2:
                        if (randomReward < 1)
                        {
                            rewardID = 170;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 166;
                        }
                        else
                        {
                            rewardID = 162;
                        }
                        break;
                    case 3:
                        if (randomReward < 1)
                        {
                            rewardID = 171;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 167;
                        }
                        else
                        {
                            rewardID = 163;
                        }
                        break;
                }
            }
        }
        else if (curLocation == "Deluca")
        {
            // Deluca has its own location table (285, 286, 287) and rare ids 176..179, but shares
            // the Town middle and common ids.
            if (Random.Range(0, 5) == 0)
            {
                if (randomReward < 60)
                {
                    rewardID = 285;
                }
                else if (randomReward < 95)
                {
                    rewardID = 286;
                }
                else
                {
                    rewardID = 287;
                }
            }
            else
            {
                if (randomReward < 1)
                {
                    isRare = true;
                }
                switch (season)
                {
                    case 0:
                        if (randomReward < 1)
                        {
                            rewardID = 176;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 164;
                        }
                        else
                        {
                            rewardID = 160;
                        }
                        break;
                    case 1:
                        if (randomReward < 1)
                        {
                            rewardID = 177;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 165;
                        }
                        else
                        {
                            rewardID = 161;
                        }
                        break;
                    case 2:
                        if (randomReward < 1)
                        {
                            rewardID = 178;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 166;
                        }
                        else
                        {
                            rewardID = 162;
                        }
                        break;
                    case 3:
                        if (randomReward < 1)
                        {
                            rewardID = 179;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 167;
                        }
                        else
                        {
                            rewardID = 163;
                        }
                        break;
                }
            }
        }
        else if (curLocation == "Endless Forest")
        {
            // Endless Forest uses exactly the Town seasonal ids and differs only in its location
            // table (288, 251, 252).
            if (Random.Range(0, 5) == 0)
            {
                if (randomReward < 60)
                {
                    rewardID = 288;
                }
                else if (randomReward < 95)
                {
                    rewardID = 251;
                }
                else
                {
                    rewardID = 252;
                }
            }
            else
            {
                if (randomReward < 1)
                {
                    isRare = true;
                }
                switch (season)
                {
                    case 0:
                        if (randomReward < 1)
                        {
                            rewardID = 168;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 164;
                        }
                        else
                        {
                            rewardID = 160;
                        }
                        break;
                    case 1:
                        if (randomReward < 1)
                        {
                            rewardID = 169;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 165;
                        }
                        else
                        {
                            rewardID = 161;
                        }
                        break;
                    case 2:
                        if (randomReward < 1)
                        {
                            rewardID = 170;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 166;
                        }
                        else
                        {
                            rewardID = 162;
                        }
                        break;
                    case 3:
                        if (randomReward < 1)
                        {
                            rewardID = 171;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 167;
                        }
                        else
                        {
                            rewardID = 163;
                        }
                        break;
                }
            }
        }
        else if (curLocation == "Dust Cavern")
        {
            // Dust Cavern pairs the location table 253, 289, 290 with rare seasonal ids 172..175.
            if (Random.Range(0, 5) == 0)
            {
                if (randomReward < 60)
                {
                    rewardID = 253;
                }
                else if (randomReward < 95)
                {
                    rewardID = 289;
                }
                else
                {
                    rewardID = 290;
                }
            }
            else
            {
                if (randomReward < 1)
                {
                    isRare = true;
                }
                switch (season)
                {
                    case 0:
                        if (randomReward < 1)
                        {
                            rewardID = 172;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 164;
                        }
                        else
                        {
                            rewardID = 160;
                        }
                        break;
                    case 1:
                        if (randomReward < 1)
                        {
                            rewardID = 173;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 165;
                        }
                        else
                        {
                            rewardID = 161;
                        }
                        break;
                    case 2:
                        if (randomReward < 1)
                        {
                            rewardID = 174;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 166;
                        }
                        else
                        {
                            rewardID = 162;
                        }
                        break;
                    case 3:
                        if (randomReward < 1)
                        {
                            rewardID = 175;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 167;
                        }
                        else
                        {
                            rewardID = 163;
                        }
                        break;
                }
            }
        }
        // Returns 160 when no branch assigned an id.
        return rewardID;
    }

    /// <summary>
    /// Picks a bug item id from the same kind of single 0..119 roll, reduced by 3 once
    /// discoverLevel[223] is 2. Here each location table has two entries split at 90. Deluca has no
    /// location table at all, and only the Endless Forest and Dust Cavern branches set isRare.
    /// </summary>
    private int GetBugReward()
    {
        int rewardID = 200;
        // The roll is 0..119, and after the reduction it can be as low as -3, which always lands
        // in the below-1 band.
        int randomReward = Random.Range(0, 120);
        if (discoverLevel[223] == 2)
        {
            randomReward -= 3;
        }
        if (curLocation == "Town")
        {
            // A 1-in-5 roll picks the location table: rolls below 90 give 291 and the rest give
            // 254, which is 90 and 30 of the 120 raw values.
            if (Random.Range(0, 5) == 0)
            {
                if (randomReward < 90)
                {
                    rewardID = 291;
                }
                else
                {
                    rewardID = 254;
                }
            }
            else
            {
                // Seasonal ids run from 208, 204, 200 in season 0 to 211, 207, 203 in season 3,
                // using the same below-1 and below-10 bands as fish.
                switch (season)
                {
                    case 0:
                        if (randomReward < 1)
                        {
                            rewardID = 208;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 204;
                        }
                        else
                        {
                            rewardID = 200;
                        }
                        break;
                    case 1:
                        if (randomReward < 1)
                        {
                            rewardID = 209;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 205;
                        }
                        else
                        {
                            rewardID = 201;
                        }
                        break;
                    case 2:
                        if (randomReward < 1)
                        {
                            rewardID = 210;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 206;
                        }
                        else
                        {
                            rewardID = 202;
                        }
                        break;
                    case 3:
                        if (randomReward < 1)
                        {
                            rewardID = 211;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 207;
                        }
                        else
                        {
                            rewardID = 203;
                        }
                        break;
                }
            }
        }
        else if (curLocation == "Deluca")
        {
            // Deluca always uses the seasonal column with the same ids as Town, and makes no
            // 1-in-5 location roll.
            switch (season)
            {
                case 0:
                    if (randomReward < 1)
                    {
                        rewardID = 208;
                    }
                    else if (randomReward < 10)
                    {
                        rewardID = 204;
                    }
                    else
                    {
                        rewardID = 200;
                    }
                    break;
                case 1:
                    if (randomReward < 1)
                    {
                        rewardID = 209;
                    }
                    else if (randomReward < 10)
                    {
                        rewardID = 205;
                    }
                    else
                    {
                        rewardID = 201;
                    }
                    break;
                case 2:
                    if (randomReward < 1)
                    {
                        rewardID = 210;
                    }
                    else if (randomReward < 10)
                    {
                        rewardID = 206;
                    }
                    else
                    {
                        rewardID = 202;
                    }
                    break;
                case 3:
                    if (randomReward < 1)
                    {
                        rewardID = 211;
                    }
                    else if (randomReward < 10)
                    {
                        rewardID = 207;
                    }
                    else
                    {
                        rewardID = 203;
                    }
                    break;
            }
        }
        else if (curLocation == "Endless Forest")
        {
            // Endless Forest location table: 255 below 90, otherwise 292. Its rare seasonal ids
            // are 212..215.
            if (Random.Range(0, 5) == 0)
            {
                if (randomReward < 90)
                {
                    rewardID = 255;
                }
                else
                {
                    rewardID = 292;
                }
            }
            else
            {
                if (randomReward < 1)
                {
                    isRare = true;
                }
                switch (season)
                {
                    case 0:
                        if (randomReward < 1)
                        {
                            rewardID = 212;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 204;
                        }
                        else
                        {
                            rewardID = 200;
                        }
                        break;
                    case 1:
                        if (randomReward < 1)
                        {
                            rewardID = 213;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 205;
                        }
                        else
                        {
                            rewardID = 201;
                        }
                        break;
                    case 2:
                        if (randomReward < 1)
                        {
                            rewardID = 214;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 206;
                        }
                        else
                        {
                            rewardID = 202;
                        }
                        break;
                    case 3:
                        if (randomReward < 1)
                        {
                            rewardID = 215;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 207;
                        }
                        else
                        {
                            rewardID = 203;
                        }
                        break;
                }
            }
        }
        else if (curLocation == "Dust Cavern")
        {
            // Dust Cavern location table: 294 below 90, otherwise 293. Its rare seasonal ids are
            // 216..219.
            if (Random.Range(0, 5) == 0)
            {
                if (randomReward < 90)
                {
                    rewardID = 294;
                }
                else
                {
                    rewardID = 293;
                }
            }
            else
            {
                if (randomReward < 1)
                {
                    isRare = true;
                }
                switch (season)
                {
                    case 0:
                        if (randomReward < 1)
                        {
                            rewardID = 216;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 204;
                        }
                        else
                        {
                            rewardID = 200;
                        }
                        break;
                    case 1:
                        if (randomReward < 1)
                        {
                            rewardID = 217;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 205;
                        }
                        else
                        {
                            rewardID = 201;
                        }
                        break;
                    case 2:
                        if (randomReward < 1)
                        {
                            rewardID = 218;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 206;
                        }
                        else
                        {
                            rewardID = 202;
                        }
                        break;
                    case 3:
                        if (randomReward < 1)
                        {
                            rewardID = 219;
                        }
                        else if (randomReward < 10)
                        {
                            rewardID = 207;
                        }
                        else
                        {
                            rewardID = 203;
                        }
                        break;
                }
            }
        }
        // Returns 200 when no branch assigned an id.
        return rewardID;
    }

    /// <summary>
    /// Sets the skin, hair and outfit layers to the same frame index, so the three stacked
    /// renderers stay in step. The index a must be valid in all three arrays. In this file it is
    /// called only while the layers' Animators are disabled.
    /// </summary>
    private void SetSpriteIndex(int a)
    {
        skinSpriteObj.sprite = skinSprite[a];
        hairSpriteObj.sprite = hairSprite[a];
        outfitSpriteObj.sprite = outfitSprite[a];
    }

    /// <summary>
    /// Plays the two-frame bug-net swing toward facingDir. Each branch shows a wind-up net sprite
    /// and body frame, waits 0.2 s, plays the sound, sends Request to adjacentObj[facingDir], then
    /// shows the follow-through frame for another 0.2 s. For directions 0 to 3 the body frames go 2
    /// to 1, 11 to 10, 4 to 5 and 7 to 8, and the net sprites are 2 * facingDir and 2 * facingDir +
    /// 1.
    /// </summary>
    private IEnumerator CatchBug()
    {
        bugNetObj.SetActive(true);
        // The Animators are disabled so that the frames set by SetSpriteIndex stay visible during
        // the swing.
        skinSpriteObj.GetComponent<Animator>().enabled = false;
        hairSpriteObj.GetComponent<Animator>().enabled = false;
        outfitSpriteObj.GetComponent<Animator>().enabled = false;
        if (facingDir == 0)
        {
            SetSpriteIndex(2);
            // A net z offset of -0.0001 or +0.0001 places the net just in front of or just behind
            // the player in depth. Facing 2 switches it from negative to positive z between the
            // two frames.
            bugNetObj.transform.localPosition = new Vector3(0, -0.06f, -0.0001f);
            bugNetObj.GetComponent<SpriteRenderer>().sprite = bugNetSprite[0];
            // Each frame lasts 0.2 s, so a full swing takes 0.4 s before the Animators are
            // restored.
            yield return new WaitForSeconds(0.2f);
            audio.PlayOneShot(bugNetSound, MenuScript.soundEffectsVolume);
            // Request is sent 0.2 s after the swing starts, so adjacentObj[facingDir] must be set
            // at that moment.
            adjacentObj[facingDir].SendMessage("Request");
            bugNetObj.GetComponent<SpriteRenderer>().sprite = bugNetSprite[1];
            SetSpriteIndex(1);
            yield return new WaitForSeconds(0.2f);
            bugNetObj.SetActive(false);
        }
        else if (facingDir == 1)
        {
            bugNetObj.transform.localPosition = new Vector3(0, -0.06f, 0.0001f);
            bugNetObj.GetComponent<SpriteRenderer>().sprite = bugNetSprite[2];
            SetSpriteIndex(11);
            yield return new WaitForSeconds(0.2f);
            audio.PlayOneShot(bugNetSound, MenuScript.soundEffectsVolume);
            adjacentObj[facingDir].SendMessage("Request");
            bugNetObj.GetComponent<SpriteRenderer>().sprite = bugNetSprite[3];
            SetSpriteIndex(10);
            yield return new WaitForSeconds(0.2f);
            bugNetObj.SetActive(false);
        }
        else if (facingDir == 2)
        {
            bugNetObj.transform.localPosition = new Vector3(0, -0.06f, -0.0001f);
            bugNetObj.GetComponent<SpriteRenderer>().sprite = bugNetSprite[4];
            SetSpriteIndex(4);
            yield return new WaitForSeconds(0.2f);
            audio.PlayOneShot(bugNetSound, MenuScript.soundEffectsVolume);
            adjacentObj[facingDir].SendMessage("Request");
            bugNetObj.transform.localPosition = new Vector3(0, -0.06f, 0.0001f);
            bugNetObj.GetComponent<SpriteRenderer>().sprite = bugNetSprite[5];
            SetSpriteIndex(5);
            yield return new WaitForSeconds(0.2f);
            bugNetObj.SetActive(false);
        } else if (facingDir == 3)
        {
            bugNetObj.transform.localPosition = new Vector3(0, -0.06f, 0.0001f);
            bugNetObj.GetComponent<SpriteRenderer>().sprite = bugNetSprite[6];
            SetSpriteIndex(7);
            yield return new WaitForSeconds(0.2f);
            audio.PlayOneShot(bugNetSound, MenuScript.soundEffectsVolume);
            adjacentObj[facingDir].SendMessage("Request");
            bugNetObj.GetComponent<SpriteRenderer>().sprite = bugNetSprite[7];
            SetSpriteIndex(8);
            yield return new WaitForSeconds(0.2f);
            bugNetObj.SetActive(false);
        }
        // The Animators are re-enabled even if facingDir matched no branch; in that case no frame
        // was shown and no Request was sent.
        skinSpriteObj.GetComponent<Animator>().enabled = true;
        hairSpriteObj.GetComponent<Animator>().enabled = true;
        outfitSpriteObj.GetComponent<Animator>().enabled = true;
        // The adjacent-object check runs as its own coroutine while this one waits 0.1 s.
        StartCoroutine(DelayedAdjacentObjectCheck(0.1f));
        yield return new WaitForSeconds(0.1f);
        // interacting is cleared, and elevation rechecked, only when the player is not
        // immobilized.
        if (!currentlyImmobilized)
        {
            interacting = false;
            AdjacentElevationCheck();
        }
    }
    
    /// <summary>
    /// Casts the rod toward facingDir. After a 0.2 s wind-up frame it plays the cast sound, shows
    /// the release frame, places the bobber 0.2 units away, sends RunAway to anything under the
    /// bobber and alerts one nearby catch. Unlike CatchBug, it leaves the Animators disabled when
    /// it finishes and ends by setting canReelIn.
    /// </summary>
    private IEnumerator Fishing()
    {
        fishingRodObj.SetActive(true);
        skinSpriteObj.GetComponent<Animator>().enabled = false;
        hairSpriteObj.GetComponent<Animator>().enabled = false;
        outfitSpriteObj.GetComponent<Animator>().enabled = false;
        if (facingDir == 0)
        {
            SetSpriteIndex(2);
            fishingRodObj.transform.localPosition = new Vector3(0, -0.06f, -0.0001f);
            fishingRodObj.GetComponent<SpriteRenderer>().sprite = fishingRodSprite[0];
            // Only the wind-up frame is timed; everything after the cast sound happens in the same
            // frame.
            yield return new WaitForSeconds(0.2f);
            audio.PlayOneShot(fishingSound, MenuScript.soundEffectsVolume);
            fishingRodObj.GetComponent<SpriteRenderer>().sprite = fishingRodSprite[1];
            SetSpriteIndex(1);
            // The bobber's z is its y multiplied by 0.001, so objects lower on screen get a
            // smaller z.
            bobber.transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y - 0.2f, (playerTransform.position.y - 0.2f) * 0.001f);
            bobber.SetActive(true);
            Vector2 ray = new Vector2(playerTransform.position.x, playerTransform.position.y - 0.05f - 0.2f);
            // A Raycast with a zero direction and zero distance tests only its start point against
            // layer mask 8192. That point is 0.05 below the bobber's centre, and whatever it hits
            // is sent RunAway.
            RaycastHit2D hit = Physics2D.Raycast(ray, Vector2.zero, 0, 8192);
            if (hit)
            {
                hit.transform.gameObject.SendMessage("RunAway");
            }
            // GetPotentialCatch chooses a candidate near the bobber. The result is stored in
            // potentialCatch and, when it is non-null, sent InterestedFish with the bobber's x and
            // y.
            potentialCatch = GetPotentialCatch(new Vector2(bobber.transform.position.x, bobber.transform.position.y));
            if (potentialCatch != null)
            {
                potentialCatch.SendMessage("InterestedFish", new Vector2(bobber.transform.position.x, bobber.transform.position.y));
            }
        }
        else if (facingDir == 1)
        {
            fishingRodObj.transform.localPosition = new Vector3(0, -0.06f, 0.0001f);
            fishingRodObj.GetComponent<SpriteRenderer>().sprite = fishingRodSprite[2];
            SetSpriteIndex(11);
            yield return new WaitForSeconds(0.2f);
            audio.PlayOneShot(fishingSound, MenuScript.soundEffectsVolume);
            fishingRodObj.GetComponent<SpriteRenderer>().sprite = fishingRodSprite[3];
            SetSpriteIndex(10);
            // A sideways cast keeps the bobber at the player's height, so its z comes from the
            // player's y.
            bobber.transform.position = new Vector3(playerTransform.position.x - 0.2f, playerTransform.position.y, playerTransform.position.y * 0.001f);
            bobber.SetActive(true);
            Vector2 ray = new Vector2(playerTransform.position.x - 0.2f, playerTransform.position.y - 0.05f);
            RaycastHit2D hit = Physics2D.Raycast(ray, Vector2.zero, 0, 8192);
            if (hit)
            {
                hit.transform.gameObject.SendMessage("RunAway");
            }
            potentialCatch = GetPotentialCatch(new Vector2(bobber.transform.position.x, bobber.transform.position.y));
            if (potentialCatch != null)
            {
                potentialCatch.SendMessage("InterestedFish", new Vector2(bobber.transform.position.x, bobber.transform.position.y));
            }
        }
        else if (facingDir == 2)
        {
            fishingRodObj.transform.localPosition = new Vector3(0, -0.06f, -0.0001f);
            fishingRodObj.GetComponent<SpriteRenderer>().sprite = fishingRodSprite[4];
            SetSpriteIndex(4);
            yield return new WaitForSeconds(0.2f);
            audio.PlayOneShot(fishingSound, MenuScript.soundEffectsVolume);
            // Facing 2 moves the rod from negative to positive z between frames, as the bug net
            // does.
            fishingRodObj.transform.localPosition = new Vector3(0, -0.06f, 0.0001f);
            fishingRodObj.GetComponent<SpriteRenderer>().sprite = fishingRodSprite[5];
            SetSpriteIndex(5);
            bobber.transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y + 0.2f, (playerTransform.position.y + 0.2f) * 0.001f);
            bobber.SetActive(true);
            Vector2 ray = new Vector2(playerTransform.position.x, playerTransform.position.y - 0.05f + 0.2f);
            RaycastHit2D hit = Physics2D.Raycast(ray, Vector2.zero, 0, 8192);
            if (hit)
            {
                hit.transform.gameObject.SendMessage("RunAway");
            }
            potentialCatch = GetPotentialCatch(new Vector2(bobber.transform.position.x, bobber.transform.position.y));
            if (potentialCatch != null)
            {
                potentialCatch.SendMessage("InterestedFish", new Vector2(bobber.transform.position.x, bobber.transform.position.y));
            }
        }
        else if (facingDir == 3)
        {
            fishingRodObj.transform.localPosition = new Vector3(0, -0.06f, 0.0001f);
            fishingRodObj.GetComponent<SpriteRenderer>().sprite = fishingRodSprite[6];
            SetSpriteIndex(7);
            yield return new WaitForSeconds(0.2f);
            audio.PlayOneShot(fishingSound, MenuScript.soundEffectsVolume);
            fishingRodObj.GetComponent<SpriteRenderer>().sprite = fishingRodSprite[7];
            SetSpriteIndex(8);
            bobber.transform.position = new Vector3(playerTransform.position.x + 0.2f, playerTransform.position.y, playerTransform.position.y * 0.001f);
            bobber.SetActive(true);
            Vector2 ray = new Vector2(playerTransform.position.x + 0.2f, playerTransform.position.y - 0.05f);
            RaycastHit2D hit = Physics2D.Raycast(ray, Vector2.zero, 0, 8192);
            if (hit)
            {
                hit.transform.gameObject.SendMessage("RunAway");
            }
            potentialCatch = GetPotentialCatch(new Vector2(bobber.transform.position.x, bobber.transform.position.y));
            if (potentialCatch != null)
            {
                potentialCatch.SendMessage("InterestedFish", new Vector2(bobber.transform.position.x, bobber.transform.position.y));
            }
        }
        // These flags are set only after a branch has run and its wait has finished. If facingDir
        // is outside 0..3 they are set at once and no bobber is shown.
        interacting = false;
        canReelIn = true;
        AdjacentElevationCheck();
    }

    /// <summary>
    /// Passes a package's hobby index and EXP amount to AddEXP unchanged.
    /// </summary>
    private void AddEXPPackage(PackageEXP p)
    {
        AddEXP(p.hobby, p.hobbyEXP);
    }

    /// <summary>
    /// Syncs the three passive-bonus slots with their UI. A slot is emptied (id -1, exp 0, object
    /// hidden) when it is already empty or its exp has reached the cap; otherwise it is shown with
    /// an icon and a bar. The cap is 10, or 15 once element 0 of the upgrade result for
    /// structureUpgradeEXP[29] reaches 10.
    /// </summary>
    private void RefreshPassiveBonuses()
    {
        int passiveBonusCap = 10;
        int[] upgradeLevel = GetUpgradeLevelAndRemainder(structureUpgradeEXP[29]);
        if (upgradeLevel[0] >= 10)
        {
            passiveBonusCap = 15;
        }
        for (int i = 0; i < 3; i++)
        {
            // At cap 10, a slot with exp 10 is cleared here, while exp 9 keeps it on screen.
            if (passiveBonusArray[i].id == -1 || passiveBonusArray[i].exp >= passiveBonusCap)
            {
                passiveBonusObj[i].SetActive(false);
                passiveBonusArray[i].id = -1;
                passiveBonusArray[i].exp = 0;
            }
            else
            {
                passiveBonusObj[i].SetActive(true);
                // Ids below 10 index hobbySprite directly; any id of 10 or more shows the single
                // dewdrop icon.
                if (passiveBonusArray[i].id < 10)
                {
                    passiveBonusImage[i].sprite = hobbySprite[passiveBonusArray[i].id];
                }
                else
                {
                    passiveBonusImage[i].sprite = passiveBonusDewdropSprite;
                }
                // The bar width is exp divided by 10; for example, exp 4 gives an x scale of 0.4.
                passiveBonusBar[i].transform.localScale = new Vector3((passiveBonusArray[i].exp / 10.0f), 1, 1);
            }
        }
    }

    /// <summary>
    /// Counts how many of the three slots hold hobbyID, adds 1 exp to each matching slot and plays
    /// its Animation, then returns the count plus up to two extra points based on the
    /// structureUpgradeEXP[29] level. For example, two matching slots at upgrade level 6 give 2 + 1
    /// + 1 = 4. No match always returns 0.
    /// </summary>
    private int CheckToTriggerPassiveBonuses(int hobbyID)
    {
        bool success = false;
        int bonus = 0;
        for (int i = 0; i < 3; i++)
        {
            if (passiveBonusArray[i].id == hobbyID)
            {
                passiveBonusObj[i].GetComponent<Animation>().Play();
                passiveBonusArray[i].exp++;
                success = true;
                bonus++;
            }
        }
        if (success)
        {
            audio.PlayOneShot(bonusSound, MenuScript.soundEffectsVolume);
            // Refreshing right after the exp increase empties any slot that has just reached the
            // cap, so that slot's final trigger still counts toward this bonus.
            RefreshPassiveBonuses();
        }
        int[] upgradeLevel = GetUpgradeLevelAndRemainder(structureUpgradeEXP[29]);
        // The upgrade extras require at least one match, so they never create a bonus on their
        // own.
        if (upgradeLevel[0] >= 3 && bonus > 0)
        {
            bonus++;
        }
        if (upgradeLevel[0] >= 6 && bonus > 0)
        {
            bonus++;
        }
        return bonus;
    }

    /// <summary>
    /// Places hobbyID in the first empty slot (id -1), scanning slots 0 to 2. When all three are
    /// full the new bonus is dropped, but the UI is still refreshed. Duplicate ids are allowed, and
    /// each copy triggers separately in CheckToTriggerPassiveBonuses.
    /// </summary>
    private void AddPassiveBonus(int hobbyID)
    {
        for (int i = 0; i < 3; i++)
        {
            if (passiveBonusArray[i].id == -1)
            {
                // The new slot is built from hobbyID and 0, and break stops the scan so that only
                // one slot is filled.
                passiveBonusArray[i] = new PassiveBonus(hobbyID, 0);
                break;
            }
        }
        RefreshPassiveBonuses();
    }

    /// <summary>
    /// After a 2 s wait, hides menuHangout and sets canFindDewdrops; this method never clears the
    /// flag.
    /// </summary>
    private IEnumerator EnableFindingDewdrops()
    {
        yield return new WaitForSeconds(2f);
        menuHangout.SetActive(false);
        canFindDewdrops = true;
    }

    /// <summary>
    /// Maps ids 1..13 to fixed Chinese remarks, with ids 1 and 7 inserting Name(). Any other id,
    /// including 0, returns string.Empty.
    /// </summary>
    private string GetDewdropsText(int id)
    {
        string s = string.Empty;
        switch (id)
        {
            case 1:
                s = Name() + "！我在地上找到了些露珠！";
                break;
            case 2:
                s = "哇……我找到了露珠！";
                break;
            case 3:
                s = "快过来看啊。我找到了露珠！";
                break;
            case 4:
                s = "我发现了一件稀有物品！哦，等一下……这是露珠。";
                break;
            case 5:
                s = "这个粘在我鞋底的是什么？";
                break;
            case 6:
                s = "我找到了露珠！好极了！";
                break;
            case 7:
                s = "哦，露珠！你应该把它们留着，" + Name() + "!";
                break;
            case 8:
                s = "是谁把露珠掉在这里了吗？";
                break;
            case 9:
                s = "紧急消息！我在地上发现了一些露珠！";
                break;
            case 10:
                s = "哦，天啊……有人把露珠落在这儿了！";
                break;
            case 11:
                s = "嗯？露珠？你把它们拿着吧。";
                break;
            case 12:
                s = "喔！这些亮晶晶的东西是什么？你把它们叫作露珠？";
                break;
            case 13:
                s = "我能感觉到黑暗在我的灵魂中燃烧。";
                break;
        }
        return s;
    }
}
