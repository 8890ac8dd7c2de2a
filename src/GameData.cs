/*
 * Holds one save's worth of game state as plain public fields, marked serializable so Unity's
 * serializer can write and read them, with no behaviour of its own. Most names match GameScript
 * fields, and arrays are indexed in parallel by slot, so questId[i], questType[i] and questQ[i]
 * describe the same quest. Only mapString, toolLevel and cutsceneLevel start with a value; the
 * other arrays stay null until assigned.
 */
using UnityEngine;

[System.Serializable]
public class GameData
{
    public string playerName;
    public string townName;
    public string title;
    public int skin;
    public int hair;
    public int color;
    public int outfit;

    public int dew;
    /// <summary>
    /// GameScript's calendar keeps day at 1 to 7 and week and season at 0 to 3, rolling each over
    /// into the next in IncreaseDate.
    /// </summary>
    public int day;
    public int week;
    public int season;
    public int year;
    public int daysPlayed;
    public int dayEXP;
    /// <summary>
    /// 100 on an ordinary day, 125 after a good night's sleep.
    /// </summary>
    public int maxDayEXP;
    public int steps;
    public string curLocation;
    public int curHouse;
    public Vector2 playerPos;

    public string mapString = string.Empty;
    public string mapObjectString;
    public string indoorMapObjectString;
    public string indoorMapObjectRotationString;
    public int[] bloomLevel;
    public int[] wallpaper;
    public int[] flooring;

    public int[] inventory;
    public int[] toolLevel = new int[5];
    public int[] cutsceneLevel = new int[20];
    public int[] discoverLevel;
    public int[] chestRewardID;
    public int[] chestRewardQ;

    public int[] itemStand;
    public int[] itemStandValue;
    public bool[] isMyItemInItemStand;

    public int[] hobbyEXP;
    public int[] hobbyEXPTemp;
    public int[] hobbyMilestone;
    public int[] townsfolkHeartEXP;
    public int[] townsfolkHeartEXPTemp;
    public int[] townsfolkTomorrowLevel;
    public int[] townsfolkMilestone;
    public int[] townsfolkLevel;
    public int[] townsfolkRomanceLevel;
    /// <summary>
    /// As GameScript uses it: a chat topic from 1 to 30 drawn each new day, set back to 0 once
    /// told.
    /// </summary>
    public int[] townsfolkTalkedTo;
    public int[] townsfolkHasDesk;
    public int[] townsfolkRequestLvl;
    public int[] townsfolkRequestLvlFirstTime;
    public Vector2[] townsfolkPositions;
    public int[] timesFlirted;
    public int[] timesDated;
    public bool complimentedToday;
    public bool canHangOutToday;

    public int[] savedMailSenderId;
    public int[] savedMailRewardId;
    public int[] savedMailRewardQ;
    public int[] savedMailType;
    public int[] savedMailIndexI;
    public int[] savedMailIndexA;

    public int[] questId;
    public int[] questQ;
    public int[] questQCompleted;
    public int[] questTownsfolk;
    /// <summary>
    /// Three quest slots: type 1 delivers an item, 2 counts hobby actions, 3 counts sales, 4 hands
    /// over a dish, and 0 is an empty slot that NewDay refills when the quest board stands.
    /// </summary>
    public int[] questType;
    public int[] questNeedToActivate;
    public int questsCompleted;

    public int curPersonalGoalBook;
    public int curPersonalGoalPage;
    public int[] personalGoalExp;
    public int[] personalGoalExpCap;
    public int[] tempPersonalGoalExp;

    public int[] passiveBonusIds;
    public int[] passiveBonusExp;
    /// <summary>
    /// Dewdrops waiting in the museum's donation box: 10 plus museumDonations at 6 stars, doubled
    /// at 10, and zeroed when the box is opened.
    /// </summary>
    public int passiveReward;
    public int passiveQ;
    public int coffeesHadToday;

    /// <summary>
    /// 112 days, four seasons of 28, each holding an event id or 0.
    /// </summary>
    public int[] calendarEvents;
    public bool didEventToday;
    public bool showedEventCutsceneToday;
    public int newEventScore;
    public int[] eventScore;
    public int[] eventInfoInt;
    public int[] eventInfoInt2;
    public string[] eventInfoString;

    public int townBeautyLvl;
    public int[] townWish;
    public int[] townWishLevel;
    public int[] structureUpgradeEXP;
    public bool[] alreadyDonatedToday;

    public int curMuseumWing;
    public int curMuseumRoom;
    public bool[] museumDonatedItem;
    public int museumMilestone;

    public int generalShopLevel;
    public int[] generalShopItemID;
    public int[] generalShopType;
    public int[] decorShopItemID;
    public int[] decorShopType;
    public int[] delucaItemShopId;
    public int[] delucaFurnitureShopId;
    public int delucaAnimalShopId;
    public int[] auctionHouseId;
    public Vector2[] spawnedDelucaFishPos;

    /// <summary>
    /// Twelve animals, three per kind in the order chicken, cow, pig, sheep by the sounds
    /// GameScript plays; a want of 282 asks for food and a drop of 0 means nothing to collect.
    /// </summary>
    public int[] farmAnimalLevel;
    public int[] farmAnimalWant;
    public int[] farmAnimalDrop;
    public Vector2[] farmAnimalPositions;

    public Vector2[] gobbyPositions;
    public int[] gobbyIds;
    public int[] gobbyRewards;

    public int[] bubblePotRecipeUnlocked;
    public int[] sizzlePanRecipeUnlocked;
    public int[] chopBoardRecipeUnlocked;
    public int[] recipeTimesCooked;
    public int[] recipeMasterpiecesCooked;
    public bool[] isMasterpiece;
    /// <summary>
    /// Eighteen dish slots, where -1 marks one emptied by a delivery and 999 the dewdrops a dish
    /// taken overnight left behind.
    /// </summary>
    public int[] pantryItem;
    public int[] activeIngredients;

    public bool usedSlotMachineThisWeek;
    public int[] casinoSlotId;
    public int[] casinoSpinId;
    public int[] tarottUnlock;
    public string[] poemString;

    public int forestSpritesFound;
    public int enteredForestCount;
    public int enteredCavernCount;
    public bool exploredForestToday;
    public bool exploredCavernToday;

    public int itemsGathered;
    public int oresMined;
    public int treesChopped;
    public int bugsCaught;
    public int fishCaught;
    public int cropsHarvested;
    public int itemsCrafted;
    public int museumDonations;
    public int townWishesMade;
    public int itemsSold;
    public int dewdropsEarned;
    public int structureDonations;
    public int eventsExperienced;
}
