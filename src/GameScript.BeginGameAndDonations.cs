/*
 * Loads a saved game into the live GameScript fields, sets up the scene from them, and runs
 * structure donations with their progress animation. SetData2 copies each value from a GameData
 * and puts in freshly sized arrays or defaults wherever a saved array is null. It then waits
 * briefly and calls BeginGame, which resets menus and flags, loads sprite sheets, refreshes the UI
 * and starts either InitFirstTime or InitGame. Donate spends the cost and starts AnimateDonate,
 * which fills the bar and raises structureUpgradeEXP by one. On levels 3, 6 and 10 of a building
 * it runs UpgradeStructure, a camera scene that reopens the donation menu when it ends.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public partial class GameScript : MonoBehaviour
{
	/// <summary>
	/// Runs as a coroutine. It expects pantryItem to hold at least 18 slots, hobbyEXPPackage 10 and
	/// townsfolkHeartExpPackage 20. It writes into gameData in two places: it turns a daysPlayed of
	/// 0 into 1, and it clears the exp of empty passive bonus slots.
	/// </summary>
	private System.Collections.IEnumerator SetData2(GameData gameData)
	{
		forestSpritesFound = gameData.forestSpritesFound;
		// Every pantry slot starts as -1. The saved pantry array takes its place further down only
		// when it is not null.
		for(int i = 0; i < 18; i++)
		{
			pantryItem[i] = -1;
		}
		maxDayEXP = gameData.maxDayEXP;
		// A stored 0 means no value was saved, so the day length falls back to 100.
		if(maxDayEXP == 0)
		{
			maxDayEXP = 100;
		}
		// Only exactly 125 shows the bonus marker and the alternate bar sprite. Every other value,
		// the default 100 included, shows the plain bar.
		if(maxDayEXP == 125)
		{
			bonusPlus.SetActive(value: true);
			barDayProgress.sprite = sliceBarBG1;
		}
		else
		{
			bonusPlus.SetActive(value: false);
			barDayProgress.sprite = sliceBarBG0;
		}
		// This and the blocks that follow share one pattern. A null saved array becomes a
		// zero-filled array of fixed size. A non-null one is used as the same array reference, so
		// later changes to the field also appear in gameData.
		if(gameData.townsfolkHasDesk == null)
		{
			townsfolkHasDesk = new int[20];
		}
		else
		{
			townsfolkHasDesk = gameData.townsfolkHasDesk;
		}
		// The sender array is also replaced when it holds fewer than 20 entries, because the loop
		// below reads indexes 0 to 19. The other five mail arrays are only checked for null, so
		// each must have at least 20 entries.
		if(gameData.savedMailSenderId == null || gameData.savedMailSenderId.Length < 20)
		{
			savedMailSenderId = new int[20];
		}
		else
		{
			savedMailSenderId = gameData.savedMailSenderId;
		}
		if(gameData.savedMailRewardId == null)
		{
			savedMailRewardId = new int[20];
		}
		else
		{
			savedMailRewardId = gameData.savedMailRewardId;
		}
		if(gameData.savedMailRewardQ == null)
		{
			savedMailRewardQ = new int[20];
		}
		else
		{
			savedMailRewardQ = gameData.savedMailRewardQ;
		}
		if(gameData.savedMailType == null)
		{
			savedMailType = new int[20];
		}
		else
		{
			savedMailType = gameData.savedMailType;
		}
		if(gameData.savedMailIndexI == null)
		{
			savedMailIndexI = new int[20];
		}
		else
		{
			savedMailIndexI = gameData.savedMailIndexI;
		}
		if(gameData.savedMailIndexA == null)
		{
			savedMailIndexA = new int[20];
		}
		else
		{
			savedMailIndexA = gameData.savedMailIndexA;
		}
		// A sender id of 0 marks an empty slot. Each non-zero slot becomes one Mail appended to
		// mailList. The list is not cleared first, so a second load appends to what is already
		// there.
		for(int j = 0; j < 20; j++)
		{
			if(savedMailSenderId[j] != 0)
			{
				mailList.Add(new Mail(savedMailSenderId[j], savedMailRewardId[j], savedMailRewardQ[j], savedMailType[j], savedMailIndexI[j], savedMailIndexA[j]));
			}
		}
		questsCompleted = gameData.questsCompleted;
		steps = gameData.steps;
		curLocation = gameData.curLocation;
		// Replaces the value just read, so a load always starts in "Town" whatever location was
		// saved.
		curLocation = "Town";
		enteredForestCount = gameData.enteredForestCount;
		enteredCavernCount = gameData.enteredCavernCount;
		tarottUnlock = gameData.tarottUnlock;
		// These two checks run after the copy, so null is tested on the field itself rather than
		// on gameData.
		if(tarottUnlock == null)
		{
			tarottUnlock = new int[24];
		}
		poemString = gameData.poemString;
		if(poemString == null)
		{
			poemString = new string[5];
		}
		townBeautyLvl = gameData.townBeautyLvl;
		usedSlotMachineThisWeek = gameData.usedSlotMachineThisWeek;
		casinoSlotId = gameData.casinoSlotId;
		casinoSpinId = gameData.casinoSpinId;
		didEventToday = gameData.didEventToday;
		newEventScore = gameData.newEventScore;
		showedEventCutsceneToday = gameData.showedEventCutsceneToday;
		exploredForestToday = gameData.exploredForestToday;
		exploredCavernToday = gameData.exploredCavernToday;
		itemsGathered = gameData.itemsGathered;
		oresMined = gameData.oresMined;
		treesChopped = gameData.treesChopped;
		bugsCaught = gameData.bugsCaught;
		fishCaught = gameData.fishCaught;
		cropsHarvested = gameData.cropsHarvested;
		itemsCrafted = gameData.itemsCrafted;
		museumDonations = gameData.museumDonations;
		townWishesMade = gameData.townWishesMade;
		itemsSold = gameData.itemsSold;
		dewdropsEarned = gameData.dewdropsEarned;
		structureDonations = gameData.structureDonations;
		eventsExperienced = gameData.eventsExperienced;
		passiveReward = gameData.passiveReward;
		passiveQ = gameData.passiveQ;
		eventInfoInt = gameData.eventInfoInt;
		eventInfoInt2 = gameData.eventInfoInt2;
		eventInfoString = gameData.eventInfoString;
		if(gameData.decorShopItemID == null)
		{
			decorShopItemID = new int[6];
		}
		else
		{
			decorShopItemID = gameData.decorShopItemID;
		}
		if(gameData.decorShopType == null)
		{
			decorShopType = new int[6];
		}
		else
		{
			decorShopType = gameData.decorShopType;
		}
		museumMilestone = gameData.museumMilestone;
		if(gameData.hobbyMilestone == null)
		{
			hobbyMilestone = new int[20];
		}
		else
		{
			hobbyMilestone = gameData.hobbyMilestone;
		}
		if(gameData.townsfolkMilestone == null)
		{
			townsfolkMilestone = new int[20];
		}
		else
		{
			townsfolkMilestone = gameData.townsfolkMilestone;
		}
		if(gameData.timesFlirted == null)
		{
			timesFlirted = new int[20];
		}
		else
		{
			timesFlirted = gameData.timesFlirted;
		}
		if(gameData.timesDated == null)
		{
			timesDated = new int[20];
		}
		else
		{
			timesDated = gameData.timesDated;
		}
		if(gameData.spawnedDelucaFishPos == null)
		{
			spawnedDelucaFishPos = new Vector2[9];
		}
		else
		{
			spawnedDelucaFishPos = gameData.spawnedDelucaFishPos;
		}
		if(gameData.farmAnimalLevel == null)
		{
			farmAnimalLevel = new int[12];
		}
		else
		{
			farmAnimalLevel = gameData.farmAnimalLevel;
		}
		if(gameData.farmAnimalWant == null)
		{
			farmAnimalWant = new int[12];
		}
		else
		{
			farmAnimalWant = gameData.farmAnimalWant;
		}
		if(gameData.farmAnimalDrop == null)
		{
			farmAnimalDrop = new int[12];
		}
		else
		{
			farmAnimalDrop = gameData.farmAnimalDrop;
		}
		if(gameData.delucaItemShopId == null)
		{
			delucaItemShopId = new int[5];
		}
		else
		{
			delucaItemShopId = gameData.delucaItemShopId;
		}
		if(gameData.auctionHouseId == null)
		{
			auctionHouseId = new int[4];
		}
		else
		{
			auctionHouseId = gameData.auctionHouseId;
		}
		if(gameData.delucaFurnitureShopId == null)
		{
			delucaFurnitureShopId = new int[5];
		}
		else
		{
			delucaFurnitureShopId = gameData.delucaFurnitureShopId;
		}
		delucaAnimalShopId = gameData.delucaAnimalShopId;
		if(gameData.eventScore == null)
		{
			eventScore = new int[200];
		}
		else
		{
			eventScore = gameData.eventScore;
		}
		if(gameData.calendarEvents == null)
		{
			calendarEvents = new int[112];
		}
		else
		{
			calendarEvents = gameData.calendarEvents;
		}
		if(gameData.townWish == null)
		{
			townWish = new int[4];
		}
		else
		{
			townWish = gameData.townWish;
		}
		if(gameData.townWishLevel == null)
		{
			townWishLevel = new int[200];
		}
		else
		{
			townWishLevel = gameData.townWishLevel;
		}
		if(gameData.questId == null)
		{
			questId = new int[3];
		}
		else
		{
			questId = gameData.questId;
		}
		if(gameData.questQ == null)
		{
			questQ = new int[3];
		}
		else
		{
			questQ = gameData.questQ;
		}
		if(gameData.questQCompleted == null)
		{
			questQCompleted = new int[3];
		}
		else
		{
			questQCompleted = gameData.questQCompleted;
		}
		if(gameData.questTownsfolk == null)
		{
			questTownsfolk = new int[3];
		}
		else
		{
			questTownsfolk = gameData.questTownsfolk;
		}
		if(gameData.questType == null)
		{
			questType = new int[3];
		}
		else
		{
			questType = gameData.questType;
		}
		if(gameData.questNeedToActivate == null)
		{
			questNeedToActivate = new int[3];
		}
		else
		{
			questNeedToActivate = gameData.questNeedToActivate;
		}
		if(gameData.alreadyDonatedToday == null)
		{
			alreadyDonatedToday = new bool[60];
		}
		else
		{
			alreadyDonatedToday = gameData.alreadyDonatedToday;
		}
		if(gameData.structureUpgradeEXP == null)
		{
			structureUpgradeEXP = new int[60];
		}
		else
		{
			structureUpgradeEXP = gameData.structureUpgradeEXP;
		}
		// With no saved shop, all 6 slots get item id -1 and type 0. With a saved shop,
		// generalShopType is taken without its own null check.
		generalShopLevel = gameData.generalShopLevel;
		if(gameData.generalShopItemID == null)
		{
			generalShopItemID = new int[6];
			generalShopType = new int[6];
			for(int k = 0; k < 6; k++)
			{
				generalShopItemID[k] = -1;
				generalShopType[k] = 0;
			}
		}
		else
		{
			generalShopItemID = gameData.generalShopItemID;
			generalShopType = gameData.generalShopType;
		}
		if(gameData.townsfolkTalkedTo == null)
		{
			townsfolkTalkedTo = new int[50];
		}
		else
		{
			townsfolkTalkedTo = gameData.townsfolkTalkedTo;
		}
		curMuseumWing = gameData.curMuseumWing;
		curMuseumRoom = gameData.curMuseumRoom;
		if(gameData.townsfolkLevel == null)
		{
			townsfolkLevel = new int[50];
		}
		else
		{
			townsfolkLevel = gameData.townsfolkLevel;
		}
		if(gameData.townsfolkRomanceLevel == null)
		{
			townsfolkRomanceLevel = new int[50];
		}
		else
		{
			townsfolkRomanceLevel = gameData.townsfolkRomanceLevel;
		}
		// MenuScript.title is static, so the title outlives this object. A missing title becomes a
		// single space.
		if(gameData.title != null)
		{
			MenuScript.title = gameData.title;
		}
		else
		{
			MenuScript.title = " ";
		}

		// Changes gameData itself, so the copy below and the caller's save data both see 1.
		if(gameData.daysPlayed == 0)
		{
			gameData.daysPlayed = 1;
		}
		complimentedToday = gameData.complimentedToday;
		canHangOutToday = gameData.canHangOutToday;
		curHouse = gameData.curHouse;
		dayEXP = gameData.dayEXP;
		daysPlayed = gameData.daysPlayed;
		day = gameData.day;
		week = gameData.week;
		season = gameData.season;
		year = gameData.year;
		playerPos = gameData.playerPos;
		// The z coordinate follows y: a player at y = 12.5 gets z = 0.0125. The player and the
		// debug square receive the same position.
		PlayerController.pos = new Vector3(playerPos.x, playerPos.y, playerPos.y * 0.001f);
		debugSquare.position = PlayerController.pos;
		playerTransform.position = new Vector3(playerPos.x, playerPos.y, playerPos.y * 0.001f);
		mapData = gameData.mapString;
		mapDataObjectString = gameData.mapObjectString;
		indoorMapDataObjectString = gameData.indoorMapObjectString;
		// A missing rotation string becomes empty instead of null. The two map strings above are
		// copied as they are.
		if (gameData.indoorMapObjectRotationString != null)
		{
			indoorMapDataObjectRotationString = gameData.indoorMapObjectRotationString;
		}
		else
		{
			indoorMapDataObjectRotationString = string.Empty;
		}
		toolLevel = gameData.toolLevel;
		cutsceneLevel = gameData.cutsceneLevel;
		inventory = gameData.inventory;
		itemStandValue = gameData.itemStandValue;
		itemStand = gameData.itemStand;
		isMyItemInItemStand = gameData.isMyItemInItemStand;
		chestRewardID = gameData.chestRewardID;
		chestRewardQ = gameData.chestRewardQ;
		hobbyEXP = gameData.hobbyEXP;
		hobbyEXPTemp = gameData.hobbyEXPTemp;
		townsfolkHeartEXP = gameData.townsfolkHeartEXP;
		townsfolkHeartEXPTemp = gameData.townsfolkHeartEXPTemp;
		townsfolkTomorrowLevel = gameData.townsfolkTomorrowLevel;
		// Wallpaper, flooring, bloomLevel and the recipe and pantry arrays below are only replaced
		// when the save holds them. Otherwise the field keeps whatever it held before.
		if(gameData.wallpaper != null)
		{
			wallpaper = gameData.wallpaper;
		}
		if(gameData.flooring != null)
		{
			flooring = gameData.flooring;
		}
		// The Temp arrays are recreated only together with their main array. A saved hobbyEXP with
		// a null hobbyEXPTemp leaves the Temp field null.
		if(hobbyEXP == null)
		{
			hobbyEXP = new int[10];
			hobbyEXPTemp = new int[10];
		}
		if(townsfolkHeartEXP == null)
		{
			townsfolkHeartEXP = new int[50];
			townsfolkHeartEXPTemp = new int[50];
		}
		if(gameData.discoverLevel != null)
		{
			discoverLevel = gameData.discoverLevel;
		}
		else
		{
			discoverLevel = new int[1000];
		}
		if(gameData.museumDonatedItem == null)
		{
			museumDonatedItem = new bool[400];
		}
		else
		{
			museumDonatedItem = gameData.museumDonatedItem;
		}
		if(townsfolkTomorrowLevel == null)
		{
			townsfolkTomorrowLevel = new int[50];
		}
		// Packages are built for the first 10 hobbies and the first 20 townsfolk, although the
		// default heart array has 50 entries.
		for(int l = 0; l < 10; l++)
		{
			hobbyEXPPackage[l] = GetHeartExpPackage(hobbyEXP[l]);
		}
		for(int m = 0; m < 20; m++)
		{
			townsfolkHeartExpPackage[m] = GetHeartExpPackage(townsfolkHeartEXP[m]);
		}
		if(gameData.bloomLevel != null)
		{
			bloomLevel = gameData.bloomLevel;
		}
		// Only a map string equal to string.Empty is swapped for the blank 50 by 50 starting map.
		if(mapData == string.Empty)
		{
			mapData = GetStartingMap();
		}
		tilledSoilCollider.enabled = true;
		// Always rebuilds the 3 passive bonus slots. A saved id of -1 becomes an empty
		// PassiveBonus(-1, 0), and its exp in gameData is zeroed as well.
		passiveBonusArray = new PassiveBonus[3];
		if(gameData.passiveBonusIds != null)
		{
			for(int n = 0; n < 3; n++)
			{
				if(gameData.passiveBonusIds[n] != -1)
				{
					passiveBonusArray[n] = new PassiveBonus(gameData.passiveBonusIds[n], gameData.passiveBonusExp[n]);
				}
				else
				{
					passiveBonusArray[n] = new PassiveBonus(-1, 0);
					gameData.passiveBonusIds[n] = -1;
					gameData.passiveBonusExp[n] = 0;
				}
			}
		}
		else
		{
			for(int i = 0; i < 3; i++)
			{
				passiveBonusArray[i] = new PassiveBonus(-1, 0);
			}
		}
		coffeesHadToday = gameData.coffeesHadToday;
		// The saved request levels go through ArrayToArray2D before being stored in the field. A
		// null keeps the current value.
		if(gameData.townsfolkRequestLvl != null)
		{
			townsfolkRequestLvl = ArrayToArray2D(gameData.townsfolkRequestLvl);
		}
		if(gameData.townsfolkRequestLvlFirstTime != null)
		{
			townsfolkRequestLvlFirstTime = ArrayToArray2D(gameData.townsfolkRequestLvlFirstTime);
		}
		// With no saved positions, all 50 townsfolk slots are set to (-999, -999) rather than left
		// at the zero vector. Farm animals (24) and gobbies (20) follow the same rule.
		if(gameData.townsfolkPositions != null)
		{
			townsfolkPositions = gameData.townsfolkPositions;
		}
		else
		{
			townsfolkPositions = new Vector2[50];
			for (int i = 0; i < 50; i++)
            {
				townsfolkPositions[i] = new Vector2(-999, -999);
			}
		}
		if (gameData.farmAnimalPositions != null)
		{
			farmAnimalPositions = gameData.farmAnimalPositions;
		}
		else
		{
			farmAnimalPositions = new Vector2[24];
			for (int i = 0; i < 24; i++)
			{
				farmAnimalPositions[i] = new Vector2(-999, -999);
			}
		}
		// Ids and rewards are taken from the save only when positions exist; they have no null
		// check of their own.
		if (gameData.gobbyPositions != null)
		{
			gobbyPositions = gameData.gobbyPositions;
			gobbyIds = gameData.gobbyIds;
			gobbyRewards = gameData.gobbyRewards;
		}
		else
		{
			gobbyPositions = new Vector2[20];
			gobbyIds = new int[20];
			gobbyRewards = new int[20];
			for (int i = 0; i < 20; i++)
			{
				gobbyPositions[i] = new Vector2(-999, -999);
			}
		}
		if(gameData.bubblePotRecipeUnlocked != null)
		{
			bubblePotRecipeUnlocked = gameData.bubblePotRecipeUnlocked;
		}
		if(gameData.sizzlePanRecipeUnlocked != null)
		{
			sizzlePanRecipeUnlocked = gameData.sizzlePanRecipeUnlocked;
		}
		if(gameData.chopBoardRecipeUnlocked != null)
		{
			chopBoardRecipeUnlocked = gameData.chopBoardRecipeUnlocked;
		}
		if(gameData.pantryItem != null)
		{
			pantryItem = gameData.pantryItem;
		}
		if(gameData.activeIngredients != null)
		{
			activeIngredients = gameData.activeIngredients;
		}
		if(gameData.recipeTimesCooked != null)
		{
			recipeTimesCooked = gameData.recipeTimesCooked;
		}
		else
		{
			recipeTimesCooked = new int[120];
		}
		if(gameData.recipeMasterpiecesCooked != null)
		{
			recipeMasterpiecesCooked = gameData.recipeMasterpiecesCooked;
		}
		else
		{
			recipeMasterpiecesCooked = new int[120];
		}
		if (gameData.isMasterpiece != null)
		{
			isMasterpiece = gameData.isMasterpiece;
		}
		else
		{
			isMasterpiece = new bool[18];
		}
		curPersonalGoalBook = gameData.curPersonalGoalBook;
		curPersonalGoalPage = gameData.curPersonalGoalPage;
		if(gameData.personalGoalExp == null)
		{
			personalGoalExp = new int[5];
		}
		else
		{
			personalGoalExp = gameData.personalGoalExp;
		}
		if(gameData.personalGoalExpCap == null)
		{
			personalGoalExpCap = new int[5];
		}
		else
		{
			personalGoalExpCap = gameData.personalGoalExpCap;
		}
		if(gameData.tempPersonalGoalExp == null)
		{
			tempPersonalGoalExp = new int[5];
		}
		else
		{
			tempPersonalGoalExp = gameData.tempPersonalGoalExp;
		}
		// Personal goal setup runs only after the five goal arrays and the book and page values
		// are in place.
		InitPersonalGoals();
		// One short wait, then BeginGame, which reads the fields set above.
		yield return new WaitForSeconds(0.01f);
		BeginGame();
	}

	/// <summary>
	/// Prepares the scene after SetData2 has filled the fields. Dew is read from the current save
	/// slot in MenuScript, not from the GameData given to SetData2, and actualDew starts equal to
	/// it.
	/// </summary>
	private void BeginGame()
	{
		isIndoor = false;
		refreshingDew = false;
		dew = MenuScript.gameData[MenuScript.curSave].dew;
		actualDew = dew;
		interacting = false;
		menuOpen = false;
		menuEditMode.SetActive(value: false);
		menuBuildOptions.SetActive(value: false);
		dayLightObj.SetActive(value: true);
		buttonYes.SetActive(value: false);
		menuSaw.SetActive(value: false);
		menuForge.SetActive(value: false);
		buttonNo.SetActive(value: false);
		answeringMiniQuestion = false;
		Dialogue_Arrow.SetActive(value: false);
		// Covers a save with no inventory. Donate later indexes this array directly by item id.
		if(inventory == null)
		{
			inventory = new int[400];
		}
		// Caches the first 20 inventory slots. Each slot object must have its Image as child 0 and
		// its quantity text as child 1.
		for(int i = 0; i < 20; i++)
		{
			inventorySprite[i] = inventorySlotObj[i].transform.GetChild(0).GetComponent<Image>();
			txtInventoryQ[i] = inventorySlotObj[i].transform.GetChild(1).GetComponent<TMP_Text>();
		}
		particlePlace = particlePlaceTransform.GetComponent<ParticleSystem>();
		particleChopWood = particleChopWoodObj.GetComponent<ParticleSystem>();
		particleWater = particleWaterObj.GetComponent<ParticleSystem>();
		// The item stand has 8 slots: an empty slot holds id -1, the flag false and the value 0.
		// Each array is filled only when its saved value is null.
		if(itemStand == null)
		{
			itemStand = new int[8];
			for(int j = 0; j < 8; j++)
			{
				itemStand[j] = -1;
			}
		}
		if(isMyItemInItemStand == null)
		{
			isMyItemInItemStand = new bool[8];
			for(int k = 0; k < 8; k++)
			{
				isMyItemInItemStand[k] = false;
			}
		}
		if(itemStandValue == null)
		{
			itemStandValue = new int[8];
			for(int l = 0; l < 8; l++)
			{
				itemStandValue[l] = 0;
			}
		}
		dialogue = new Dialogue();
		ResetWaterCollider();
		editRoomSelector.SetActive(value: false);
		kitchenObjSprite = Resources.LoadAll<Sprite>("kitchenObj");
		townsfolkSmallSprite = Resources.LoadAll<Sprite>("townsfolkSmallSprite");
		townsfolkHeadSprite = Resources.LoadAll<Sprite>("townsfolkHeads");
		hobbyGoalSprite = Resources.LoadAll<Sprite>("hobbyGoalSprite");
		spriteBeautyFlower = Resources.LoadAll<Sprite>("BeautyFlower");
		tarottMonsterSprite = Resources.LoadAll<Sprite>("tarottCard");
		locationBuildIconSprite = Resources.LoadAll<Sprite>("locationBuildIcon");
		CavernEdgeNodeSprites = Resources.LoadAll<Sprite>("cavernEdgeNode");
		forestEdgeNodeSprites = Resources.LoadAll<Sprite>("forestEdgeNode");
		townWishesSprite = Resources.LoadAll<Sprite>("townWishes");
		recipeSprite = Resources.LoadAll<Sprite>("recipes");
		hobbySprite = Resources.LoadAll<Sprite>("hobbySprite");
		blinkSprite = Resources.LoadAll<Sprite>("blink");
		mouthSprite = Resources.LoadAll<Sprite>("mouth");
		portraitSprite = Resources.LoadAll<Sprite>("portraits");
		portraitSpriteBlush = Resources.LoadAll<Sprite>("portraitsBlush");
		portraitSpriteCry = Resources.LoadAll<Sprite>("portraitsCrying");
		calendarEventSprite = Resources.LoadAll<Sprite>("eventIcon");
		buildIconSprite = Resources.LoadAll<Sprite>("Build_Icons");
		buildTopSprite = Resources.LoadAll<Sprite>("Build_Top_Icons");
		fishingRodSprite = Resources.LoadAll<Sprite>("fishingRod");
		axeSprite = Resources.LoadAll<Sprite>("axe");
		pickaxeSprite = Resources.LoadAll<Sprite>("pickaxe");
		bugNetSprite = Resources.LoadAll<Sprite>("bugNet");
		// Player sprite paths are built from the save's skin, hair, colour and outfit. For
		// example, hair 2 with colour 3 loads "player/hair2c3".
		skinSprite = Resources.LoadAll<Sprite>("player/skin" + MenuScript.gameData[MenuScript.curSave].skin);
		hairSprite = Resources.LoadAll<Sprite>("player/hair" + MenuScript.gameData[MenuScript.curSave].hair + "c" + MenuScript.gameData[MenuScript.curSave].color);
		outfitSprite = Resources.LoadAll<Sprite>("player/outfit" + MenuScript.gameData[MenuScript.curSave].outfit);
		partyObj[0] = playerTransform.gameObject;
		itemSprite = Resources.LoadAll<Sprite>("itemSprite");
		statSprite = Resources.LoadAll<Sprite>("statSprite");
		menuInventory.SetActive(value: false);
		menuJournal.SetActive(value: false);
		menuMain.SetActive(value: false);
		menuEditMode.SetActive(value: false);
		menuCalendar.SetActive(value: false);
		menuRecipes.SetActive(value: false);
		menuPantryStock.SetActive(value: false);
		menuBuildOptions.SetActive(value: false);
		menuTalk.SetActive(value: false);
		talking = false;
		canFindDewdrops = true;
		RefreshInventory();
		RefreshDew();
		RefreshPassiveBonuses();
		tileHoverObj.gameObject.SetActive(value: false);
		// Item stands are refreshed only while the marketplace object is active.
		if(MarketplaceObj.activeSelf)
		{
			RefreshItemStands();
		}
		// DontRequireReceiver lets the message go without an error when nothing on the mailbox
		// handles EnableExcla.
		if(mailList.Count > 0 && mailboxObj != null)
		{
			mailboxObj.SendMessage("EnableExcla", SendMessageOptions.DontRequireReceiver);
		}
		showingEXPstat = -1;
		RefreshPlayer();
		PopulateValidRecipes();
		// A day of 0 or a first cutscene level of 0 starts the first-time setup; any other save
		// starts the normal game. The coroutine only begins here, so the lines below run in the
		// same frame, before it finishes.
		if(day == 0 || cutsceneLevel[0] == 0)
		{
			StartCoroutine(InitFirstTime());
		}
		else
		{
			StartCoroutine(InitGame());
		}
		for(int m = 0; m < 3; m++)
		{
			addItemArray[m] = -1;
		}
		tilledSoilCollider.enabled = true;
		verticalArrow.SetActive(value: false);
		// A player standing left of x = 8 gets curHouse 0, whatever value the save held.
		if(playerTransform.position.x < 8f)
		{
			curHouse = 0;
		}
	}

	/// <summary>
	/// Builds 50 × 50 = 2500 '0' characters, one per map tile, by repeated string concatenation.
	/// </summary>
	private string GetStartingMap()
	{
		string text = string.Empty;
		for(int i = 0; i < 50; i++)
		{
			for(int j = 0; j < 50; j++)
			{
				text += '0';
			}
		}
		return text;
	}

	/// <summary>
	/// Item id 999 means the cost is paid in dewdrops and checked against actualDew. Any other id
	/// is an inventory index. For example, id 999 with a cost of 30 and 25 dewdrops shows the
	/// error, spends nothing and sets doneDonating back to true.
	/// </summary>
	public void Donate()
	{
		bool hasEnough = false;
		if(curDonationID == 999)
		{
			if(actualDew >= curDonationQ)
			{
				hasEnough = true;
			}
		}
		else if(inventory[curDonationID] >= curDonationQ)
		{
			hasEnough = true;
		}
		if(hasEnough)
		{
			audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
			// Stays false until AnimateDonate finishes. The donate button is hidden during the
			// animation and the structure is marked as donated for today before it starts.
			doneDonating = false;
			eventSystem.SetSelectedGameObject(null);
			bDonate.SetActive(false);
			alreadyDonatedToday[curDonatingStructure] = true;
			if(curDonationID == 999)
			{
				RemoveDewdrops(curDonationQ);
			}
			else
			{
				inventory[curDonationID] -= curDonationQ;
			}
			structureDonations++;
			StartCoroutine(AnimateDonate());
		}
		else
		{
			doneDonating = true;
			ErrorMessage("捐赠不起！");
		}
	}

	/// <summary>
	/// GetUpgradeLevelAndRemainder is read as [level, remainder] for the EXP before and after one
	/// more donation. A level-up fills the bar from 0.66 to 1. A remainder of 1 fills 0 to 0.33,
	/// and 2 fills 0.33 to 0.66. Any other case leaves start and end at 0, so the bar does not
	/// move.
	/// </summary>
	private System.Collections.IEnumerator AnimateDonate()
	{
		audio.PlayOneShot(upgradeSound, MenuScript.soundEffectsVolume);
		int[] info = GetUpgradeLevelAndRemainder(structureUpgradeEXP[curDonatingStructure]);
		int[] newInfo = GetUpgradeLevelAndRemainder(structureUpgradeEXP[curDonatingStructure] + 1);
		float startX = 0f;
		float endX = 0f;
		bool levelUp = false;
		print("newInfo[0]:" + newInfo[0] + "info[0]:" + info[0]);
		if(newInfo[0] > info[0])
		{
			levelUp = true;
			startX = 0.66f;
			endX = 1f;
		}
		else if(newInfo[1] == 1)
		{
			startX = 0f;
			endX = 0.33f;
		}
		else if(newInfo[1] == 2)
		{
			startX = 0.33f;
			endX = 0.66f;
		}
		// Starting at 3 makes the first step tick. The bar then ticks on every third step of 0.01,
		// and each step waits 0.01 seconds.
		int counter = 3;
		while(startX < endX)
		{
			donateBar.localScale = new Vector2(startX, 1f);
			startX += 0.01f;
			if(counter % 3 == 0)
			{
				audio.PlayOneShot(expTick, MenuScript.soundEffectsVolume);
			}
			counter++;
			yield return new WaitForSeconds(0.01f);
		}
		startX += 0.01f;
		// The EXP rises only after the bar has filled, so UpgradeStructure and SetSprite later see
		// the new value.
		structureUpgradeEXP[curDonatingStructure]++;
		if(levelUp)
		{
			audio.PlayOneShot(levelupSound, MenuScript.soundEffectsVolume);
			donateBarAnim.Play();
			// At level 10 the bar stays full with the max texts. At any other level it empties for
			// the next level.
			if(newInfo[0] == 10)
			{
				donateBar.localScale = new Vector2(1f, 1f);
				txtDonateLevel.text = "Level MAX";
				txtEmptyDonate.text = "建筑100%完成";
			}
			else
			{
				donateBar.localScale = new Vector2(0f, 1f);
				txtDonateLevel.text = "等级" + newInfo[0];
				txtEmptyDonate.text = "正 在 建 设 中 … … ";
			}
			// Only the steps into levels 3, 6 and 10 change the next-upgrade text. Structure 21
			// refreshes its museum room at all three, and from 6 on also sets the researcher
			// reward. Structure 28 rebuilds its shops only at 3.
			if(newInfo[0] == 3 && info[0] == 2)
			{
				if(curDonatingStructure == 21)
				{
					RefreshMuseumFrontRoom();
				}
				else if(curDonatingStructure == 28)
				{
					InitDelucaShops();
				}
				txtDonateNext.text = GetNextDonationUpgradeText(curDonatingStructure, newInfo[0]);
			}
			else if(newInfo[0] == 6 && info[0] == 5)
			{
				if(curDonatingStructure == 21)
				{
					SetResearcherReward();
					RefreshMuseumFrontRoom();
				}
				txtDonateNext.text = GetNextDonationUpgradeText(curDonatingStructure, newInfo[0]);
			}
			else if(newInfo[0] == 10 && info[0] == 9)
			{
				if(curDonatingStructure == 21)
				{
					SetResearcherReward();
					RefreshMuseumFrontRoom();
				}
				txtDonateNext.text = GetNextDonationUpgradeText(curDonatingStructure, newInfo[0]);
			}
			// Stars are indexed from 0, so reaching level 3 fills and animates star 2.
			starImage[newInfo[0] - 1].sprite = fullStar;
			starImage[newInfo[0] - 1].GetComponent<Animation>().Play();
			yield return new WaitForSeconds(0.2f);
			doneDonating = true;
			// A building (not a place, 50 and up) shows its new look at level 3, 6 and 10, in a
			// scene that closes this menu and opens it again when it ends.
			if((newInfo[0] == 3 || newInfo[0] == 6 || newInfo[0] == 10) && curDonatingStructure < 50)
			{
				StartCoroutine(UpgradeStructure());
			}
		}
		else
		{
			yield return new WaitForSeconds(0.2f);
			doneDonating = true;
		}
	}

	/// <summary>
	/// Plays the building's upgrade in view and then returns to the donation menu. The camera stops
	/// following the player and starts 0.5 above and 0.2 to the right of the building. It then
	/// slides down 0.01 every 0.005 seconds until it reaches the building's height, which takes
	/// about 50 steps.
	/// </summary>
	private System.Collections.IEnumerator UpgradeStructure()
	{
		if(townsfolkHouseObj[curDonatingStructure] != null)
		{
			townsfolkHouseObj[curDonatingStructure].SendMessage("CloseDoor", SendMessageOptions.DontRequireReceiver);
		}
		CameraScript.followingPlayer = false;
		Camera.main.transform.position = new Vector3(townsfolkHouseObj[curDonatingStructure].transform.position.x + 0.2f, townsfolkHouseObj[curDonatingStructure].transform.position.y + 0.5f, -5f);
		// Late in the day, at or within 20 of maxDayEXP, the night light is used. With maxDayEXP
		// 100, a dayEXP of 80 counts as night. The same test below turns off the same object
		// afterwards.
		if(dayEXP >= maxDayEXP - 20)
		{
			nightLightObj.SetActive(value: true);
		}
		else
		{
			dayLightObj.SetActive(value: true);
		}
		menuDonate.SetActive(value: false);
		menuActiveIngredients.SetActive(value: false);
		menuSaw.SetActive(value: false);
		menuForge.SetActive(value: false);
		FadeInFast();
		while(Camera.main.transform.position.y > townsfolkHouseObj[curDonatingStructure].transform.position.y)
		{
			Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y - 0.01f, Camera.main.transform.position.z);
			yield return new WaitForSeconds(0.005f);
		}
		yield return new WaitForSeconds(0.02f);
		audio.PlayOneShot(levelupSound, MenuScript.soundEffectsVolume);
		// Sends the already raised EXP so the building can choose the sprite for its new level.
		townsfolkHouseObj[curDonatingStructure].SendMessage("SetSprite", structureUpgradeEXP[curDonatingStructure]);
		yield return new WaitForSeconds(0.4f);
		FadeOutFast();
		yield return new WaitForSeconds(0.4f);
		// Following is restored and the camera jumps back to the player while the screen is faded
		// out. The last fade-in then reveals the reopened donation menu.
		CameraScript.followingPlayer = true;
		Camera.main.transform.position = playerTransform.position;
		if(dayEXP >= maxDayEXP - 20)
		{
			nightLightObj.SetActive(value: false);
		}
		else
		{
			dayLightObj.SetActive(value: false);
		}
		yield return new WaitForSeconds(0.4f);
		FadeInFast();
		DonationMenu();
	}
}
