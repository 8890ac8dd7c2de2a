/*
 * Handles cooking two-ingredient recipes at a sizzle pan and a chop board, placing and collecting
 * items and dewdrops on eight marketplace item stands, showing and filling a per-season event
 * calendar, and stocking the general, decor and Deluca shops. Shop stocking runs in two steps. A
 * Set method rolls ids into shared slot arrays such as generalShopItemID or delucaItemShopId. A
 * Refresh method then turns those ids into sprites or spawned objects, so the Set call comes
 * first. Calendar code indexes calendarEvents as day + week * 7 + season * 28.
 * GetUpgradeLevelAndRemainder turns structure experience into the levels that gate masterpiece
 * odds and shop stock.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Rewired;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using TMPro;

public partial class GameScript : MonoBehaviour {
  /// <summary>
  /// Cooks at most one sizzle pan recipe from the active ingredients. Recipes are scanned from 39
  /// down to 0. The first cookable one that is not yet unlocked wins at once; otherwise a cookable
  /// known recipe is used. The dish id is the index plus 40, so slots 0 to 39 become dish ids 40 to
  /// 79, and both of its ingredients are consumed.
  /// </summary>
  private void CookSizzlePan(){
    int lowestScore = 80;
    int midScore = 70;
    int highScore = 60;
    int recipeYield = 29;//29 recipes
    int[] scores = new int[3];
    int recipeToCook = -1;
    bool allInitial = false;
    bool breakAll = false;
    List<int> knownRecipes = new List<int>();
    // Every recipe needs two ingredients, so fewer than two filled slots fails early with the
    // not-enough-ingredients message.
    if (GetTotalActiveIngredients() > 1){
      for (int x = 39; x >= 0; x--){
        bool cookable = true;
        allInitial = false;
        // A recipe that lists the same id twice is checked with one ActiveIngredientExists2 call
        // rather than the per-slot loop below.
        if (sizzlePanRecipe[x].ingredientId[0] == sizzlePanRecipe[x].ingredientId[1]){
          if (!ActiveIngredientExists2(sizzlePanRecipe[x].ingredientId[0])){
            cookable = false;
          } else {
            allInitial = true;
          }
        } else {
          for (int i = 0; i < 2; i++){
            if (ActiveIngredientExists(sizzlePanRecipe[x].ingredientId[i])){
            } else {
              cookable = false;
            }
          }
        }
        // A cookable recipe whose unlocked flag is still 0 is taken immediately, and breakAll
        // records that it is new. Already unlocked ones are collected as fallbacks.
        if (cookable){
          if (sizzlePanRecipeUnlocked[x] == 0){
            recipeToCook = x;
            breakAll = true;
            break;
          } else {
            knownRecipes.Add(x);
          }
        }
      }
      // With no new recipe found, this loop takes only the last element of knownRecipes. Since the
      // scan ran from 39 downward, that is the cookable known recipe with the lowest index. An
      // empty list leaves recipeToCook at -1, which gives the wrong-combination message.
      if (!breakAll){
        for (int n = knownRecipes.Count - 1; n >= 0; n--){
          recipeToCook = knownRecipes[n];
          break;
        }
      }
      if (recipeToCook != -1){
        // A full pantry stops here, before any experience, unlock, counter change or ingredient
        // removal.
        if (OpenSpaceInPantry()){
          bool masterpiece = false;
          // Random.Range(0,100) yields 0 to 99, so a masterpiece normally needs exactly 99, 1 in
          // 100. At structure level 10 or more, the +5 bonus lets rolls of 94 to 99 through, which
          // is 6 in 100.
          int masterChance = UnityEngine.Random.Range(0,100);
          // The level comes from structureUpgradeEXP[20]. Starting at level 1 with three
          // experience per level, level 10 needs 27 experience or more.
          int[] gameLevel = GetUpgradeLevelAndRemainder(structureUpgradeEXP[20]);
          if (gameLevel[0] >= 10){
            masterChance += 5;
          }
          if (masterChance >= 99){
            masterpiece = true;
          } else {
          }
          AddDayEXP(3);
          AddToPersonalGoals("Hobby_Perform", 6);
          if (masterpiece){
            AddEXP(6, 30);
            // The masterpiece counter is indexed by dish id, and the same flag is passed to
            // AddItemToPantry below.
            recipeMasterpiecesCooked[recipeToCook + 40] ++;
          } else {
            AddEXP(6, 10);
          }
          // Only a first-time cook unlocks the dish entry; repeat cooks skip it.
          if (breakAll){
            UnlockNewRecipe(recipeToCook + 40);
          }
          AddItemToPantry(recipeToCook + 40, masterpiece);
          ShowPickupRecipe(recipeToCook + 40);
          recipeTimesCooked[recipeToCook + 40] ++;
          // Marking the recipe unlocked sends it to the knownRecipes fallback on later scans, so
          // any newly cookable combination is preferred over it.
          sizzlePanRecipeUnlocked[recipeToCook] = 1;
          RemoveSpecificIngredient(sizzlePanRecipe[recipeToCook].ingredientId[0]);
          RemoveSpecificIngredient(sizzlePanRecipe[recipeToCook].ingredientId[1]);
          RefreshActiveIngredients();
        } else {
          ErrorMessage("The pantry is full!");
        }
      }else {
        ErrorMessage("我不能用这些材料制作出食谱！我该试试其他组合……");
      }
    } else {
          ErrorMessage("我没有足够的烹饪材料！");
    }
  }

  /// <summary>
  /// Uses the same selection and cooking flow as CookSizzlePan but reads chopBoardRecipe and
  /// chopBoardRecipeUnlocked and adds 80, so chop board slots 0 to 39 become dish ids 80 to 119.
  /// The masterpiece, experience and pantry steps are duplicated line for line between the two
  /// methods.
  /// </summary>
  private void CookChopBoard(){
    int lowestScore = 70;
    int midScore = 60;
    int highScore = 80;
    int recipeYield = 29;//29 recipes
    int[] scores = new int[3];
    int recipeToCook = -1;
    bool allInitial = false;
    bool breakAll = false;

     List<int> knownRecipes = new List<int>();

    if (GetTotalActiveIngredients() > 1){
      for (int x = 39; x >= 0; x--){
        bool cookable = true;
        allInitial = false;
        if (chopBoardRecipe[x].ingredientId[0] == chopBoardRecipe[x].ingredientId[1]){
          if (!ActiveIngredientExists2(chopBoardRecipe[x].ingredientId[0])){
            cookable = false;
          } else {
            allInitial = true;
          }
        } else {
          for (int i = 0; i < 2; i++){
            if (ActiveIngredientExists(chopBoardRecipe[x].ingredientId[i])){
            } else {
              cookable = false;
            }
          }
        }
        if (cookable){
          if (chopBoardRecipeUnlocked[x] == 0){
            recipeToCook = x;
            breakAll = true;
            break;
          } else {
            knownRecipes.Add(x);
          }
        }
      }
      if (!breakAll){
            // Takes only the last known recipe, which is the lowest cookable index, as in
            // CookSizzlePan.
            for (int n = knownRecipes.Count - 1; n >= 0; n--){
              recipeToCook = knownRecipes[n];
              break;
            }
      }
      if (recipeToCook != -1){
        if (OpenSpaceInPantry()){
          bool masterpiece = false;
          int masterChance = UnityEngine.Random.Range(0,100);
          int[] gameLevel = GetUpgradeLevelAndRemainder(structureUpgradeEXP[20]);
          if (gameLevel[0] >= 10){
            masterChance += 5;
          }
          if (masterChance >= 99){
            masterpiece = true;
          } else {
          }
          AddDayEXP(3);
          AddToPersonalGoals("Hobby_Perform", 6);
          if (masterpiece){
            AddEXP(6, 30);
            // The masterpiece and times-cooked counters are shared across both utensils by dish
            // id, with chop board dishes at 80 and above.
            recipeMasterpiecesCooked[recipeToCook + 80] ++;
          } else {
            AddEXP(6, 10);
          }
          if (breakAll){
            UnlockNewRecipe(recipeToCook + 80);
          }
          AddItemToPantry(recipeToCook + 80, masterpiece);
          ShowPickupRecipe(recipeToCook + 80);
          recipeTimesCooked[recipeToCook + 80] ++;
          chopBoardRecipeUnlocked[recipeToCook] = 1;
          RemoveSpecificIngredient(chopBoardRecipe[recipeToCook].ingredientId[0]);
          RemoveSpecificIngredient(chopBoardRecipe[recipeToCook].ingredientId[1]);
          RefreshActiveIngredients();
        } else {
          ErrorMessage("The pantry is full!");
        }
      }else {
        ErrorMessage("我不能用这些材料制作出食谱！我该试试其他组合……");
      }
    } else {
          ErrorMessage("我没有足够的烹饪材料！");
    }
  }
  private bool RecipeExists(){
    bool exists = false;
    return exists;
  }
  /// <summary>
  /// Counts how many of the nine active ingredient slots hold a nonzero id; 0 marks an empty slot.
  /// </summary>
  private int GetTotalActiveIngredients(){
    int totalIngredients = 0;
    for (int i = 0; i < 9; i++){
      if (activeIngredients[i] == 0){
      } else {
        totalIngredients += 1;
      }
    }//i 9
    return totalIngredients;
  }
  //Item Stand
  private void ItemStand(int standId){
    // curItemStand is set for every branch, and the arrow placement below reads it.
    curItemStand = standId;
    if (itemStand[standId] == -1){
      audio.PlayOneShot(clickSound, MenuScript.soundEffectsVolume);
      menuInventory.SetActive(true);
      // All ten top inventory buttons are shown, while only the first five main buttons are made
      // non-interactable.
      for (int i = 0; i < 10; i++){
        inventoryTopButton[i].SetActive(true);
        if (i < 5){
          mainButton[i].interactable = false;
        }
      }//i 10

      SetButton(inventoryTopButton[0].gameObject);
      SetNavigationForTopInventoryButtons(0);
      
      // placingItemStand marks that the inventory was opened for stocking a stand. The camera and
      // the arrow are pointed at the chosen stand.
      placingItemStand = true;
      Camera.main.SendMessage("SetTarget", itemStandObj[standId].transform);
      verticalArrow.transform.position = itemStandObj[curItemStand].transform.position;
      verticalArrow.SetActive(true);
    } else if (itemStand[standId] == 9999){
      // Dewdrops start a collection walk across all stands instead of a single pickup; the
      // coroutine clears interacting itself when it finishes.
      StartCoroutine(PickUpAllDewdropsFromMarketplace(standId));
    } else if (isMyItemInItemStand[standId]){
      // The player's own item returns to the inventory, and the stand is emptied and redrawn.
      audio.PlayOneShot(clickCancel,  MenuScript.soundEffectsVolume);
      AddItem(itemStand[standId], 1);
      SpawnItemSprite(itemStand[standId], itemStandObj[standId].transform.position);
      itemStand[standId] = -1;
      isMyItemInItemStand[standId] = false;
      RefreshItemStands();
      interacting = false;
    } else {
    }
  }
  
  /// <summary>
  /// Walks all eight stands once, starting at standId and wrapping after 7, and collects every
  /// stand still holding dewdrops. For example, starting at 5 visits 5, 6, 7, 0, 1, 2, 3, 4. The
  /// 0.1 second pause only follows a collected stand, so empty stands are passed instantly.
  /// interacting stays set until the walk ends.
  /// </summary>
  private IEnumerator PickUpAllDewdropsFromMarketplace(int standId){
    int counter = standId;//start at standId and go up
    for (int i = 0; i < 8; i++){
      //Spawn an itemSprite and add dewdrops
      if (itemStand[standId] == 9999){//Check if still Dewdrops/had not been picked up
        AddDewdrops(itemStandValue[standId]); 
        itemStand[standId] = -1;
        // The value is zeroed together with the id, so a stand reset to -1 carries no leftover
        // dewdrop amount.
        itemStandValue[standId] = 0;
        SpawnItemSprite(9999, itemStandObj[standId].transform.position);
        RefreshItemStands();
        yield return new WaitForSeconds (0.1f);
      }
      standId++;
      if (standId > 7){
        standId = 0;
      }
    }
    interacting = false;
  }
  /// <summary>
  /// Turns off clicks on all eight stand colliders; EnableStandColliders turns them back on.
  /// </summary>
  private void DisableStandColliders(){
    for (int i = 0; i < 8; i++){
      itemStandObj[i].GetComponent<BoxCollider2D>().enabled = false;
    }
  }
  private void EnableStandColliders(){
    for (int i = 0; i < 8; i++){
      itemStandObj[i].GetComponent<BoxCollider2D>().enabled = true;
    }
  }
  /// <summary>
  /// Syncs the eight stand sprites with itemStand. -1 hides the sprite, 9999 shows the dewdrop
  /// sprite, and any other value shows itemSprite at that id. Call this after any itemStand change.
  /// </summary>
  private void RefreshItemStands(){
    for (int i = 0; i < 8; i++){
      if (itemStand[i] == -1){
        itemStandSpriteObj[i].SetActive(false);
      } else if (itemStand[i] == 9999){//Dewdrops
        itemStandSpriteObj[i].GetComponent<SpriteRenderer>().sprite = dewdropSprite;
        itemStandSpriteObj[i].SetActive(true);
      } else {
        itemStandSpriteObj[i].GetComponent<SpriteRenderer>().sprite = itemSprite[itemStand[i]];
        itemStandSpriteObj[i].SetActive(true);
      }
    }
  }
  //Bed
  private void Bed(){
    // The bed only poses the sleep question tagged 0; no sleeping happens in this method.
    AskMiniQuestion("要睡觉吗？", 0);
  }
  //Calendar
  private void Calendar(){
    menuCalendar.SetActive(true);
    // realDay is the 0-based day within the season, with day treated as 1-based. Day 3 of week 2
    // gives 3 - 1 + 14 = 16, an index into the 28 bCalendar buttons.
    int realDay = day - 1 + week * 7;

    RefreshCalendar();
    RefreshCalendarEvent(realDay);
    // The pointer is reparented onto today's button and reset to its local origin, so it sits
    // centred on that day.
    calendarPointer.transform.SetParent(bCalendar[realDay].transform);
    calendarPointer.transform.localPosition = new Vector3(0, 0, 0);
    
    SetButton(bCalendar[realDay]);

    // Without a town name, the title falls back to a generic one.
    if (TownName() == string.Empty){
      txtCalendarTitle.text = "Calendar";
    } else {
      txtCalendarTitle.text = "Town of " + TownName();
    }
  }
  /// <summary>
  /// Hides all ten event marker objects, then hands them out in day order. Each day of the current
  /// season whose calendarEvents entry is above 0 gets one. calendarEvents holds 28 entries per
  /// season, indexed i + season * 28.
  /// </summary>
  private void RefreshCalendar(){
    for (int i = 0; i < 10; i++){
      calendarChildObj[i].SetActive(false);
    }

    curCalendarChildObj = 0;
    for (int i = 0; i < 28; i++){
      int realCalendarId = i + season * 28;
      if (calendarEvents[realCalendarId] > 0){
        string eventName = GetEventName(calendarEvents[realCalendarId]);

        calendarChildObj[curCalendarChildObj].transform.SetParent(bCalendar[i].transform);
        calendarChildObj[curCalendarChildObj].transform.localPosition = new Vector3(0, 0, 0);
        // The marker sprite is looked up by event id, so calendarEventSprite needs an entry at
        // every id stored in the calendar.
        calendarChildObj[curCalendarChildObj].GetComponent<Image>().sprite = calendarEventSprite[calendarEvents[realCalendarId]];
        calendarChildObj[curCalendarChildObj].SetActive(true);
        curCalendarChildObj++;
      } else {
      }
    }//i 28
  }
  /// <summary>
  /// realCalendarEvent is a 1-based day from the button. It is converted to the 0-based index that
  /// RefreshCalendarEvent and calendarObj use.
  /// </summary>
  public void HoverCalendarEvent(int realCalendarEvent){
    audio.PlayOneShot(clickMove, MenuScript.soundEffectsVolume);
    RefreshCalendarEvent(realCalendarEvent - 1);
    SetPointerOnButton(calendarObj[realCalendarEvent-1].GetComponent<RectTransform>());
  }
  /// <summary>
  /// Shows the selected day of the current season. GetEventName returns a single space for 0 and
  /// unlisted ids, which selects the plain day-and-season text. Ids mapped to an empty string still
  /// take the event branch, with a blank second line.
  /// </summary>
  private void RefreshCalendarEvent(int realCalendarEighthDay){
    int realCalendarId = realCalendarEighthDay + season * 28;
    string eventName = GetEventName(calendarEvents[realCalendarId]);
    if (eventName == " "){
      txtCalendarSelectedEvent.text = "Day " + (realCalendarEighthDay + 1) + " of " + GetSeasonName(season);
    } else {
      txtCalendarSelectedEvent.text = "Day " + (realCalendarEighthDay + 1) + "\n" 
        + GetEventName(calendarEvents[realCalendarId]);
    }
    // Stopping before Play restarts the text animation even if it is still running from the
    // previous selection.
    txtCalendarSelectedEvent.GetComponent<Animation>().Stop();
      txtCalendarSelectedEvent.GetComponent<Animation>().Play();
  }
  /// <summary>
  /// Builds score event data for ids 5 and 24 only; every other id returns a default-constructed
  /// ScoreEvent.
  /// </summary>
  private ScoreEvent GetScoreEvent(int id){
    ScoreEvent s = new ScoreEvent();
    if (id == 5){
      s = new ScoreEvent("鸡 之 狂 潮 ！ ", "欢迎来到鸡之狂潮！在时间结束之前抓到尽量多的鸡，带到城镇广场。", "Points",
        new int[5]{5, 10, 15, 20, 30}, new int[5]{-1, -1, 1268, 1308, 1621}, 40);
    } else if (id == 24){
      s = new ScoreEvent("隐藏的奶牛！？", "Those sneaky cows... They took the Air Balloon and are hiding in Deluca, the Forest Entrance, and the Cavern Entrance! They are hiding BEHIND things! Find as many as you can!", "Points",
          new int[5]{5, 10, 15, 20, 30}, new int[5]{-1, -1, 1269, 1309, 1622}, 60);
    }
    return s;
  }
  /// <summary>
  /// Schedules eventId 1 to 3 days after today in the first free calendar slot and shows the
  /// event-added popup. Days run 0 to 6 in a week, weeks 0 to 3 in a season, and seasons 0 to 3 in
  /// a year. interacting is set here and not cleared in this method.
  /// </summary>
  private void AddEventToCalendar(int eventId){
    interacting = true;
    int newEventDay = day + UnityEngine.Random.Range(1,4);//1 to 3 days away
    int newEventSeason = season;
    int newEventWeek = week;
    int newEventYear = year;
    // Any overflow past day 6 goes to day 0 of the next week, not to the leftover amount. Week 3,
    // day 5, season 1 plus 3 days becomes day 0, week 0, season 2, which is slot 0 + 0 + 56 = 56.
    if (newEventDay >= 7){
      newEventDay = 0;
      newEventWeek ++;
      if (newEventWeek > 3){
        newEventWeek = 0;
        newEventSeason ++;
        if (newEventSeason > 3){
          newEventSeason = 0;
          newEventYear ++;
        }
      }
    }
    //Check If Day Occupied
    while (calendarEvents[newEventDay + newEventWeek * 7 + (newEventSeason * 28)] != 0){
      // Steps forward one day at a time past occupied slots, with the same rollover, until a slot
      // holding 0 is found.
      newEventDay ++;
      if (newEventDay >= 7){
      newEventDay = 0;
      newEventWeek ++;

      if (newEventWeek > 3){
        newEventWeek = 0;
        newEventSeason ++;
        if (newEventSeason > 3){
          newEventSeason = 0;
          newEventYear ++;
        }
      }
    }
    }//While
    audio.PlayOneShot(unlockSound, MenuScript.soundEffectsVolume);
    // The slot index uses only day, week and season, matching the layout RefreshCalendar reads.
    calendarEvents[newEventDay + newEventWeek * 7 + (newEventSeason * 28)] = eventId;
    txtEventAddedName.text = GetEventName(eventId);
    // The shown date is 1-based within the season: week 2, day 4 reads Day 19.
    txtEventAddedDate.text = "Day " + (newEventWeek * 7 + newEventDay + 1)
      + " of " + GetSeasonName(newEventSeason);//Calendar add
    eventAddedImage.sprite = calendarEventSprite[eventId];
    menuEventAdded.SetActive(true);
  }
  /// <summary>
  /// Maps an event id to its display name. Ids come in blocks 1-8, 21-28, 41-48, 61-68, 81-88,
  /// 100-101, 121-133 and 141-153, and some of them map to an empty string. 0 or any unlisted id
  /// gives a single space, which RefreshCalendarEvent treats as no event.
  /// </summary>
  private string GetEventName(int i){
    string s = " ";
    if (i == 1){
      s = "农民节！";
    } else if (i == 2){
      s = "神秘的来客！？";
    } else if (i == 3){
      s = "残酷猎杀";
    } else if (i == 4){
      s = "一颗罕见的黏黏果？";
    } else if (i == 5){
      s = "疯狂的鸡！";
    } else if (i == 6){
      s = "甜蜜情人节！";
    } else if (i == 7){
      s = "杂草丛生！？";
    } else if (i == 8){
      s = "寻宝游戏！";
    } else if (i == 21){
      s = "Thunderstorm!";
    } else if (i == 22){
      s = "虫群！";
    } else if (i == 23){
      s = "野炊比赛！";
    } else if (i == 24){
      s = "隐藏的奶牛！？";
    } else if (i == 25){
      s = "砸甜瓜！？";
    } else if (i == 26){
      s = "星光灿烂的夜晚！";
    } else if (i == 27){
      s = string.Empty;
    } else if (i == 28){
      s = string.Empty;
    } else if (i == 41){
      s = "南瓜节！";
    } else if (i == 42){
      s = "钓鱼比赛！";
    } else if (i == 43){
      s = "一只饥饿的小猪！";
    } else if (i == 44){
      s = "恐怖幽灵！";
    } else if (i == 45){
      s = "燃灯节！";
    } else if (i == 46){
      s = "捉迷藏！";
    } else if (i == 47){
      s = string.Empty;
    } else if (i == 48){
      s = string.Empty;
    } else if (i == 61){
      s = "雪人节！";
    } else if (i == 62){
      s = "暴风雪！";
    } else if (i == 63){
      s = "抓兔子！";
    } else if (i == 64){
      s = "冬日童话夜！";
    } else if (i == 65){
      s = string.Empty;
    } else if (i == 66){
      s = string.Empty;
    } else if (i == 67){
      s = string.Empty;
    } else if (i == 68){
      s = string.Empty;
    } else if (i == 81){
      s = "女王驾到！";
    } else if (i == 82){
      s = "戈哔部落！？";
    } else if (i == 83){
      s = "巨大陨石！？";
    } else if (i == 84){
      s = "英雄节！";
    } else if (i == 85){
      s = string.Empty;
    } else if (i == 86){
      s = string.Empty;
    } else if (i == 87){
      s = string.Empty;
    } else if (i == 88){
      s = string.Empty;
    } else if (i == 100){
      s = "我结婚的日子！";
    } else if (i == 101){
      s = "它从天上掉下来的";
    } else if (i == 121){
      s = "与 薇 洛 约 会 ！ ";
    } else if (i == 122){
      s = "与道顿约会！";
    } else if (i == 123){
      s = "与杜德利约会！";
    } else if (i == 124){
      s = "与劳拉约会！";
    } else if (i == 125){
      s = "与巴布西约会！";
    } else if (i == 126){
      s = "与艾许约会！";
    } else if (i == 127){
      s = "与莉莉丝约会！";
    } else if (i == 128){
      s = "与查娜约会！";
    } else if (i == 129){
      s = "与泰里克约会！";
    } else if (i == 130){
      s = "与梅尔约会！";
    } else if (i == 131){
      s = "与马克西米兰约会！";
    } else if (i == 132){
      s = "与伊利斯约会！";
    } else if (i == 133){
      s = "与陌生人约会！";
    } else if (i == 141){
      s = "薇洛的礼物！";
    } else if (i == 142){
      s = "道顿的礼物！";
    } else if (i == 143){
      s = "杜德利的礼物！";
    } else if (i == 144){
      s = "劳拉的礼物！";
    } else if (i == 145){
      s = "巴布西的礼物！";
    } else if (i == 146){
      s = "艾许的礼物！";
    } else if (i == 147){
      s = "莉莉丝的礼物！";
    } else if (i == 148){
      s = "查娜的礼物！";
    } else if (i == 149){
      s = "泰里克的礼物！";
    } else if (i == 150){
      s = "梅尔的礼物！";
    } else if (i == 151){
      s = "马克西米兰的礼物！";
    } else if (i == 152){
      s = "伊利斯的礼物！";
    } else if (i == 153){
      s = "陌生人的礼物！";
    } else {
      s = " ";
    }
    return s;
  }

  //Others
  private int GetFishDrop(){
    int itemId = 0;
    // The result is randomChance + 80, uniform from 80 to 99, since Range(0, 20) yields 0 to 19.
    int randomChance = UnityEngine.Random.Range(0, 20);
    if (randomChance < 8){
      itemId = 160;
    } else  {
      itemId = 161;
    }
    return randomChance + 80;//80 to 99
  }

  /// <summary>
  /// Only "housePlayer" gets an offset, (0, -0.2); every other name returns (0, 0).
  /// </summary>
  private Vector2 GetIndoorPosition(string s){
    Vector2 pos = new Vector2(0,0);
    if (s == "housePlayer"){
      pos = new Vector2(0f, -0.2f);
    }
    return pos;
  }
  private void GoOutside(){
    StartCoroutine(GoOutside2());
  }
  /// <summary>
  /// Rolls the decor stock first, then spawns its objects over the following frames through the
  /// coroutine.
  /// </summary>
  private void InitializeDecorShop(){
    print ("InitializeDecorShop");
    SetDecorShopItems();
    StartCoroutine(RefreshDecorShop());
  }
  
  /// <summary>
  /// At general shop level 0 the stock is fixed: build ids 720, 723 and 726 as type 2 in slots 0 to
  /// 2, with slots 3 to 5 empty as -1. Later levels roll the stock through SetGeneralShopItems.
  /// Either way, RefreshGeneralShop then spawns the objects.
  /// </summary>
  private void InitializeGeneralShop(){
    if (generalShopLevel == 0){//Initial
      generalShopItemID[0] = 720;
      generalShopItemID[1] = 723;
      generalShopItemID[2] = 726;
      generalShopItemID[3] = -1;
      generalShopItemID[4] = -1;
      generalShopItemID[5] = -1;
      generalShopType[0] = 2;
      generalShopType[1] = 2;
      generalShopType[2] = 2;
    } else {
      SetGeneralShopItems();
    }
    StartCoroutine(RefreshGeneralShop());
  }
  /// <summary>
  /// Rebuilds the six decor slots, one every 0.2 seconds, so a full pass takes 1.2 seconds. Each
  /// slot's old object is destroyed first, and ids -1 and 0 leave the slot empty. Other ids spawn
  /// buildItemSale on layer 26, named by slot index and parented under IndoorParentObj[31].
  /// </summary>
  private IEnumerator RefreshDecorShop(){
    for (int i = 0; i < 6; i++){
      if (decorShopObj[i] != null){
        Destroy(decorShopObj[i]);
      }
      if (decorShopItemID[i] == -1 || decorShopItemID[i] == 0){

      } else {
        string itemName = GetBuildItemName(decorShopItemID[i]);
        print("s: " + itemName);
        //Instantiate new at GetDecorShopItemPos
        decorShopObj[i] = (GameObject)Instantiate(Resources.Load("Object/buildItemSale"), GetDecorShopItemPos(i), Quaternion.identity);
        // The icon reaches the prefab through SendMessage, so the spawned object needs a component
        // with an Init method taking a Sprite.
        decorShopObj[i].SendMessage("Init", buildIconSprite[decorShopItemID[i]]);
        decorShopObj[i].layer = 26;//decorShop
        decorShopObj[i].name = "" + i;
        decorShopObj[i].transform.SetParent(IndoorParentObj[31].transform);//Decor Shop Obj
      }
      print ("decorShopItemID i" + i + ": " + decorShopItemID[i]);
      yield return new WaitForSeconds(0.2f);
    }//For every item in decor shop
  }
  
  /// <summary>
  /// Uses the same per-slot rebuild as RefreshDecorShop for the six general slots, picking the
  /// prefab by generalShopType. Type 0 spawns itemSale with an item sprite, type 1 spawns
  /// buildItemSale with a build icon, and type 2 loads a prefab named after the build item. Every
  /// spawned object goes under IndoorParentObj[25].
  /// </summary>
  private IEnumerator RefreshGeneralShop(){
    for (int i = 0; i < 6; i++){
      if (generalShopObj[i] != null){
        Destroy(generalShopObj[i]);
      }
      if (generalShopItemID[i] == -1 || generalShopItemID[i] == 0){

      } else {
        if (generalShopType[i] == 0){//Item
        string itemName = GetItemName(generalShopItemID[i]);
        //Instatiate new at GetGeneralShopItemPos
        generalShopObj[i] = (GameObject)Instantiate(Resources.Load("Object/itemSale"), GetGeneralShopItemPos(i), Quaternion.identity);
        generalShopObj[i].SendMessage("Init", itemSprite[generalShopItemID[i]]);
        generalShopObj[i].layer = 26;//general store
        generalShopObj[i].name = "" + i;
        } else if (generalShopType[i] == 1){//buildItem
        string buildItemName = GetBuildItemName(generalShopItemID[i]);
        //Instatiate new at GetGeneralShopItemPos
        generalShopObj[i] = (GameObject)Instantiate(Resources.Load("Object/buildItemSale"), GetGeneralShopItemPos(i), Quaternion.identity);
        generalShopObj[i].SendMessage("Init", buildIconSprite[generalShopItemID[i]]);
        generalShopObj[i].layer = 26;//general store
        generalShopObj[i].name = "" + i;
        } else if (generalShopType[i] == 2){//nonInteractive
        // Type 2 objects keep the prefab's own layer and are named by build item name rather than
        // slot index.
        string buildItemName = GetBuildItemName(generalShopItemID[i]);
        //Instatiate new at GetGeneralShopItemPos
        generalShopObj[i] = (GameObject)Instantiate(Resources.Load("Object/" + buildItemName), GetGeneralShopItemPos(i), Quaternion.identity);
        generalShopObj[i].name = GetBuildItemName(generalShopItemID[i]);
        }
        generalShopObj[i].transform.SetParent(IndoorParentObj[25].transform);//General Shop Obj
      }
      yield return new WaitForSeconds(0.2f);
    }//For every item in general shop
  }
    /// <summary>
    /// Converts experience into a level starting at 1 plus a remainder of 0 to 2, at three
    /// experience per level. For 10, the loop passes levels 2, 3 and 4 with 7, 4 and 1 left, giving
    /// {4, 1}. Inputs of 2 or less return level 1 with the input as the remainder.
    /// </summary>
    internal int[] GetUpgradeLevelAndRemainder(int exp){
    int[] s = {1,0};
    while (exp > 2){
      s[0]++;
      exp -= 3;
    }
    s[1] = exp;
    return s;
  }
  
  /// <summary>
  /// All four stock rolls run before RefreshDelucaShops, which only displays the arrays they fill.
  /// </summary>
  private void InitDelucaShops(){
    SetDelucaItemShop();
    SetDelucaFurnitureShop();
    SetDelucaAnimalShop();
    SetAuctionHouse();
    RefreshDelucaShops();
  }
  /// <summary>
  /// Displays the Deluca stock. The five item slots and five furniture slots hide on -1. The four
  /// auction slots show only ids above 0, so both -1 and an unfilled 0 stay hidden. The single
  /// animal slot shows either a build item or an animal.
  /// </summary>
  private void RefreshDelucaShops(){
    for (int i = 0; i < 5; i++){
      if (delucaItemShopId[i] != -1){
        delucaItemSpriteRenderer[i].sprite = itemSprite[delucaItemShopId[i]];
        delucaItemObj[i].SetActive(true);
      } else {
        delucaItemObj[i].SetActive(false);
      }
      if (delucaFurnitureShopId[i] != -1){
        delucaFurnitureSpriteRenderer[i].sprite = buildIconSprite[delucaFurnitureShopId[i]];
        delucaFurnitureObj[i].SetActive(true);
      } else {
        delucaFurnitureObj[i].SetActive(false);
      }
    }//5
    for (int i = 0; i < 4; i++){
      if (auctionHouseId[i] > 0){
        auctionHouseSpriteRenderer[i].sprite = buildIconSprite[auctionHouseId[i]];
        auctionHouseItemObj[i].SetActive(true);
      } else {
        auctionHouseItemObj[i].SetActive(false);
      }
    }//4
    if (delucaAnimalShopId != -1){
      // Ids above 100 are the build items 172 to 175 that SetDelucaAnimalShop can offer; 0 to 11
      // are farm animal indices.
      if (delucaAnimalShopId > 100){//BuildItem
        delucaBuildItemSpriteRenderer.sprite = buildIconSprite[delucaAnimalShopId];
        delucaAnimalObj.SetActive(false);
        delucaBuildItemObj.SetActive(true);
      } else {
        // Animal indices map to four sprites in groups of three: 0-2 to 0, 3-5 to 1, 6-8 to 2, and
        // 9 and up to 3. For example, 7 shows animalSprite[2].
        if (delucaAnimalShopId < 3){
          delucaAnimalSpriteRenderer.sprite = animalSprite[0];
        } else if (delucaAnimalShopId < 6){
          delucaAnimalSpriteRenderer.sprite = animalSprite[1];
        } else if (delucaAnimalShopId < 9){
          delucaAnimalSpriteRenderer.sprite = animalSprite[2];
        } else {
          delucaAnimalSpriteRenderer.sprite = animalSprite[3];
        }
        delucaAnimalObj.SetActive(true);
        delucaBuildItemObj.SetActive(false);
      }
    } else {
      delucaAnimalObj.SetActive(false);
    }
  }
  /// <summary>
  /// Offers one uniformly chosen candidate: any of the 12 farm animals whose farmAnimalLevel is 0,
  /// or build items 172 to 175 that are still undiscovered. With no candidates, the slot becomes -1
  /// and is hidden.
  /// </summary>
  private void SetDelucaAnimalShop(){
    int randomResult = UnityEngine.Random.Range(0,12);//Get item based on random 0 - 11
    bool alreadyExists = false;
    List<int> availableAnimalBuildItems = new List<int>();

    for (int i = 0; i < 12; i++){//farmAnimalLevel
      if (farmAnimalLevel[i] == 0){
        availableAnimalBuildItems.Add(i);
      }
    }
    for (int i = 0; i < 4; i++){
      if (discoverLevel[172 + i] == 0){
        availableAnimalBuildItems.Add(172 + i);
      }
    }
    if (availableAnimalBuildItems.Count > 0){
      delucaAnimalShopId = availableAnimalBuildItems[UnityEngine.Random.Range(0, availableAnimalBuildItems.Count)];
    } else {
      delucaAnimalShopId = -1;
    }
  }
  
  /// <summary>
  /// Fills four auction slots from undiscovered build items 209-214 and 520-532. Each slot is left
  /// empty as -1 with a 1 in 5 chance; otherwise it draws a random candidate and removes it, so no
  /// id repeats. The array is recreated first, so a slot reached after the pool runs out stays 0.
  /// </summary>
  private void SetAuctionHouse(){
    List<int> availableClearableMiscBuildItems = new List<int>();
    int buildActualId = 0;
    auctionHouseId = new int[4];

    for (int i = 0; i < 6; i++){
      buildActualId = 209 + i;
      if (discoverLevel[buildActualId] == 0){
        availableClearableMiscBuildItems.Add(buildActualId);
      }
    }//6 209 to 214
    for (int i = 0; i < 13; i++){
      buildActualId = 520 + i;
      if (discoverLevel[buildActualId] == 0){
        availableClearableMiscBuildItems.Add(buildActualId);
      }
    }//13 520 to 532
    

    //Pick up to 4 for the auction house
    for (int i = 0; i < 4; i++){
      if (UnityEngine.Random.Range(0,5) == 0){
        auctionHouseId[i] = -1;
      } else if (availableClearableMiscBuildItems.Count > 0){
        int randomResult = UnityEngine.Random.Range(0, availableClearableMiscBuildItems.Count);
        auctionHouseId[i] = availableClearableMiscBuildItems[randomResult];
        availableClearableMiscBuildItems.RemoveAt(randomResult);
      }
    }//4 available items
  }
  /// <summary>
  /// Builds the furniture pool from undiscovered ids. It takes six blocks of eight, starting every
  /// 40 ids from 246 (246-253 up to 446-453), plus 484-512, 600-613 and 640-651. Each of five slots
  /// is empty (-1) with a 1 in 5 chance; otherwise it takes a random id that is then removed, so it
  /// cannot repeat.
  /// </summary>
  private void SetDelucaFurnitureShop(){
    List<int> availableFurniture = new List<int>();
    int buildActualId = 0;

    for (int i = 0; i < 8; i++){
      buildActualId = 246 + i;
      if (discoverLevel[buildActualId] == 0){
        availableFurniture.Add(buildActualId);
      }
      buildActualId = 286 + i; 
      if (discoverLevel[buildActualId] == 0){
        availableFurniture.Add(buildActualId);
      }
      buildActualId = 326 + i;
      if (discoverLevel[buildActualId] == 0){
        availableFurniture.Add(buildActualId);
      }
      buildActualId = 366 + i;
      if (discoverLevel[buildActualId] == 0){
        availableFurniture.Add(buildActualId);
      }
      buildActualId = 406 + i;
      if (discoverLevel[buildActualId] == 0){
        availableFurniture.Add(buildActualId);
      }
      buildActualId = 446 + i;
      if (discoverLevel[buildActualId] == 0){
        availableFurniture.Add(buildActualId);
      }
    }//8x6
    for (int i = 0; i < 29; i++){//484 to 512
      buildActualId = 484 + i; 
      if (discoverLevel[buildActualId] == 0){
        availableFurniture.Add(buildActualId);
      }
    }//29
    for (int i = 0; i < 14; i++){//600 to 613
      buildActualId = 600 + i; 
      if (discoverLevel[buildActualId] == 0){
        availableFurniture.Add(buildActualId);
      }
    }//14
    for (int i = 0; i < 12; i++){
      buildActualId = 640 + i; 
      if (discoverLevel[buildActualId] == 0){
        availableFurniture.Add(buildActualId);
      }
    }

    //Pick up to 5 on Deluca
    for (int i = 0; i < 5; i++){
      if (UnityEngine.Random.Range(0,5) == 0){
        delucaFurnitureShopId[i] = -1;
      } else if (availableFurniture.Count > 0){
        int randomResult = UnityEngine.Random.Range(0, availableFurniture.Count);
        delucaFurnitureShopId[i] = availableFurniture[randomResult];
        availableFurniture.RemoveAt(randomResult);
        //store in delucafurnitureshop
      }
    }//5 available items
  }
  /// <summary>
  /// The item pool is fixed at 33 ids: 0 to 2, three each from 40, 60, 80 and 100, and nine each
  /// from 120 and 140. Each of five slots is empty with a 1 in 5 chance; otherwise it draws a
  /// distinct id, and five draws can never drain 33 entries.
  /// </summary>
  private void SetDelucaItemShop(){
    List<int> availableItems = new List<int>();

    availableItems.Add(0);//cheese
    availableItems.Add(1);//heart
    availableItems.Add(2);//star
    for (int i = 0; i < 3; i++){
      availableItems.Add(40 + i);
      availableItems.Add(60 + i);
      availableItems.Add(80 + i);
      availableItems.Add(100 + i);
    }//0 to 2
    for (int i = 0; i < 9; i++){
      availableItems.Add(120 + i);
      availableItems.Add(140 + i);
    }//0 to 8

    //Pick up to 5 on Deluca
    for (int i = 0; i < 5; i++){
      if (UnityEngine.Random.Range(0,5) == 0){
        delucaItemShopId[i] = -1;
      } else if (availableItems.Count > 0){
        int randomResult = UnityEngine.Random.Range(0, availableItems.Count);
        delucaItemShopId[i] = availableItems[randomResult];
        availableItems.RemoveAt(randomResult);
        //store in delucaitemshop
      }
    }//5 available items
  }
  /// <summary>
  /// Stocks the six decor slots from undiscovered build items 680 to 685. Every level branch sets
  /// the count to 6, so the structure level does not change the pool. Each draw removes its pick,
  /// and once the pool is empty the remaining slots get 0, which RefreshDecorShop shows as empty.
  /// </summary>
  private void SetDecorShopItems(){
    int[] answer = GetUpgradeLevelAndRemainder(structureUpgradeEXP[31]);
    List<int> availableDecorShopBuildItems = new List<int>();
    int[] buildActualIdArray = {680};
    int itemLevel = answer[0];
    int numberedItemLevel = 0;
    if (itemLevel == 10){
      numberedItemLevel = 6;
    } else if (itemLevel >= 6){
      numberedItemLevel = 6;
    } else if (itemLevel >= 3){
      numberedItemLevel = 6;
    } else {
      numberedItemLevel = 6;
    }

    for (int i = 0; i < buildActualIdArray.Length; i++){
      for (int n = 0; n < numberedItemLevel; n++){
        availableDecorShopBuildItems.Add(buildActualIdArray[i] + n);
      }
    }//For every set of build items
    //DISCOVER Level
    List<int> availableDecorShopBuildItems1 = new List<int>();
    for (int i = 0; i < availableDecorShopBuildItems.Count; i++){
      // discoverLevel 0 keeps only build items the player has not yet discovered.
      if (discoverLevel[availableDecorShopBuildItems[i]] == 0){
        availableDecorShopBuildItems1.Add(availableDecorShopBuildItems[i]);
      }
    }//6 buildItems for Decor Shop Item N to pick
    for (int i = 0; i < 6; i++){
      if (availableDecorShopBuildItems1.Count == 0){
        decorShopItemID[i] = 0;
        decorShopType[i] = 1;
      } else {
        int chosenIndex = UnityEngine.Random.Range(0, availableDecorShopBuildItems1.Count);
        decorShopItemID[i] = availableDecorShopBuildItems1[chosenIndex];
        decorShopType[i] = 1;
        availableDecorShopBuildItems1.RemoveAt(chosenIndex);
      }
      print("decorShopItemID: " + decorShopItemID[i]);
      
    }//i 6 Pick 6 build items to sell and make them unavailable
  }
  /// <summary>
  /// Stocks six general slots from two pools tied to the level from structureUpgradeEXP[25]. The
  /// growable pool takes the first n ids of each of seven build blocks from 240 to 480. n is 3
  /// below level 3, 4 for levels 3-5, 6 at exactly 10, and 5 for any other level from 6 up. Level 4
  /// gives 28 ids such as 240-243. The misc pool starts with seven item ids and grows to 12 at
  /// level 3, 21 at level 6 and 29 at exactly level 10.
  /// </summary>
  private void SetGeneralShopItems(){
    int[] answer = GetUpgradeLevelAndRemainder(structureUpgradeEXP[25]);

    List<int> availableGrowableBuildItems = new List<int>();
    List<int> availableMiscItems = new List<int>();

    int[] buildActualIdArray = {240, 280, 320, 360, 400, 440, 480};
    int[] itemIdArray = {0,40,60,80,100,120,140};
    int itemLevel = answer[0];
    int numberedItemLevel = 0;
    int numberedItemLevel1 = 0;
    if (itemLevel == 10){
      numberedItemLevel = 6;
    } else if (itemLevel >= 6){
      numberedItemLevel = 5;
    } else if (itemLevel >= 3){
      numberedItemLevel = 4;
    } else {
      numberedItemLevel = 3;
    }

    for (int i = 0; i < buildActualIdArray.Length; i++){
      for (int n = 0; n < numberedItemLevel; n++){
        availableGrowableBuildItems.Add(buildActualIdArray[i] + n);
      }
    }//For every set of build items
    //Salable Animals and Crops
    for (int i = 0; i < itemIdArray.Length; i++){
      availableMiscItems.Add(itemIdArray[i]);
    }
    if (itemLevel >= 3){
      availableMiscItems.Add(1);
      availableMiscItems.Add(121);
      availableMiscItems.Add(122);
      availableMiscItems.Add(141);
      availableMiscItems.Add(142);
    }
    if (itemLevel >= 6){
      availableMiscItems.Add(2);
      availableMiscItems.Add(123);
      availableMiscItems.Add(124);
      availableMiscItems.Add(143);
      availableMiscItems.Add(144);
      availableMiscItems.Add(41);
      availableMiscItems.Add(61);
      availableMiscItems.Add(81);
      availableMiscItems.Add(101);
    }
    if (itemLevel == 10){
      availableMiscItems.Add(125);
      availableMiscItems.Add(126);
      availableMiscItems.Add(145);
      availableMiscItems.Add(146);
      availableMiscItems.Add(42);
      availableMiscItems.Add(62);
      availableMiscItems.Add(82);
      availableMiscItems.Add(102);
    }//Special

    numberedItemLevel1 = availableGrowableBuildItems.Count;
    //DISCOVER Level
    List<int> availableGrowableBuildItems1 = new List<int>();
    // Already discovered growable ids are dropped; the misc pool is not filtered this way.
    for (int i = 0; i < availableGrowableBuildItems.Count; i++){
      if (discoverLevel[availableGrowableBuildItems[i]] == 0){
        availableGrowableBuildItems1.Add(availableGrowableBuildItems[i]);
      }
    }

    // Each slot rolls 0 to 99. Below 50, half the time, it takes a misc item as type 0; otherwise
    // it takes an undiscovered growable build item as type 1. An empty growable pool forces the
    // misc branch. Both draws remove their pick, and the misc pool holds at least seven ids, so
    // six draws never empty it.
    for (int i = 0; i < 6; i++){
      int randomResult = UnityEngine.Random.Range(0, 100);
      if (availableGrowableBuildItems1.Count == 0){
        randomResult = 0;
      }
      if (randomResult < 50){// 50% chance of a misc item
        int randomIndex = UnityEngine.Random.Range(0, availableMiscItems.Count);
        generalShopItemID[i] = availableMiscItems[randomIndex];
        generalShopType[i] = 0;
        availableMiscItems.RemoveAt(randomIndex);
      } else {
        int randomIndex = UnityEngine.Random.Range(0, availableGrowableBuildItems1.Count);
        generalShopItemID[i] = availableGrowableBuildItems1[randomIndex];
        generalShopType[i] = 1;
        availableGrowableBuildItems1.RemoveAt(randomIndex);
      }
    }//i 6 Every general shop slot
  }
}
