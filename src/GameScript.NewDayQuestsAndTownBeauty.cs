using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
#pragma warning disable

public partial class GameScript : MonoBehaviour
{
    #region Calendar
    /// <summary>
    /// Moves the calendar on one day: days run 1 to 7, weeks 0 to 3 and seasons 0 to 3, as
    /// GetDayName, GetTodaysEvent and the calendar menu read them. A new season changes the scenery
    /// the way the season debug key does, and a new year refills the calendar.
    /// </summary>
    private void IncreaseDate()
    {
        daysPlayed++;
        day++;
        if (day > 7)
        {
            day = 1;
            week++;
            if (week > 3)
            {
                week = 0;
                season++;
                if (season > 3)
                {
                    season = 0;
                    year++;
                    NewYear();
                }
                if (season == 3)
                {
                    SetWinter();
                }
                else if (season == 2)
                {
                    SetAutumn();
                }
                else
                {
                    SetSpring();
                }
            }
        }
    }

    /// <summary>
    /// Clears the year's calendar and puts each season's events on free days of that season. Event
    /// ids come in blocks of twenty per season (spring 1-20, summer 21-40, autumn 41-60, winter
    /// 61-80), and only ids that GetEventName names are used. The first day of the year stays free.
    /// </summary>
    private void NewYear()
    {
        calendarEvents = new int[112];
        for (int s = 0; s < 4; s++)
        {
            for (int id = s * 20 + 1; id <= s * 20 + 20; id++)
            {
                string eventName = GetEventName(id);
                if (eventName == " " || eventName == string.Empty)
                {
                    continue;
                }
                int dayOfSeason = Random.Range(0, 28);
                while (calendarEvents[dayOfSeason + s * 28] != 0 || (s == 0 && dayOfSeason == 0))
                {
                    dayOfSeason = Random.Range(0, 28);
                }
                calendarEvents[dayOfSeason + s * 28] = id;
            }
        }
    }

    /// <summary>
    /// Runs while the screen is faded between NewDayMenu's date card and the fade-in. The date has
    /// already moved on, and EndOfDay has already added yesterday's temp EXP to the totals.
    /// </summary>
    private void NewDay()
    {
        // A good night's sleep gives a longer day; NewDayMenu reads 125 as the rested state.
        dayEXP = 0;
        if (goodNightsSleep)
        {
            maxDayEXP = 125;
            barDayProgress.sprite = sliceBarBG1;
        }
        else
        {
            maxDayEXP = 100;
            barDayProgress.sprite = sliceBarBG0;
        }
        goodNightsSleep = false;
        timeOfDay = 0;
        if (curLocation == "Town" || curLocation == "Deluca")
        {
            StartCoroutine(DayTime());
        }
        RefreshTopMenu();
        ResetPlayer();

        complimentedToday = false;
        canHangOutToday = true;
        exploredForestToday = false;
        exploredCavernToday = false;
        knockedOutToday = false;
        coffeesHadToday = 0;
        didEventToday = false;
        showedEventCutsceneToday = false;
        for (int i = 0; i < alreadyDonatedToday.Length; i++)
        {
            alreadyDonatedToday[i] = false;
        }

        for (int i = 0; i < 10; i++)
        {
            hobbyEXPPackage[i] = GetHeartExpPackage(hobbyEXP[i]);
            hobbyEXPTemp[i] = 0;
        }
        for (int i = 0; i < 20; i++)
        {
            townsfolkHeartExpPackage[i] = GetHeartExpPackage(townsfolkHeartEXP[i]);
        }

        // Every villager gets a new chat topic; GetRandomText sets it back to 0 once told.
        ResetDialogueLevels();
        for (int i = 1; i < 50; i++)
        {
            townsfolkTalkedTo[i] = Random.Range(1, 31);
        }
        CleanUpTownsfolk();
        ResetTownsfolk();

        ResetTreesAndCrops();
        GrowTrees();
        SpawnWeeds();
        SpawnMeteorite();
        if (quarryObj != null)
        {
            QuarrySpawn();
        }
        ResetFish();
        ResetBugs();
        ResetDelucaFish();

        // An owned animal with nothing pending either wants Animal Food or has left its product:
        // egg, milk, shroom or fleece by kind, sometimes the golden one from level 25.
        for (int i = 0; i < 12; i++)
        {
            if (farmAnimalLevel[i] > 0 && farmAnimalWant[i] == 0 && farmAnimalDrop[i] == 0)
            {
                if (Random.Range(0, 2) == 0)
                {
                    farmAnimalWant[i] = 282;
                }
                else
                {
                    farmAnimalDrop[i] = 241 + (i / 3) * 2;
                    if (farmAnimalLevel[i] >= 25 && Random.Range(0, 4) == 0)
                    {
                        farmAnimalDrop[i]++;
                    }
                }
            }
        }
        EnableFarmAnimals();
        for (int i = 0; i < 4; i++)
        {
            if (spawnedAnimalObj[i] != null && !PastureSurroundedByFence(i))
            {
                AnimalsMightRunAway(i);
            }
        }
        // The dish taken overnight leaves its dewdrops (999) in its slot, its masterpiece flag kept.
        int[] pantryBefore = (int[])pantryItem.Clone();
        RemoveRandomPantryItem();
        for (int i = 0; i < 18; i++)
        {
            if (pantryItem[i] != pantryBefore[i])
            {
                pantryItem[i] = 999;
            }
        }

        if (generalShopLevel > 0 && IndoorParentObj[25] != null)
        {
            InitializeGeneralShop();
        }
        if (IndoorParentObj[31] != null)
        {
            InitializeDecorShop();
        }
        if (GetUpgradeLevelAndRemainder(structureUpgradeEXP[28])[0] >= 3)
        {
            InitDelucaShops();
        }
        // A new week sets the casino's slot machine up again, to be played once more.
        if (day == 1)
        {
            InitSlotMachine();
        }
        if (discoverLevel[163] == 2)
        {
            InitTownWishes();
        }
        if (GetUpgradeLevelAndRemainder(structureUpgradeEXP[21])[0] >= 6)
        {
            SetResearcherReward();
        }

        if (questBoardObj != null)
        {
            for (int i = 0; i < 3; i++)
            {
                if (questType[i] == 0)
                {
                    GenerateQuest(i);
                }
            }
        }
        CheckForMail();
        if (mailList.Count > 0 && mailboxObj != null)
        {
            mailboxObj.SendMessage("EnableExcla", SendMessageOptions.DontRequireReceiver);
        }
    }
    #endregion

    #region Build items
    /// <summary>
    /// Name of build item id, the same names GetDiscoverLevel maps back to ids, plus the tools at
    /// 720-734 (three levels each of gloves, pickaxe, axe, bug net and fishing rod). Ids with no
    /// entry, such as wallpaper and flooring, return an empty string.
    /// </summary>
    private string GetBuildItemName(int id)
    {
        string thing = string.Empty;
        switch (id)
        {
            case 0: thing = "Dirt Road"; break;
            case 1: thing = "Tilled Soil"; break;
            case 2: thing = "Cobblestone Road"; break;

            case 40: thing = "Slimeapple Tree"; break;
            case 41: thing = "Plumberry Tree"; break;
            case 42: thing = "Peachot Tree"; break;
            case 43: thing = "Goldenbell Tree"; break;
            case 44: thing = "Sourpuck Tree"; break;
            case 45: thing = "Goop Tree"; break;
            case 46: thing = "Papayapa Tree"; break;
            case 47: thing = "Crescent Tree"; break;
            case 48: thing = "Ghost Tree"; break;
            case 49: thing = "Perfect Tree"; break;

            case 60: thing = "Tree Stump"; break;
            case 61: thing = "Magic Stump"; break;
            case 62: thing = "Golden Stump"; break;
            case 63: thing = "Stone Deposit"; break;
            case 64: thing = "Magicite Deposit"; break;
            case 65: thing = "Orichalcum Deposit"; break;

            case 80: thing = "Carrot"; break;
            case 81: thing = "Cabbage"; break;
            case 82: thing = "Potato"; break;
            case 83: thing = "Corn"; break;
            case 84: thing = "Motato"; break;
            case 85: thing = "Eggplant"; break;
            case 86: thing = "Onion"; break;
            case 87: thing = "Kacoomba"; break;
            case 88: thing = "Bloccoli"; break;
            case 89: thing = "Golden Carrot"; break;

            case 120: thing = "My House"; break;
            case 121: thing = "Willow's House"; break;
            case 122: thing = "Dalton's House"; break;
            case 123: thing = "Dudley's House"; break;
            case 124: thing = "Laura's House"; break;
            case 125: thing = "Bubsy's House"; break;
            case 126: thing = "Ash's House"; break;
            case 127: thing = "Lilith's House"; break;
            case 128: thing = "Zana's House"; break;
            case 129: thing = "Terric's House"; break;
            case 130: thing = "Mel's House"; break;
            case 131: thing = "Maximilian's House"; break;
            case 132: thing = "Iris's House"; break;
            case 133: thing = "Stranger's House"; break;

            case 160: thing = "Tavern"; break;
            case 161: thing = "Museum"; break;
            case 162: thing = "Lumber Mill"; break;
            case 163: thing = "My Office"; break;
            case 164: thing = "Marketplace"; break;
            case 165: thing = "General Shop"; break;
            case 166: thing = "Quarry"; break;
            case 167: thing = "Smelter"; break;
            case 168: thing = "Air Balloon Platform"; break;
            case 169: thing = "Coffee Shop"; break;
            case 170: thing = "Town Square"; break;
            case 171: thing = "Decor Shop"; break;
            case 172: thing = "Chicken Pasture"; break;
            case 173: thing = "Cow Pasture"; break;
            case 174: thing = "Pig Pasture"; break;
            case 175: thing = "Sheep Pasture"; break;

            case 200: thing = "Wood Fence"; break;
            case 201: thing = "Magic Fence"; break;
            case 202: thing = "Golden Fence"; break;
            case 203: thing = "Dark Fence"; break;
            case 204: thing = "Picket Fence"; break;
            case 205: thing = "Mailbox"; break;
            case 206: thing = "Well"; break;
            case 207: thing = "Calendar"; break;
            case 208: thing = "Quest Board"; break;
            case 209: thing = "Dew Orb"; break;
            case 210: thing = "Alm Totem"; break;
            case 211: thing = "Leif Totem"; break;
            case 212: thing = "Moonstone"; break;
            case 213: thing = "Sunstone"; break;
            case 214: thing = "White Lodestone"; break;

            case 220: thing = "Clover Statue"; break;
            case 221: thing = "Fossil Statue"; break;
            case 222: thing = "Log Statue"; break;
            case 223: thing = "Bee Statue"; break;
            case 224: thing = "Anchor Statue"; break;
            case 225: thing = "Carrot Statue"; break;
            case 226: thing = "Slimeapple Statue"; break;
            case 227: thing = "Hammer Statue"; break;
            case 228: thing = "Dewdrop Statue"; break;
            case 229: thing = "Monster Statue"; break;

            case 320: thing = "Plain Bed"; break;
            case 321: thing = "Leafy Bed"; break;
            case 322: thing = "Ocean Bed"; break;
            case 323: thing = "Wayfarer Bed"; break;
            case 324: thing = "Teacup Bed"; break;
            case 325: thing = "Vibrant Bed"; break;
            case 326: thing = "Furnace Bed"; break;
            case 327: thing = "Lightning Bed"; break;
            case 328: thing = "Moody Bed"; break;
            case 329: thing = "Knight's Bed"; break;
            case 330: thing = "Spirit Bed"; break;
            case 331: thing = "Airship Bed"; break;
            case 332: thing = "Fluffy Bed"; break;
            case 333: thing = "Dark Bed"; break;

            case 340: thing = "Traveler Bed"; break;
            case 341: thing = "Merchant Bed"; break;
            case 342: thing = "Heroic Bed"; break;
            case 343: thing = "Townsfolk Bed"; break;
            case 344: thing = "Researcher Bed"; break;
            case 345: thing = "Deciduous Bed"; break;
            case 346: thing = "Grotto Bed"; break;
            case 347: thing = "Affluent Bed"; break;

            case 360: thing = "Plain Table"; break;
            case 361: thing = "Dainty Table"; break;
            case 362: thing = "Cobalt Table"; break;
            case 363: thing = "Shanty Table"; break;
            case 364: thing = "Historian Table"; break;
            case 365: thing = "Birdnest Table"; break;
            case 366: thing = "Stone Table"; break;
            case 367: thing = "Wizard Table"; break;
            case 368: thing = "Modern Table"; break;
            case 369: thing = "Round Table"; break;
            case 370: thing = "Windswept Table"; break;
            case 371: thing = "Duel Table"; break;
            case 372: thing = "Princess Table"; break;
            case 373: thing = "Grayscale Table"; break;

            case 380: thing = "Traveler Table"; break;
            case 381: thing = "Merchant Table"; break;
            case 382: thing = "Heroic Table"; break;
            case 383: thing = "Townsfolk Table"; break;
            case 384: thing = "Researcher Table"; break;
            case 385: thing = "Deciduous Table"; break;
            case 386: thing = "Grotto Table"; break;
            case 387: thing = "Affluent Table"; break;

            case 400: thing = "Plain Chair"; break;
            case 401: thing = "Grand Oak Chair"; break;
            case 402: thing = "Adventurer's Chair"; break;
            case 403: thing = "Zen Chair"; break;
            case 404: thing = "Petal Chair"; break;
            case 405: thing = "Olive Chair"; break;
            case 406: thing = "Rocket Chair"; break;
            case 407: thing = "Lemon Chair"; break;
            case 408: thing = "Obsidian Chair"; break;
            case 409: thing = "Knight's Chair"; break;
            case 410: thing = "Creativity Chair"; break;
            case 411: thing = "Fireball Chair"; break;
            case 412: thing = "Cotton Candy Chair"; break;
            case 413: thing = "Grayscale Chair"; break;

            case 420: thing = "Traveler Chair"; break;
            case 421: thing = "Merchant Chair"; break;
            case 422: thing = "Heroic Chair"; break;
            case 423: thing = "Townsfolk Chair"; break;
            case 424: thing = "Researcher Chair"; break;
            case 425: thing = "Deciduous Chair"; break;
            case 426: thing = "Grotto Chair"; break;
            case 427: thing = "Affluent Chair"; break;

            case 440: thing = "Plain Lamp"; break;
            case 441: thing = "Rose Lamp"; break;
            case 442: thing = "Aqua Lamp"; break;
            case 443: thing = "Mahogany Lamp"; break;
            case 444: thing = "Candy Lamp"; break;
            case 445: thing = "Tranquil Lamp"; break;
            case 446: thing = "Lava Lamp"; break;
            case 447: thing = "Tower Lamp"; break;
            case 448: thing = "Tribal Lamp"; break;
            case 449: thing = "Heirloom Lamp"; break;
            case 450: thing = "Elegant Lamp"; break;
            case 451: thing = "Victory Lamp"; break;
            case 452: thing = "Bubblegum Lamp"; break;
            case 453: thing = "Monotone Lamp"; break;

            case 460: thing = "Traveler Lamp"; break;
            case 461: thing = "Merchant Lamp"; break;
            case 462: thing = "Heroic Lamp"; break;
            case 463: thing = "Townsfolk Lamp"; break;
            case 464: thing = "Researcher Lamp"; break;
            case 465: thing = "Deciduous Lamp"; break;
            case 466: thing = "Grotto Lamp"; break;
            case 467: thing = "Affluent Lamp"; break;

            case 480: thing = "Bookshelf"; break;
            case 481: thing = "Nightstand"; break;
            case 482: thing = "Dresser"; break;
            case 483: thing = "Desk"; break;
            case 484: thing = "Solemn Clock"; break;
            case 485: thing = "Alchemy Set"; break;
            case 486: thing = "Plant Research Set"; break;
            case 487: thing = "Fish Tank"; break;
            case 488: thing = "Toy Bear"; break;
            case 489: thing = "Slime Plush"; break;
            case 490: thing = "Onion Plush"; break;
            case 491: thing = "Desert Cactus"; break;
            case 492: thing = "Red Pansy"; break;
            case 493: thing = "Yellow Pansy"; break;
            case 494: thing = "Blue Pansy"; break;
            case 495: thing = "Obsidian Shrine"; break;
            case 496: thing = "Glamorous Mirror"; break;
            case 497: thing = "Stack of Donuts"; break;
            case 498: thing = "Golden Harp"; break;
            case 499: thing = "Little Sprout"; break;
            case 500: thing = "Kokonut Statue"; break;
            case 501: thing = "Odd Mask"; break;
            case 502: thing = "Paper Plane"; break;
            case 503: thing = "Weird Wardrobe"; break;
            case 504: thing = "Living Lamp"; break;
            case 505: thing = "Fancy Piano"; break;
            case 506: thing = "Hammock"; break;
            case 507: thing = "Deluca Circus Ball"; break;
            case 508: thing = "Glowing Rock"; break;
            case 509: thing = "Arts and Crafts"; break;
            case 510: thing = "Fire Chest"; break;
            case 511: thing = "Princess Wardrobe"; break;
            case 512: thing = "White Pillar"; break;

            case 520: thing = "Pet Cave Spider"; break;
            case 521: thing = "Mighty Ficus"; break;
            case 522: thing = "Sword of Legend"; break;
            case 523: thing = "Fisherman Trophy"; break;
            case 524: thing = "Dragon Egg"; break;
            case 525: thing = "Hot Tub"; break;
            case 526: thing = "Dumbbell"; break;
            case 527: thing = "Grandwizard Wand"; break;
            case 528: thing = "Celestial Slug"; break;
            case 529: thing = "House Crest"; break;
            case 530: thing = "Candy Case"; break;
            case 531: thing = "Epic Card Display"; break;
            case 532: thing = "Pink Orchid"; break;
            case 533: thing = "Dark Golem"; break;

            case 540: thing = "Crossroads Post"; break;
            case 541: thing = "Golden Dewdrop"; break;
            case 542: thing = "Suit of Armor"; break;
            case 543: thing = "Calm Bonsai"; break;
            case 544: thing = "Sparkly Geode"; break;
            case 545: thing = "Forest Fairy"; break;
            case 546: thing = "Sealed Dust"; break;
            case 547: thing = "Tree of Riches"; break;

            case 560: thing = "Dark Orchid"; break;
            case 561: thing = "Wamagotchi"; break;
            case 562: thing = "Purple Bookshelf"; break;
            case 563: thing = "Spirit Saxophone"; break;

            case 600: thing = "Beachy Sunset"; break;
            case 601: thing = "Blossoming Tulips"; break;
            case 602: thing = "Scroll of Victory"; break;
            case 603: thing = "Fisherman's Tale"; break;
            case 604: thing = "Solemn Map"; break;
            case 605: thing = "Abstract Art"; break;
            case 606: thing = "Ore Guide"; break;
            case 607: thing = "Magic Spell"; break;
            case 608: thing = "Peaceful Sky"; break;
            case 609: thing = "Pillar of Light"; break;
            case 610: thing = "Cute Rabbit"; break;
            case 611: thing = "Fire Tarott Card"; break;
            case 612: thing = "Cherry Blossom"; break;
            // 613 has a cost but no GetDiscoverLevel entry; Interact knows a painting by this name.
            case 613: thing = "Heroic Punch"; break;

            case 620: thing = "Weird Hieroglyph"; break;
            case 621: thing = "Chicken Lord"; break;
            case 622: thing = "Sassy Cow"; break;
            case 623: thing = "Pondering Piggy"; break;
            case 624: thing = "Fluffy Sheep"; break;

            case 640: thing = "Wizard Statue"; break;
            case 641: thing = "Cleric Statue"; break;
            case 642: thing = "Frog Statue"; break;
            case 643: thing = "Abyssal Shroomcap"; break;
            case 644: thing = "Heart Shroomcap"; break;
            case 645: thing = "Golden Shroomcap"; break;
            case 646: thing = "Blue Lily"; break;
            case 647: thing = "Red Lily"; break;
            case 648: thing = "Yellow Lily"; break;
            case 649: thing = "Treasure Chest"; break;
            case 650: thing = "Barrel"; break;
            case 651: thing = "Crate"; break;

            case 680: thing = "Dew Palm"; break;
            case 681: thing = "Goldfern"; break;
            case 682: thing = "Blue Corral"; break;
            case 683: thing = "Red Corral"; break;
            case 684: thing = "Square Hedge"; break;
            case 685: thing = "Round Hedge"; break;

            case 720: thing = "Novice Gloves"; break;
            case 721: thing = "Silver Gloves"; break;
            case 722: thing = "Golden Gloves"; break;
            case 723: thing = "Novice Pickaxe"; break;
            case 724: thing = "Silver Pickaxe"; break;
            case 725: thing = "Golden Pickaxe"; break;
            case 726: thing = "Novice Axe"; break;
            case 727: thing = "Silver Axe"; break;
            case 728: thing = "Golden Axe"; break;
            case 729: thing = "Novice Bug Net"; break;
            case 730: thing = "Silver Bug Net"; break;
            case 731: thing = "Golden Bug Net"; break;
            case 732: thing = "Novice Fishing Rod"; break;
            case 733: thing = "Silver Fishing Rod"; break;
            case 734: thing = "Golden Fishing Rod"; break;
        }
        return thing;
    }

    /// <summary>
    /// Picks up a tool lying at the facing spot. Unlock sets the tool level from the id and shows
    /// the unlock popup, which keeps input held until it is accepted.
    /// </summary>
    private void AcquireTool(int id)
    {
        Unlock(id);
        adjacentObj[facingDir].SetActive(false);
        Destroy(adjacentObj[facingDir]);
        AdjacentObjectCheck();
    }
    #endregion

    #region Quests
    /// <summary>
    /// One hobby action counts toward every hobby quest (type 2) for that hobby. A quest that is
    /// now complete flags the quest board.
    /// </summary>
    private void CheckQuestHobby(int hobby)
    {
        for (int i = 0; i < 3; i++)
        {
            if (questType[i] == 2 && questId[i] == hobby && questQCompleted[i] < questQ[i])
            {
                questQCompleted[i]++;
                if (questQCompleted[i] >= questQ[i])
                {
                    questNeedToActivate[i] = 1;
                    EnableQuestExcla();
                }
            }
        }
    }

    /// <summary>
    /// One item sold at the marketplace counts toward the first unfinished sell quest (type 3) for
    /// that item.
    /// </summary>
    private void CheckQuestSell(int itemId)
    {
        for (int i = 0; i < 3; i++)
        {
            if (questType[i] == 3 && questId[i] == itemId && questQCompleted[i] < questQ[i])
            {
                questQCompleted[i]++;
                if (questQCompleted[i] >= questQ[i])
                {
                    questNeedToActivate[i] = 1;
                    EnableQuestExcla();
                }
                break;
            }
        }
    }

    /// <summary>
    /// Shows the delivery button in the talk menu, with the item's or dish's picture, when this
    /// townsperson has a quest that can be handed over now (GetQuestToDeliver).
    /// </summary>
    private void CheckQuestDelivery(int townsfolk)
    {
        bDelivery.SetActive(false);
        int i = GetQuestToDeliver(townsfolk);
        if (i >= 0)
        {
            bDeliveryImage.sprite = questType[i] == 1 ? itemSprite[questId[i]] : recipeSprite[questId[i]];
            bDeliveryImage.SetNativeSize();
            bDelivery.SetActive(true);
        }
    }

    /// <summary>
    /// The quest slot of this townsperson's unfinished delivery quest (type 1) whose item is in the
    /// inventory, or food quest (type 4) whose dish is in the pantry; -1 when there is none.
    /// </summary>
    private int GetQuestToDeliver(int townsfolk)
    {
        for (int i = 0; i < 3; i++)
        {
            if (questTownsfolk[i] == townsfolk && questQCompleted[i] < questQ[i] &&
                ((questType[i] == 1 && inventory[questId[i]] > 0) || (questType[i] == 4 && System.Array.IndexOf(pantryItem, questId[i]) >= 0)))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// The talk menu's delivery button: the item (or the dish from the pantry) is handed over, the
    /// quest is done for the board to pay, and the townsperson's thanks begin.
    /// </summary>
    public void Deliver()
    {
        int i = GetQuestToDeliver(GetTownsfolkID(adjacentObj[facingDir].name));
        if (i < 0)
        {
            return;
        }
        if (questType[i] == 1)
        {
            inventory[questId[i]]--;
        }
        else
        {
            pantryItem[System.Array.IndexOf(pantryItem, questId[i])] = -1;
        }
        questQCompleted[i] = questQ[i];
        questNeedToActivate[i] = 1;
        EnableQuestExcla();
        audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
        talking = true;
        adjacentObj[facingDir].SendMessage("TurnToPlayer", playerTransform.position);
        BeginDeliverTalk(adjacentObj[facingDir].name);
    }
    #endregion

    #region Farm animals
    /// <summary>
    /// Opens the inventory to choose food for farm animal id, the way ItemStand opens it for a
    /// stand. SelectItem then takes the wanted item. The note stays up until the menu closes,
    /// since messages have no timer while givingAnimalFood is set.
    /// </summary>
    private void GiveAnimalFood(int id)
    {
        audio.PlayOneShot(clickSound, MenuScript.soundEffectsVolume);
        menuInventory.SetActive(true);
        for (int i = 0; i < 10; i++)
        {
            inventoryTopButton[i].SetActive(true);
            if (i < 5)
            {
                mainButton[i].interactable = false;
            }
        }
        SetButton(inventoryTopButton[0].gameObject);
        SetNavigationForTopInventoryButtons(0);
        givingAnimalFood = true;
        Camera.main.SendMessage("SetTarget", farmAnimalObj[id].transform);
        verticalArrow.transform.position = farmAnimalObj[id].transform.position;
        verticalArrow.SetActive(true);
        NotificationMessage(GetFarmAnimalName(id) + " wants " + GetItemName(farmAnimalWant[id]) + "!");
    }

    /// <summary>
    /// Collects the product farm animal id left today. It counts as gathering, like the other
    /// pick-ups.
    /// </summary>
    private IEnumerator AnimAcquireAnimalDrop(int id)
    {
        skinSpriteObj.GetComponent<Animator>().enabled = false;
        hairSpriteObj.GetComponent<Animator>().enabled = false;
        outfitSpriteObj.GetComponent<Animator>().enabled = false;
        int dropId = farmAnimalDrop[id];
        // Reach and pull-back frames per facing, the same pairs the other pick-ups use.
        if (facingDir == 0)
        {
            SetSpriteIndex(1);
        }
        else if (facingDir == 1)
        {
            SetSpriteIndex(10);
        }
        else if (facingDir == 2)
        {
            SetSpriteIndex(5);
        }
        else
        {
            SetSpriteIndex(8);
        }
        yield return new WaitForSeconds(0.2f);
        farmAnimalDrop[id] = 0;
        AddItem(dropId, 1);
        AddEXP(0, 1);
        SpawnItemSprite(dropId, farmAnimalObj[id].transform.position);
        farmAnimalObj[id].SendMessage("InitNormal");
        if (id < 3)
        {
            audio.PlayOneShot(chickenSound, MenuScript.soundEffectsVolume);
        }
        else if (id < 6)
        {
            audio.PlayOneShot(cowSound, MenuScript.soundEffectsVolume);
        }
        else if (id < 9)
        {
            audio.PlayOneShot(pigSound, MenuScript.soundEffectsVolume);
        }
        else
        {
            audio.PlayOneShot(sheepSound, MenuScript.soundEffectsVolume);
        }
        if (facingDir == 0)
        {
            SetSpriteIndex(2);
        }
        else if (facingDir == 1)
        {
            SetSpriteIndex(11);
        }
        else if (facingDir == 2)
        {
            SetSpriteIndex(4);
        }
        else
        {
            SetSpriteIndex(7);
        }
        yield return new WaitForSeconds(0.2f);
        if (facingDir == 2 || facingDir == 3)
        {
            axeObj.SetActive(false);
        }
        AddDayEXP(3);
        AddToPersonalGoals("Hobby_Perform", 0);
        CheckQuestHobby(0);
        skinSpriteObj.GetComponent<Animator>().enabled = true;
        hairSpriteObj.GetComponent<Animator>().enabled = true;
        outfitSpriteObj.GetComponent<Animator>().enabled = true;
        itemsGathered++;
        yield return new WaitForSeconds(0.05f);
        if (!menuUnlock.activeSelf && !currentlyImmobilized)
        {
            interacting = false;
        }
        AdjacentElevationCheck();
    }
    #endregion

    #region Townsfolk requests
    /// <summary>
    /// Request index (0-14, three desk pages of five) of a townsperson. Every townsperson gets the
    /// same kinds of request in the same order; the townsperson's id shifts which item, wallpaper,
    /// flooring or neighbour is asked for. type: "I" objects in the house, "O" objects around it,
    /// "W" wallpaper, "F" flooring, "P" distance to another house or building (negative info: at
    /// most that many tiles, positive: at least), "E" the ground the house stands on. For "I" and
    /// "O" an info of 0 asks for one and any other info for two.
    /// </summary>
    private TownsfolkRequest GetTownsfolkRequest(int townsfolk, int index)
    {
        TownsfolkRequest request = new TownsfolkRequest();
        int friend = townsfolk % 13 + 1;
        int rival = (townsfolk + 5) % 13 + 1;
        switch (index)
        {
            case 0:
                request.type = "I";
                request.id = 320 + townsfolk % 14;
                break;
            case 1:
                request.type = "O";
                request.id = 40 + townsfolk % 4;
                break;
            case 2:
                request.type = "W";
                request.id = 241 + townsfolk % 10;
                break;
            case 3:
                request.type = "P";
                request.id = 120 + friend;
                request.info = -15;
                break;
            case 4:
                request.type = "I";
                request.id = 360 + townsfolk % 14;
                break;
            case 5:
                request.type = "O";
                request.id = 40 + (townsfolk + 1) % 4;
                request.info = 1;
                break;
            case 6:
                request.type = "F";
                request.id = 281 + townsfolk % 10;
                break;
            case 7:
                request.type = "I";
                request.id = 400 + townsfolk % 14;
                break;
            case 8:
                // Town Square: the caller turns ids from 160 up into building 170 - 140 = 30.
                request.type = "P";
                request.id = 170;
                request.info = -20;
                break;
            case 9:
                request.type = "I";
                request.id = 440 + townsfolk % 14;
                break;
            case 10:
                request.type = "O";
                request.id = 220 + townsfolk % 10;
                break;
            case 11:
                request.type = "I";
                request.id = 400 + (townsfolk + 3) % 14;
                request.info = 1;
                break;
            case 12:
                request.type = "E";
                request.id = 120 + townsfolk;
                request.info = 1;
                break;
            case 13:
                request.type = "P";
                request.id = 120 + rival;
                request.info = 25;
                break;
            default:
                request.type = "I";
                request.id = 484 + townsfolk % 29;
                break;
        }

        string itemName = GetBuildItemName(request.id);
        string article = "a ";
        if (itemName != string.Empty && "AEIOU".IndexOf(itemName[0]) >= 0)
        {
            article = "an ";
        }
        if (request.type == "I")
        {
            if (request.info == 0)
            {
                request.desc = "I'd like " + article + itemName + " in my house.";
            }
            else
            {
                request.desc = "I'd like two " + itemName + "s in my house.";
            }
        }
        else if (request.type == "O")
        {
            if (request.info == 0)
            {
                request.desc = "I'd like " + article + itemName + " next to my house.";
            }
            else
            {
                request.desc = "I'd like two " + itemName + "s next to my house.";
            }
        }
        else if (request.type == "W")
        {
            request.desc = "I'd like this wallpaper in my house.";
        }
        else if (request.type == "F")
        {
            request.desc = "I'd like this flooring in my house.";
        }
        else if (request.type == "P")
        {
            string place;
            if (request.id >= 160)
            {
                place = "the " + itemName;
            }
            else
            {
                place = GetTownsfolkName(request.id - 120);
            }
            if (request.info < 0)
            {
                request.desc = "I'd like to live close to " + place + ".";
            }
            else
            {
                request.desc = "I'd like to live far away from " + place + ".";
            }
        }
        else
        {
            request.desc = "I'd like my house to stand on high ground.";
        }
        return request;
    }

    /// <summary>
    /// Counts the distinct objects named like build item objectId in the yard of a townsperson's
    /// house, the same tiles GetOpenSpaceAroundTownsfolkHouse picks from. No house gives 0.
    /// </summary>
    private int GetTotalObjectsAdjacentOutdoor(int townsfolk, int objectId)
    {
        if (townsfolkHouseObj[townsfolk] == null)
        {
            return 0;
        }
        string objectName = GetBuildItemName(objectId);
        List<GameObject> found = new List<GameObject>();
        float posX = townsfolkHouseObj[townsfolk].transform.position.x;
        float posY = townsfolkHouseObj[townsfolk].transform.position.y;
        for (int i = -4; i < 2; i++)
        {
            for (int j = -3; j < 7; j++)
            {
                Vector2 origin = new Vector2(posX + j * 0.1f, posY + i * 0.1f - 0.05f);
                RaycastHit2D hit = Physics2D.Raycast(origin, Vector2.zero, 0f, 1024);
                if (hit && hit.transform.gameObject.name == objectName && !found.Contains(hit.transform.gameObject))
                {
                    found.Add(hit.transform.gameObject);
                }
            }
        }
        return found.Count;
    }

    /// <summary>
    /// Straight-line distance between two houses or buildings in tiles (0.1 units), rounded. Both
    /// must be placed.
    /// </summary>
    private int GetDistanceBetweenTwoStructures(int a, int b)
    {
        float distance = Vector3.Distance(townsfolkHouseObj[a].transform.position, townsfolkHouseObj[b].transform.position);
        return (int)Mathf.Round(distance * 10f);
    }

    /// <summary>
    /// Share of the fifteen requests that are fulfilled (level 2), rounded down.
    /// </summary>
    private int GetRequestPercent(int townsfolk)
    {
        int count = 0;
        for (int i = 0; i < 15; i++)
        {
            if (townsfolkRequestLvl[townsfolk, i] == 2)
            {
                count++;
            }
        }
        return count * 100 / 15;
    }
    #endregion

    #region Museum
    /// <summary>
    /// Fills the museum's passive donation box, which opens at 6 stars and gives twice as much at
    /// 10. Visitors give more the more the museum holds.
    /// </summary>
    private void SetResearcherReward()
    {
        int[] museumLevel = GetUpgradeLevelAndRemainder(structureUpgradeEXP[21]);
        if (museumLevel[0] >= 10)
        {
            passiveReward = (10 + museumDonations) * 2;
        }
        else if (museumLevel[0] >= 6)
        {
            passiveReward = 10 + museumDonations;
        }
    }

    private void OpenResearcherChest()
    {
        if (passiveReward > 0)
        {
            audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);
            SpawnItemSprite(9999, adjacentObj[facingDir].transform.position);
            AddDewdrops(passiveReward);
            passiveReward = 0;
            RefreshMuseumFrontRoom();
            StartCoroutine(DelayedSetInteracting());
        }
        else if (GetUpgradeLevelAndRemainder(structureUpgradeEXP[21])[0] >= 6)
        {
            TalkToSelf("The donation box is empty. Visitors will fill it up again!");
        }
        else
        {
            TalkToSelf("A donation box for the museum. It opens once the museum has 6 stars.");
        }
    }
    #endregion

    #region Town beauty
    /// <summary>
    /// Flower count (0-6) for a beauty level. GetTownBeautyTag and SetBeautyFlowers share it.
    /// </summary>
    private int GetTownBeautyTier(int beauty)
    {
        int[] thresholds = { 500, 1000, 2000, 3000, 5000, 8000 };
        int tier = 0;
        for (int i = 0; i < thresholds.Length; i++)
        {
            if (beauty >= thresholds[i])
            {
                tier = i + 1;
            }
        }
        return tier;
    }

    private string GetTownBeautyTag(int beauty)
    {
        string tag = string.Empty;
        switch (GetTownBeautyTier(beauty))
        {
            case 0:
                tag = "Drab";
                break;
            case 1:
                tag = "Plain";
                break;
            case 2:
                tag = "Pleasant";
                break;
            case 3:
                tag = "Charming";
                break;
            case 4:
                tag = "Lovely";
                break;
            case 5:
                tag = "Beautiful";
                break;
            case 6:
                tag = "Magnificent";
                break;
        }
        return tag;
    }

    /// <summary>
    /// Sprite 1 of BeautyFlower is a bloomed flower and sprite 0 a bud; one bloom per tier.
    /// </summary>
    private void SetBeautyFlowers(int beauty)
    {
        int tier = GetTownBeautyTier(beauty);
        for (int i = 0; i < 6; i++)
        {
            if (i < tier)
            {
                beautyFlowerImage[i].sprite = spriteBeautyFlower[1];
            }
            else
            {
                beautyFlowerImage[i].sprite = spriteBeautyFlower[0];
            }
        }
    }

    /// <summary>
    /// Beauty of the town as it stands: 100 per house, 200 per building plus 50 per upgrade level
    /// above 1, half the shop value of each town decoration, 20 per fruit tree, less 20 per weed.
    /// Never below 0.
    /// </summary>
    private int CalculateTownBeauty()
    {
        int beauty = GetTotalHouses() * 100;
        for (int i = 20; i < 40; i++)
        {
            if (townsfolkHouseObj[i] != null)
            {
                beauty += 200 + (GetUpgradeLevelAndRemainder(structureUpgradeEXP[i])[0] - 1) * 50;
            }
        }
        for (int i = 0; i < 60; i++)
        {
            if (spawnedTownDecorObj[i] != null)
            {
                beauty += GetBuildItemValue(GetDiscoverLevel(spawnedTownDecorObj[i].name)) / 2;
            }
        }
        beauty += GetTotalFruitTrees()[0] * 20;
        beauty -= GetTotalWeeds()[0] * 20;
        if (beauty < 0)
        {
            beauty = 0;
        }
        return beauty;
    }

    /// <summary>
    /// The appraisal stand: shows the last appraised beauty with its tag and flowers, and the
    /// Appraise button that runs OldTownBeauty.
    /// </summary>
    private void TownBeauty()
    {
        interacting = true;
        audio.PlayOneShot(inventorySound, MenuScript.soundEffectsVolume);
        oldTownBeautyLvl = townBeautyLvl;
        appraising = false;
        txtTownBeautyLvl.text = string.Empty + townBeautyLvl;
        txtTownBeautyTag.text = GetTownBeautyTag(townBeautyLvl);
        SetBeautyFlowers(townBeautyLvl);
        panelTownBeauty.SetActive(false);
        menuOldTownBeauty.SetActive(false);
        bAppraise.SetActive(true);
        menuTownBeauty.SetActive(true);
        SetButton(bAppraise);
    }

    /// <summary>
    /// The second stand lists what CalculateTownBeauty counts, with the decoration limit.
    /// </summary>
    private void TownBeauty2()
    {
        interacting = true;
        audio.PlayOneShot(inventorySound, MenuScript.soundEffectsVolume);
        txtTownObjectsName.text = "Houses\nBuildings\nDecorations\nFruit Trees\nWeeds";
        txtTownObjects.text = GetTotalHouses() + "\n" + GetTotalStructures() + "\n" + GetTotalTownDecor()[0] + "/" + (15 + townWishLevel[5] * 5)
            + "\n" + GetTotalFruitTrees()[0] + "\n" + GetTotalWeeds()[0];
        menuTownBeauty2.SetActive(true);
    }
    #endregion

    #region Interact
    /// <summary>
    /// What the statue says about the player: the hobby with the most EXP, or the hero line before
    /// any hobby has EXP.
    /// </summary>
    private string GetPersonalityText()
    {
        int best = -1;
        int bestEXP = 0;
        for (int i = 0; i < 10; i++)
        {
            if (hobbyEXP[i] > bestEXP)
            {
                bestEXP = hobbyEXP[i];
                best = i;
            }
        }
        string text = "the hero who saved Solemn.";
        switch (best)
        {
            case 0:
                text = "who never walks past anything worth picking up.";
                break;
            case 1:
                text = "who has never met a rock they didn't want to mine.";
                break;
            case 2:
                text = "who can chop down any tree in Solemn.";
                break;
            case 3:
                text = "whose bug net is always at the ready.";
                break;
            case 4:
                text = "who would rather be fishing.";
                break;
            case 5:
                text = "who grows the finest crops around.";
                break;
            case 6:
                text = "whose cooking is loved by the whole town.";
                break;
            case 7:
                text = "who can craft anything out of anything.";
                break;
            case 8:
                text = "the shrewdest merchant in Solemn.";
                break;
            case 9:
                text = "collector of Tarott Monster cards.";
                break;
        }
        return text;
    }

    /// <summary>
    /// Seats the player on the seat in the facing direction, nudged 0.1 toward it as SitOnChair
    /// does, and keeps the old spot for StopSitting.
    /// </summary>
    private void SitOnBench()
    {
        sitting = true;
        audio.PlayOneShot(sitSound, MenuScript.soundEffectsVolume);
        lastPositionBeforeSitting = playerTransform.position;
        PlayerController.pos = GetSeatPosition();
        playerTransform.SendMessage("SitOnBench");
    }

    /// <summary>
    /// The mayor's chair in the office seats the player and opens the town wishes; closing the
    /// wishes with Cancel stands the player up again.
    /// </summary>
    private void SitInMayorsChair()
    {
        sitting = true;
        audio.PlayOneShot(sitSound, MenuScript.soundEffectsVolume);
        lastPositionBeforeSitting = playerTransform.position;
        PlayerController.pos = GetSeatPosition();
        playerTransform.SendMessage("SitInMayorsChair");
        menuTownWishes.SetActive(true);
        RefreshTownWishes();
    }

    private Vector3 GetSeatPosition()
    {
        Vector3 p = playerTransform.position;
        if (facingDir == 0)
        {
            return new Vector3(p.x, p.y - 0.1f, p.y * 0.001f);
        }
        else if (facingDir == 1)
        {
            return new Vector3(p.x - 0.1f, p.y, p.y * 0.001f);
        }
        else if (facingDir == 2)
        {
            return new Vector3(p.x, p.y + 0.1f, p.y * 0.001f);
        }
        return new Vector3(p.x + 0.1f, p.y, p.y * 0.001f);
    }

    /// <summary>
    /// The balloon table opens the travel map. Only the close button and Cancel are handled here.
    /// </summary>
    private void AirBalloonMenu()
    {
        interacting = true;
        audio.PlayOneShot(inventorySound, MenuScript.soundEffectsVolume);
        txtAirBalloonTownName.text = TownName();
        solemnMapTarget = solemnMap.anchoredPosition;
        menuAirBalloon.SetActive(true);
    }

    /// <summary>
    /// A gobby's gift, once per gobby (gobbyRewards). Dialogue sends this when a gobby's talk ends;
    /// the gobby is the object the player faces, named by its slot. A plain gobby gives something
    /// it found, a traveler something from the coast, a merchant a Deluca Coin.
    /// </summary>
    private void GobbyReward()
    {
        if (adjacentObj[facingDir] == null)
        {
            return;
        }
        int slot;
        if (!int.TryParse(adjacentObj[facingDir].name, out slot) || gobbyRewards[slot] == 0)
        {
            return;
        }
        gobbyRewards[slot] = 0;
        int reward;
        if (gobbyIds[slot] == 2)
        {
            reward = 280;
        }
        else if (gobbyIds[slot] == 1)
        {
            reward = Random.Range(284, 287);
        }
        else
        {
            int[] finds = { 254, 255, 256, 288 };
            reward = finds[Random.Range(0, finds.Length)];
        }
        AddItem(reward, 1);
        SpawnItemSprite(reward, adjacentObj[facingDir].transform.position);
        // The personal goal of items had from gobbies (goal 67) counts each gift.
        AddToPersonalGoals("Talk_Gobby");
    }
    #endregion

    #region Messages from the player
    /// <summary>
    /// PlayerController sends this when it walks into an item (a layer 12 trigger named with the
    /// item id), and keeps the item until PickupSuccess destroys it.
    /// </summary>
    private void PickupItem(PackagePickup p)
    {
        AddItem(p.id, 1);
        StartCoroutine(HandBackPickup());
    }

    /// <summary>PlayerController takes the item's object only after sending PickupItem, so its PickupSuccess is sent a frame later.</summary>
    private IEnumerator HandBackPickup()
    {
        yield return null;
        playerTransform.SendMessage("PickupSuccess");
    }

    /// <summary>
    /// PlayerController sends this for a path trigger (layer 15), even while interacting, so
    /// changingPaths keeps one walk from starting two trips. A path leads out of the Endless Forest
    /// or the Dust Cavern on foot to its entrance; elsewhere nothing happens. The trigger's number
    /// does not change the destination.
    /// </summary>
    private void Path(int pathId)
    {
        if (changingPaths)
        {
            return;
        }
        string destination = string.Empty;
        if (curLocation == "Endless Forest")
        {
            destination = "Forest Entrance";
        }
        else if (curLocation == "Dust Cavern")
        {
            destination = "Cavern Entrance";
        }
        if (destination != string.Empty)
        {
            changingPaths = true;
            interacting = true;
            TravelToLocation(destination);
            StartCoroutine(StopChangingPaths());
        }
    }

    private IEnumerator StopChangingPaths()
    {
        // Longer than TravelToLocation's fade, so the new area is in place first.
        yield return new WaitForSeconds(1f);
        changingPaths = false;
    }
    #endregion
}
